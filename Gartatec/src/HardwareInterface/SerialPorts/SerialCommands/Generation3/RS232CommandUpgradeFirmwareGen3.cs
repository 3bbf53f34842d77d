/*
 * Runs a firmware upgrade over a serial link as a queued RS232 command. ExecuteCommandInternal
 * checks the file, then either calls the overridable UpgradeFirmware hook for base units or queues
 * EnterBootloader, first queueing EnterTransparentMode for Mosquito devices. When bootloader entry
 * completes, Mini96 and IntraMag devices are flashed by an external DFU tool run on a task and
 * polled every 500 ms. Other devices use a text protocol: wait for an identification line, erase
 * flash, stream the file line by line while watching for progress dots and ERROR, then read the
 * restart reply. Errors end in OnFailed, user cancellation ends in OnCompleted, and the port
 * handshake is reset to None afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;
using UTILS.Logging;
using DfuTool = Gartatec.FirmwareUpdate.DfuToolDriver;
//Ignore Spelling: xon

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteInternalRom)]
    internal class RS232CommandUpgradeFirmwareGen3 : RS232Command
    {
        #region Constructors

        /// <summary>
        /// Firmware file path taken from the CommandFirmwareUpgrade; it is checked in
        /// ExecuteCommandInternal and then either read as text lines or handed to the DFU tool.
        /// </summary>
        private readonly string _filename;
        /// <summary>
        /// When true, ExecuteCommandInternal skips the serial bootloader and calls the
        /// UpgradeFirmware hook synchronously.
        /// </summary>
        private readonly bool _v96BaseUnit;

        /// <summary>
        /// Identification lines of known devices; a line that matches one of these exactly but does
        /// not start with DeviceString means the file is for another device type, and the upgrade
        /// aborts.
        /// </summary>
        protected List<string> DeviceStrings = new() { "PIPETTE-III" };

        public RS232CommandUpgradeFirmwareGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) 
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // Both casts throw InvalidCastException if the command is not a
            // CommandFirmwareUpgrade.
            _filename = ((CommandFirmwareUpgrade)command).Filename;
            _v96BaseUnit = ((CommandFirmwareUpgrade)command).V96BaseUnit;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        ///     Uses the Pipettor Type for determining the device string
        /// </summary>
        protected string DeviceString
        {
            get
            {
                // Only the Pipette type yields a prefix; every other type gets string.Empty.
                if (InterfaceSerial.PipetteId == PipetteId.Pipette)
                {
                    return "PIPETTE-III";
                }

                return string.Empty;
            }
        }
        
        #endregion Properties

        #region Methods

        #region public Methods

        public int ErrorNumber { get; private set; }

        /// <summary>
        ///     Upgrade a Firmware.
        /// </summary>
        /// <param name="filename">
        ///     The full filepath for the firmware file
        /// </param>
        protected virtual void UpgradeFirmware(string filename)
        {
        }

        #endregion public Methods

        #region private Methods

        /// <summary>
        /// Wires the DFU tool's events to this command's callbacks and starts the tool on a
        /// background task. It then blocks the calling thread, polling every 500 ms until the user
        /// cancels, the tool reports Terminated, or 4 × 60 × 60 = 14400 seconds pass. After that it
        /// raises completion and closes the port.
        /// </summary>
        private void UpdateFirmwareViaDfu(string deviceName)
        {
            var dfuTool = new DfuTool();

            // Any DFU error is reported as one generic RS232Exception; the tool's error number and
            // message are not passed on.
            dfuTool.ErrorEvent += (o, errNr, msg) =>
            {
                OnFailed(new RS232ExceptionEventArgs(new RS232Exception("Something went wrong during DFU", 0)));
            };

            // Success only runs OnDownloadExited, a 2 s sleep on the thread that raises the event;
            // completion itself is raised after the polling loop.
            dfuTool.SuccessEvent += (o) =>
            {
                OnDownloadExited(this, new System.EventArgs());
            };

            dfuTool.ProgressChangedEvent += (percent, msg) =>
            {
                ReportProgressChanged(percent, msg);
            };

            // and finally start the update process...
            var cancellationToken = new CancellationTokenSource();

            // The same token goes to StartNew and to the tool: cancelling before the task starts
            // keeps it from running, and cancelling later is seen by the tool.
            Task dfuTask = Task.Factory.StartNew(() =>
            {
                dfuTool.UpdateFirmwareViaDfu(deviceName, new(_filename), cancellationToken.Token);
            }, cancellationToken.Token);
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!IsCancellationPanding && !dfuTool.Terminated && stopwatch.Elapsed.TotalSeconds < (4.0 * 60.0 * 60.0))
            {
                Thread.Sleep(500);
            }

            // The token is cancelled only on user cancellation, not when the loop ends on
            // Terminated or on the time limit.
            if(IsCancellationPanding)
            {
                cancellationToken.Cancel();
            }

            // OnCompleted is raised whatever ended the loop; an exception from it or from Close is
            // logged at Debug level and swallowed.
            try
            {
                OnCompleted(new RS232CommandCompletedEventArgs());
                SerialPort.Close();
            }
            catch (Exception)
            {
                Logger.Instance().Write(LogLevel.Debug, "Could not close SerialPort. Probably already closed");
            }
        }

        /// <summary>
        /// Callback for the queued EnterBootloader command. It picks the DFU path by device type or
        /// runs the serial text protocol, and it turns any exception into OnFailed.
        /// </summary>
        private void OnEnterBootloaderCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            try
            {
                // Mini96 and IntraMag go through the DFU tool under fixed device names; every
                // other type uses the serial text protocol below.
                if (InterfaceSerial.PipetteId == PipetteId.Mini96)
                {
                    UpdateFirmwareViaDfu("MINI96");
                }
                else if(InterfaceSerial.PipetteId == PipetteId.IntraMag)
                {
                    UpdateFirmwareViaDfu("INTRAMAG");
                }
                else
                {
                    int bytesToRead = 0;
                    StringBuilder sb = new();

                    //Check for supported devices
                    char c = '0';
                    bool bBootLoaderResponseCorrect = false;
                    bool deviceDetected = false;
                    string device = "";

                    //first wait for successfull communication
                    SerialPort.Handshake = Handshake.XOnXOff;

                    // Wireless ports are closed and reopened before reading, with retries; a final
                    // failure is wrapped in FirmwareUpgradeException.
                    if (InterfaceSerial.IsPortWireless)
                    {
                        try
                        {
                            ReopenSerialPort();
                        }
                        catch (Exception ex)
                        {
                            throw new FirmwareUpgradeException("Reopen serial port failed!", ex);
                        }
                    }

                    // Stale bytes are dropped so they cannot be taken as part of the
                    // identification line.
                    SerialPort.DiscardInBuffer();

                    //Wait to detect a supported device to upgrade...

                    do
                    {
                        // One byte is read per pass, only if the previous pass saw bytes waiting,
                        // so ReadByte does not block. Letters, digits, '_' and '-' are collected,
                        // other characters are ignored, and '\n' closes a line. Example: for a
                        // Pipette, "PIPETTE-III_A\r\n" collects "PIPETTE-III_A", which starts with
                        // "PIPETTE-III", so the device counts as detected.
                        if (bytesToRead > 0)
                        {
                            c = (char)SerialPort.ReadByte();

                            if (char.IsLetterOrDigit(c) || (c == '_') || (c == '-'))
                            {
                                sb.Append(c);
                            }
                            else if (c == '\n')
                            {
                                device = sb.ToString();
                                // The device counts as detected when the line starts with
                                // DeviceString. This IndexOf overload compares with the current
                                // culture.
                                if (device.IndexOf(this.DeviceString) == 0)
                                {
                                    deviceDetected = true;
                                }
                                else if (DeviceStrings.Contains(device))
                                {
                                    throw new FirmwareUpgradeException("Firmware file does not match with the device type!");
                                }
                                else
                                {
                                    // A line that is neither detected nor a known device is
                                    // discarded, and the wait goes on.
                                    sb.Length = 0;
                                }
                            }
                        }

                        // The wait has no timeout. It ends on detection, on a device mismatch, on
                        // a read error, or on user cancellation, which throws
                        // CommandCanceledException and is reported as completion below.
                        bytesToRead = SerialPort.BytesToRead;

                        if (IsCancellationPanding)
                        {
                            throw new CommandCanceledException("Command was canceled by user!");
                        }
                    } while (!deviceDetected);

                    ReportProgressChanged(0, "DetectingDeviceCompleted");

                    // A 100 ms pause, then a discard, so leftover identification bytes are not
                    // read as the reply to the erase command.
                    Thread.Sleep(100);

                    //Clear buffer
                    SerialPort.DiscardInBuffer();

                    //Execute command for deleting Flash
                    SerialPort.Write("U2E5BF271");

                    // The erase command string has just been written as is; progress then moves to
                    // 5%.
                    ReportProgressChanged(5, "Deleting Flash...");

                    bBootLoaderResponseCorrect = false;
                    bytesToRead = 0;
                    // The erase reply must start within 20 s of this timestamp.
                    DateTime start = DateTime.Now;

                    do
                    {
                        Thread.Sleep(1);
                        // Bytes are skipped until a 'U' arrives. The loop then keeps running until
                        // at least 4 more bytes are buffered, so the fixed read of 4 bytes below
                        // does not block.
                        if ((bytesToRead > 0) && !bBootLoaderResponseCorrect)
                        {
                            c = (char)SerialPort.ReadByte();

                            if (c == 'U')
                            {
                                bBootLoaderResponseCorrect = true;
                            }
                        }

                        bytesToRead = SerialPort.BytesToRead;

                        DateTime end = DateTime.Now;
                        TimeSpan span = end.Subtract(start);

                        if (span.TotalMilliseconds > 20000)
                        {
                            throw new FirmwareUpgradeException("Timeout answer to command 'Deleting Flash'!");
                        }
                    } while (!bBootLoaderResponseCorrect || bytesToRead < 4);

                    // The reply is rebuilt from 'U' plus the next 4 bytes and must be exactly
                    // "UOK\r\n", a 5-character string that starts at index 0.
                    sb.Length = 0;
                    sb.Append(c);

                    for (int n = 0; n < 4; n++)
                    {
                        c = (char)SerialPort.ReadByte();
                        sb.Append(c);
                    }

                    device = sb.ToString();

                    if (device.IndexOf("UOK\r\n", StringComparison.Ordinal) != 0)
                    {
                        throw new FirmwareUpgradeException("Error in answer to command 'Deleting Flash'!");
                    }

                    // The whole file is loaded into memory first; total is the line count and the
                    // divisor for progress. With an empty file total is 0, but the send loop never
                    // runs, so that division is never reached.
                    StringBuilder data = new();

                    int total = 0;
                    string line;
                    using (StreamReader samreader = new(_filename))
                    {
                        while ((line = samreader.ReadLine()) != null)
                        {
                            data.Append(line);
                            data.Append(SerialPort.NewLine);
                            total++;
                        }
                        samreader.Close();
                    }

                    int count = 0;
                    // ReadLine strips line terminators again, so each line is sent with
                    // Environment.NewLine rather than the SerialPort.NewLine added above.
                    StringReader reader = new(data.ToString());

                    start = DateTime.Now;

                    //Start the Download
                    SerialPort.DiscardInBuffer();
                    sb.Length = 0;

                    while ((line = reader.ReadLine()) != null)
                    {
                        try
                        {
                            SerialPort.Write(line + Environment.NewLine);
                        }
                        catch (Exception exc)
                        {
                            throw new FirmwareUpgradeException("Communication error serial port!", exc);
                        }

                        // Progress = count × 95 / total + 5 in integer math. Example: total 200,
                        // count 50 gives 4750 / 200 = 23, plus 5 = 28%; the last line gives 100%.
                        count++;

                        //Update progress that is between 5% and 100%
                        int _progressPercentage = (count * 95 / total) + 5;
                        ReportProgressChanged(_progressPercentage, $"Writing Flash... ({_progressPercentage}%)");

                        // div records whether the bytes read after this line contained a '.',
                        // which the watchdog below treats as a sign that the device is alive.
                        bool div = false;
                        // Exactly the bytes waiting right now are drained into sb. sb is not
                        // cleared inside the send loop, so an ERROR anywhere in the text received
                        // so far aborts the upgrade.
                        bytesToRead = SerialPort.BytesToRead;
                        if (bytesToRead > 0)
                        {
                            do
                            {
                                c = (char)SerialPort.ReadByte();
                                if (c == '.')
                                {
                                    div = true;
                                }
                                bytesToRead--;

                                sb.Append(c);
                            } while (bytesToRead > 0);

                            device = sb.ToString();

                            //Check for Errors
                            int n = device.IndexOf("ERROR", StringComparison.Ordinal);
                            if (n != -1)
                            {
                                // The message carries at most 7 characters from ERROR on. Example:
                                // received text of length 20 with ERROR at index 10 gives len 10,
                                // clamped to 7.
                                int len = device.Length - n;
                                if (len > 7)
                                {
                                    len = 7;
                                }
                                throw new FirmwareUpgradeException("Error occured during update:  " + device.Substring(n, len));
                            }
                        }

                        // Watchdog: the 10 s timer restarts whenever a dot arrives. If 10 s pass
                        // since the last dot, or since the download began, the upgrade aborts. The
                        // check runs only after each line is written.
                        if (div)
                        {
                            start = DateTime.Now;
                        }
                        else
                        {
                            DateTime end = DateTime.Now;
                            TimeSpan span = end.Subtract(start);

                            if (span.TotalMilliseconds > 10000)
                            {
                                throw new FirmwareUpgradeException("No answer from device during update!");
                            }
                        }
                    }

                    reader.Close();

                    ReportProgressChanged(100, "Restarting device...");

                    bytesToRead = 0;
                    // nTimeOut counts passes of at least 1 ms each, so the restart reply has at
                    // least about 5 s to arrive.
                    int nTimeOut = 0;
                    bBootLoaderResponseCorrect = false;
                    int lenght = 0;

                    do
                    {
                        Thread.Sleep(1);
                        if ((bytesToRead > 0) && !bBootLoaderResponseCorrect)
                        {
                            c = (char)SerialPort.ReadByte();

                            // A reply starting with 'R' is read as 5 characters ("RUN\r\n"); one
                            // starting with 'E' is read as 9 characters, "ERROR" plus four more.
                            // Other characters are skipped. The loop waits until length − 1
                            // further bytes are buffered.
                            switch (c)
                            {
                                case 'R':
                                    bBootLoaderResponseCorrect = true;
                                    lenght = 5;
                                    break;
                                case 'E':
                                    bBootLoaderResponseCorrect = true;
                                    lenght = 9;
                                    break;
                            }
                        }

                        bytesToRead = SerialPort.BytesToRead;
                        nTimeOut++;

                        if (nTimeOut > 5000)
                        {
                            throw new FirmwareUpgradeException("Timeout restart device!");
                        }
                    } while (!bBootLoaderResponseCorrect || bytesToRead < (lenght - 1));

                    sb.Length = 0;
                    sb.Append(c);

                    for (int n = 0; n < (lenght - 1); n++)
                    {
                        c = (char)SerialPort.ReadByte();
                        sb.Append(c);
                    }

                    device = sb.ToString();

                    // A reply with neither RUN nor ERROR is malformed. A reply with ERROR but no
                    // RUN reports "ERROR" plus its next two characters, which fits within the 9
                    // characters read.
                    if ((device.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1) && (device.IndexOf("ERROR", StringComparison.Ordinal) == -1))
                    {
                        throw new FirmwareUpgradeException("Error in answer at restart device!");
                    }

                    if (device.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1)
                    {
                        throw new FirmwareUpgradeException("Error occured during update:  " + device.Substring(device.IndexOf("ERROR", StringComparison.Ordinal), 7));
                    }

                    // Only this path closes the port, reports 100% and raises completion after a
                    // serial upgrade.
                    SerialPort.Close();

                    ReportProgressChanged(100, "Firmware upgrade successfully completed!");
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
            }
            catch (CommandCanceledException)
            {
                // A user cancellation is reported as completion, not as failure.
                OnCompleted(new RS232CommandCompletedEventArgs());
            }
            catch (Exception ex)
            {
                // Every other error, including the FirmwareUpgradeException thrown above, ends the
                // command through OnFailed.
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
            finally
            {
                // The handshake is reset even when the upgrade fails or is cancelled.
                SerialPort.Handshake = Handshake.None;
            }
        }

        private void OnDownloadExited(object sender, System.EventArgs e)
        {
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Closes the port, waits 1 s and opens it again. On an exception it calls itself with
        /// retry + 1, up to retry 5, so there are 6 attempts; the last exception is then rethrown.
        /// </summary>
        private void ReopenSerialPort(int retry = 0)
        {
            //reopen serial port
            try
            {
                if (SerialPort.IsOpen)
                {
                    SerialPort.Close();
                }

                Thread.Sleep(1000);                  //we have to wait for the port to wake up again

                if (!SerialPort.IsOpen)
                {
                    SerialPort.Open();
                }
            }
            catch
            {
                if (retry < 5)
                {
                    ReopenSerialPort(retry + 1);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Mosquito path: after transparent mode is entered, waits 100 ms and then queues
        /// EnterBootloader with the same bootloader handler as the other devices.
        /// </summary>
        private void OnEnterTransparentModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            Thread.Sleep(100);
            Add(SerialPortCommandType.EnterBootloader, string.Empty, OnEnterBootloaderCompleted, false, 0);
        }

        /// <summary>
        /// A missing or empty file name and a nonexistent file are reported through OnFailed and
        /// return instead of throwing.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            if (string.IsNullOrEmpty(_filename))
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Upgrade file cannot be null or empty!", string.Empty)));
                return;
            }

            if (!File.Exists(_filename))
            {
                OnFailed(new RS232ExceptionEventArgs(new FileNotFoundException("Upgrade file does not exist!", _filename)));
                return;
            }

            try
            {
                // The base-unit path runs synchronously: completion is raised as soon as the
                // UpgradeFirmware hook returns.
                if (_v96BaseUnit)
                {
                    UpgradeFirmware(_filename);
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
                else
                {
                    // Mosquito devices need transparent mode before the bootloader; all other
                    // devices go straight to EnterBootloader.
                    if (InterfaceSerial.PipetteId == PipetteId.Mosquito)
                    {
                        Add(SerialPortCommandType.EnterTransparentMode, string.Empty, OnEnterTransparentModeCompleted, false, 0);
                    }
                    else
                    {
                        Add(SerialPortCommandType.EnterBootloader, string.Empty, OnEnterBootloaderCompleted, false, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }

        #endregion private Methods

        #endregion Methods

    }
}
