/*
 * Overrides UpgradeFirmware to upload a firmware text file to the base unit line by line over the
 * serial port, using XON/XOFF flow control. Progress is reported after each line. It then polls
 * for the device to answer "RUN\r\n". A failed write, a polling timeout or a different reply sets
 * the handshake back to None and throws FirmwareUpgradeException.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using System.Text;


namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    /// <summary>
    /// Command class that performs Upgrade Firmware Base Unit Command for HAT(IFCBoard)
    /// </summary>
    [CommandGen1Mapping(Command.CommandType.BaseUnitFirmwareUpgrade)]
    internal class RS232CommandUpgradeFirmwareBaseUnitGen1 : RS232CommandUpgradeFirmwareGen1
    {
        #region Constructors

        public RS232CommandUpgradeFirmwareBaseUnitGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {}

        #endregion

        #region Overrides of RS232CommandUpgradeFirmwareGen1
        protected override void UpgradeFirmware(string filename)
        {
            // Counts polling passes of at least 1 ms each, and more than 2000 passes ends the wait
            // as a failure.
            int displayTimeEndingCount = 0;
            StringBuilder inValue = new StringBuilder();
            // Keeps the last byte read, so the 'R' found while polling becomes the first character
            // of the checked reply.
            char c = '0';
            bool foundOK = false;
            bool uploadFailed = false;

            // upgrading other part, use the Handshake xOn/xOff
            SerialPort.Handshake = Handshake.XOnXOff;

            // Drops stale input so that old bytes cannot be taken as the device's reply.
            SerialPort.DiscardInBuffer();

            var firmwareText = new StringBuilder();
            string buffer;
            int totalLineCount = 0;

            // read the whole firmware file into string
            var fsr = new StreamReader(filename);
            // The whole file is read first so the line total is known for percentages. An empty
            // file sends nothing and goes straight to waiting for the reply.
            while ((buffer = fsr.ReadLine()) != null)
            {
                firmwareText.Append(buffer);
                firmwareText.Append(Environment.NewLine);
                totalLineCount++;
            }
            fsr.Close();

            int uploadedLineCount = 0;
            var strRead = new StringReader(firmwareText.ToString());
            while ((buffer = strRead.ReadLine()) != null)
            {
                SerialPort.DiscardInBuffer();
                try
                {
                    SerialPort.WriteLine(buffer);
                }
                catch (Exception)
                {
                    // Stops sending after the first failed write and skips the wait for a reply.
                    uploadFailed = true;
                    break;
                }

                uploadedLineCount++;
                ReportProgressChanged((int)((100.0 / totalLineCount) * uploadedLineCount));
            }
            strRead.Close();

            if (!uploadFailed)
            {
                int bytesToRead = 0;
                do
                {
                    Thread.Sleep(1);

                    // Reads one byte per pass until an 'R' arrives, so any bytes before it are
                    // dropped.
                    if ((bytesToRead > 0) && (!foundOK))
                    {
                        c = (char)SerialPort.ReadByte();
                        if (c == 'R')
                        {
                            foundOK = true;
                        }
                    }

                    // Polling continues until an 'R' is seen and at least four more bytes are
                    // waiting, so the four reads below have data ready.
                    bytesToRead = SerialPort.BytesToRead;
                    displayTimeEndingCount++;
                    if (displayTimeEndingCount > 2000)
                    {
                        uploadFailed = true;
                        break;
                    }
                }
                while (((!foundOK || (bytesToRead < 4))));

                if (!uploadFailed)
                {
                    inValue.Length = 0;
                    inValue.Append(c);
                    for (int i = 0; i < 4; i++)
                    {
                        c = (char)SerialPort.ReadByte();
                        inValue.Append(c);
                    }
                    // An index of 0 across exactly five characters means the reply must equal
                    // "RUN\r\n".
                    if (inValue.ToString().IndexOf("RUN\r\n", StringComparison.Ordinal) != 0)
                    {
                        uploadFailed = true;
                    }
                }
            }

            // Flow control is reset before any failure is raised.
            SerialPort.Handshake = Handshake.None;

            if (uploadFailed)
            {
                throw new FirmwareUpgradeException("Base unit upgrade failed!");
            }
        } 
        #endregion

    }
}
