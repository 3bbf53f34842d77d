using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.BaseUnitFirmwareUpgrade)]
    internal class RS232CommandUpgradeFirmwareBaseUnitGen1 : RS232CommandUpgradeFirmwareGen1
    {
        #region Constructors

        public RS232CommandUpgradeFirmwareBaseUnitGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion

        #region Backwards compatibility to VIA 6.1

        /// <summary>
        /// Streams the firmware file line by line with XON/XOFF flow control, then waits for the
        /// unit to answer RUN.
        /// </summary>
        protected override void UpgradeFirmware(string filename)
        {
            // start downloading firmware into firmware controller
            var counter = 0;
            var stringBuilder = new StringBuilder();
            char readChar = '0';

            bool bSkipZMODEMDetection = false;
            bool bError = false;

            // Software flow control lets the unit pause the stream; it is reset to none at the end
            // even when the upgrade fails.
            SerialPort.Handshake = Handshake.XOnXOff;
            SerialPort.DiscardInBuffer();

            // now send all bytes from the firmware file to the serial port
	
            // read the (new) firmware from the file
            var stringBuilder2 = new StringBuilder();
            string line;
            int fileLines = 0;

            StreamReader reader = new StreamReader(filename);

            // The file is read in full first so the total line count is known for progress.
            while ((line = reader.ReadLine()) != null)
            {
                stringBuilder2.Append(line);
                stringBuilder2.Append(Environment.NewLine);
                fileLines++;
            }

            reader.Close();
            
            int currentLine = 0;
            string s1 = stringBuilder2.ToString();
            var stringReader = new StringReader(s1);

            while ((line = stringReader.ReadLine()) != null)
            {
                // receive buffer might be full due to ZMODEM - try this until it works :-)
                SerialPort.DiscardInBuffer();

                try
                {
                    SerialPort.WriteLine(line);
                }
                catch (Exception)
                {
                    bError = true;
                    break;
                }

                ++currentLine;
                // Progress is a share of lines sent; 50 of 200 lines reports 25.
                ReportProgressChanged((int) (100d / fileLines * currentLine), null);
            }

            stringReader.Close();
	
            // Upgrade to GARTATEC 6.20 now: receive '0xAA' once the RUN program 
            // has terminated and after the prog has responded with 'RUN'

            if (!bError)
            {
                int lWaitForReply = 0;

                do
                {
                    System.Threading.Thread.Sleep(1);

                    if (lWaitForReply > 0 && !bSkipZMODEMDetection)
                    {
                        // check to see if ZMODEM plus 'Waiting for LGSDL3.BIN...' has been send back:

                        readChar = (char) SerialPort.ReadByte();

                        // An 'R' is taken as the start of the RUN reply; the loop then waits for
                        // at least 4 more bytes.
                        if (readChar == 'R')
                        {
                            bSkipZMODEMDetection = true;
                        }
                    }

                    lWaitForReply = SerialPort.BytesToRead;
                    ++counter;

                    // About 2000 polls of roughly 1 ms each bound the wait for the reply.
                    if(counter > 2000) // timeout
                    {
                        bError = true;
                        break;
                    }
                }
                while (!bSkipZMODEMDetection || lWaitForReply < 4);

                // 'RUN' should be sent by BU program directly after ZMODEM has terminated

                if (!bError)
                {
                    stringBuilder.Length = 0;
                    stringBuilder.Append(readChar);

                    for (int i = 0; i < 4; i++)
                    {
                        readChar = (char) SerialPort.ReadByte();
                        stringBuilder.Append(readChar);
                    }

                    // check if 'RUN' went with above:
                    var s2 = stringBuilder.ToString();

                    // The reply must begin with exactly RUN followed by CR LF; anything else fails
                    // the upgrade.
                    if (s2.IndexOf("RUN\r\n", StringComparison.Ordinal) != 0)
                    {
                        bError = true;
                    }
                }
            }

            SerialPort.Handshake = Handshake.None;

            if (bError)
            {
                throw new FirmwareUpgradeException("Base unit upgrade failed!");
            }
        }
        
        #endregion
    }
}
