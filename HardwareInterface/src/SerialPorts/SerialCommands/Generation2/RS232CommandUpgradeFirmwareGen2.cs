/*
 * Upgrades a generation 2 device's firmware through its bootloader over the serial port.
 * ExecuteCommandInternal checks the file and queues EnterBootloader. Its reply handler then drives
 * the port directly and synchronously through four stages. It waits for the device to announce its
 * type and checks it against DeviceString. It sends "U" and expects "UOK\r\n". It streams the
 * firmware file line by line, watching for '.' acknowledgements and "ERROR". Finally it expects
 * "RUN\r\n" after the restart. Progress runs from 0 to 100 through ReportProgressChanged.
 * Exceptions inside the handler go to OnFailed, while a cancellation completes the command
 * instead.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using BusinessObject;
using HardwareInterface.Attributes;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.WriteInternalRom)]
    internal class RS232CommandUpgradeFirmwareGen2 : RS232Command
    {
        private readonly string _filename;

        /// <summary>
        /// Expected start of the bootloader's type announcement for the connected pipette id. For
        /// example, a LiHa must announce "PIPETTE-II\r\n". Other pipette ids yield an empty string,
        /// and IndexOf of an empty string returns 0, so the check then passes for any announcement.
        /// </summary>
        protected string DeviceString
        {
            get
            {

                if (InterfaceSerial.PipetteId == PipetteId.LiHaPlus)
                    return "ASSIST\r\n";

                if (InterfaceSerial.PipetteId == PipetteId.LiHa)
                    return "PIPETTE-II\r\n";

                return string.Empty; 
 
            }
        }

        public RS232CommandUpgradeFirmwareGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _filename = ((CommandFirmwareUpgrade)command).Filename;
        }

        private void OnEnterBootloaderCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            try
            {
                int lLen = 0;
                var lDeviceType = new StringBuilder();
                var lChar = '0';
                var lTypeProcessed = false;
                int lDeviceStringLength = 0;

                // A wireless port is closed and reopened first, through ReopenSerialPort and its
                // retries. A failure there is wrapped in a FirmwareUpgradeException.
                if (InterfaceSerial.IsPortWireless)
                {
                    try
                    {
                        ReopenSerialPort();
                    }
                    catch (Exception ex)
                    {
                        throw new FirmwareUpgradeException("Reopen serial port failed!",ex);
                    }
                }

                // Earlier input is dropped so that type detection sees only what the bootloader
                // sends from now on.
                SerialPort.DiscardInBuffer();

                // Polls about every millisecond. Once bytes are waiting, leading chars are read
                // one by one until a 'P' or 'A' fixes the announcement length at 12 or 8, the
                // lengths of the two DeviceString values. The loop then waits until the remaining
                // length minus one bytes are buffered. It has no timeout and ends only on a full
                // announcement or on cancellation.
                do
                {
                    Thread.Sleep(1);
                    if (lLen > 0 && !lTypeProcessed)
                    {
                        lChar = (char)SerialPort.ReadByte();
                        if (lChar == 'P')
                        {
                            lTypeProcessed = true;
                            lDeviceStringLength = 12;
                        }
                        else if (lChar == 'A')
                        {
                            lTypeProcessed = true;
                            lDeviceStringLength = 8;
                        }
                    }
                    lLen = SerialPort.BytesToRead;

                    // Cancellation is checked only in this loop. The exception is caught at the
                    // end of the handler and completes the command.
                    if(IsCancellationPanding)
                        throw new CommandCanceledException("Command was canceled by user!");

                } while (lTypeProcessed == false || lLen < lDeviceStringLength - 1);

                ReportProgressChanged(0, "DetectingDeviceCompleted");
                // The announcement is rebuilt from the already-read first char plus the rest. For
                // an 'A', seven more bytes are read, which gives "ASSIST\r\n" if the device sent
                // that.
                lDeviceType.Length = 0;
                lDeviceType.Append(lChar);
                for (int lCount = 0; lCount < lDeviceStringLength - 1; lCount++)
                {
                    lChar = (char)SerialPort.ReadByte();
                    lDeviceType.Append(lChar);
                }

                var lType = lDeviceType.ToString();
                // The announcement must begin with DeviceString for the connected pipette id.
                // Otherwise no flash command is sent.
                if (lType.IndexOf(DeviceString, StringComparison.Ordinal) != 0)
                {
                    throw new FirmwareUpgradeException("Firmware file does not match with the device type!");
                }
 
                Thread.Sleep(100);  // wait for 100ms before sending Delete command
                SerialPort.DiscardInBuffer(); // clear the buffer
                SerialPort.Write("U");  // delete command

                ReportProgressChanged(5, "Deleting Flash...");
                // read comand
                lTypeProcessed = false;
                lLen = 0;
                DateTime lTimeRead = DateTime.Now;
                // Waits up to 20 seconds for a 'U' followed by at least four more buffered bytes.
                // Any chars before the 'U' are discarded.
                do
                {
                    Thread.Sleep(1);
                    if (lLen > 0 && !lTypeProcessed)
                    {
                        lChar = (char)SerialPort.ReadByte();
                        if (lChar == 'U')
                        {
                            lTypeProcessed = true;
                        }
                    }
                    lLen = SerialPort.BytesToRead;

                    if(DateTime.Now.Subtract(lTimeRead).TotalMilliseconds>20000)
                        throw new FirmwareUpgradeException("Timeout answer to command 'Deleting Flash'!");

                } while (lTypeProcessed == false || lLen < 4);

                // The 'U' plus the next four bytes must read exactly "UOK\r\n", or the upgrade
                // fails before any firmware is sent.
                lDeviceType.Length = 0;
                lDeviceType.Append(lChar);
                for (int lCount = 0; lCount < 4; lCount++)
                {
                    lChar = (char)SerialPort.ReadByte();
                    lDeviceType.Append(lChar);
                }

                lType = lDeviceType.ToString();
                if (lType.IndexOf("UOK\r\n", StringComparison.Ordinal) != 0)
                {
                    throw new FirmwareUpgradeException("Error in answer to command 'Deleting Flash'!");
                }

                // The whole file is read first so the line count is known for progress. An empty
                // file sends no lines, so the division by lLineCount below never runs with zero.
                // The NewLine added here is removed again by the StringReader's ReadLine.
                var lBuilder = new StringBuilder();
                string lStr;
                int lLineCount = 0;
                using (StreamReader lSr = new StreamReader(_filename))
                {
                    while ((lStr = lSr.ReadLine()) != null)
                    {
                        lBuilder.Append(lStr);
                        lBuilder.Append(SerialPort.NewLine);
                        lLineCount++;
                    }
                    lSr.Close();
                }

                int lCntLine = 0;      
                string lData = lBuilder.ToString();
                StringReader lReadString = new StringReader(lData);

                lTimeRead = DateTime.Now;
                SerialPort.DiscardInBuffer();
                lDeviceType.Length = 0;

                while ((lStr = lReadString.ReadLine()) != null)
                {
                    try
                    {
                        // Every line is sent with Environment.NewLine, which is "\r\n" on Windows,
                        // whatever ending it had in the file.
                        SerialPort.Write(lStr + Environment.NewLine); // line add \r\n
                    }
                    catch (Exception ex)
                    {
                        throw new FirmwareUpgradeException("Communication error serial port!", ex);
                    }
                    lCntLine++;
                    
                    // Spreads the lines over 5 to 100 percent, after the 5 reported for deleting.
                    // For example, the 50th of 200 lines gives 50 * 95 / 200 + 5 = 28 with integer
                    // division.
                    var progressPercentage = lCntLine * 95 / lLineCount + 5;
                    ReportProgressChanged(progressPercentage, string.Format("Writing Flash... ({0}%)", progressPercentage));

                    lTypeProcessed = false;
                    // Only bytes already buffered are read, without waiting, and a '.' among them
                    // counts as an acknowledgement. Received chars keep accumulating in
                    // lDeviceType across lines, so an "ERROR" split over two reads is still found.
                    lLen = SerialPort.BytesToRead;
                    
                    if (lLen > 0)
                    {
                        do
                        {
                            lChar = (char)SerialPort.ReadByte();
                            if (lChar == '.')
                            {
                                lTypeProcessed = true;
                            }
                            lLen--;
                            lDeviceType.Append(lChar);
                        } while (lLen > 0);

                        lType = lDeviceType.ToString();
                        int lIdx = lType.IndexOf("ERROR", StringComparison.Ordinal);
                        if (lIdx != -1)
                        {
                            // The message quotes at most seven chars from "ERROR" on, fewer if the
                            // received text ends sooner.
                            int lMaxLen = lType.Length - lIdx;
                            if (lMaxLen > 7)
                                lMaxLen = 7;
                            throw new FirmwareUpgradeException("Error occured during update:  " + lType.Substring(lIdx, lMaxLen));
                        }
                    }

                    // The 10 second timer restarts after any line whose read saw a '.'. The limit
                    // therefore covers a stretch of lines without acknowledgement, not the whole
                    // transfer, and it is checked only while lines are still being sent.
                    if (lTypeProcessed)
                    {
                        lTimeRead = DateTime.Now;
                    }
                    else
                    {
                        if (DateTime.Now.Subtract(lTimeRead).TotalMilliseconds > 10000)
                            throw new FirmwareUpgradeException("No answer from device during update!");
                    }
                }
                lReadString.Close();

                // Waits for the restart answer. A leading 'R' expects 5 chars, the length of
                // "RUN\r\n", and an 'E' expects 9. The limit counts 5000 loop passes with a 1 ms
                // sleep each, so it lasts at least 5 seconds and usually longer, because Sleep may
                // wait more than asked.
                ReportProgressChanged(100, "Restarting device...");
                lLen = 0;
                int lTimeout = 0;
                lTypeProcessed = false;
                int lLenDeviceString = 0;
                do
                {
                    Thread.Sleep(1);
                    if (lLen > 0 && !lTypeProcessed)
                    {
                        lChar = (char)SerialPort.ReadByte();
                        if (lChar == 'R')
                        {
                            lTypeProcessed = true;
                            lLenDeviceString = 5;
                        }
                        else if (lChar == 'E')
                        {
                            lTypeProcessed = true;
                            lLenDeviceString = 9;
                        }
                    }
                    lLen = SerialPort.BytesToRead;
                    lTimeout++;
                    if (lTimeout > 5000)
                        throw new FirmwareUpgradeException("Timeout restart device!");

                } while (lTypeProcessed == false || lLen < lLenDeviceString - 1);

                lDeviceType.Length = 0;
                lDeviceType.Append(lChar);
                for (int lCount = 0; lCount < lLenDeviceString - 1; lCount++)
                {
                    lChar = (char)SerialPort.ReadByte();
                    lDeviceType.Append(lChar);
                }

                // An answer without "RUN\r\n" fails the upgrade. If it holds "ERROR", the seven
                // chars starting there are quoted; otherwise a generic restart error is raised.
                lType = lDeviceType.ToString();
                if (lType.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1 && lType.IndexOf("ERROR", StringComparison.Ordinal) == -1)
                {
                    throw new FirmwareUpgradeException("Error in answer at restart device!");
                }

                if (lType.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1)
                {
                    throw new FirmwareUpgradeException("Error occured during update:  " + lType.Substring(lType.IndexOf("ERROR", StringComparison.Ordinal), 7));
                }

                // The port is closed here once the restart answer contains "RUN\r\n", before
                // success is reported.
                SerialPort.Close();

                ReportProgressChanged(100, "Firmware upgrade successfully completed!");
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            catch (CommandCanceledException)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Closes the port if it is open, waits one second, then opens it. Any exception leads to a
        /// recursive call with retry incremented, so up to six attempts are made before the last
        /// exception is rethrown to the caller.
        /// </summary>
        private void ReopenSerialPort(int retry = 0)
        {
            try
            {
                if (SerialPort.IsOpen)
                {
                    SerialPort.Close();
                }
                Thread.Sleep(1000);
                if (!SerialPort.IsOpen)
                {
                    SerialPort.Open();
                }
            }
            catch (Exception)
            {
                if (retry < 5)
                {
                    ReopenSerialPort( retry = retry + 1);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Unlike the generation 1 base, a missing file name or missing file is thrown to the
        /// caller instead of being passed to OnFailed.
        /// </summary>
        protected override void ExecuteCommandInternal()
        {
            if (string.IsNullOrEmpty(_filename))
            {
                throw new ArgumentException("Firmware file could not be null or empty!", "_filename");
            }

            if (!File.Exists(_filename))
            {
                throw new FileNotFoundException("Firmware file not found!", _filename);
            }

            ReportProgressChanged(0, "Detecting device type...");

            // Queues EnterBootloader with an empty payload. The rest of the upgrade runs inside
            // its reply handler.
            Add(SerialPortCommandType.EnterBootloader, string.Empty, OnEnterBootloaderCompleted,false);
        }
    }
}
