/*
 * Upgrades a base unit by streaming a firmware file line by line over the serial port under
 * XON/XOFF flow control, then waiting for the unit to answer "RUN\r\n". The base class calls this
 * override synchronously when the base-unit flag is set. Failure is reported only by throwing
 * FirmwareUpgradeException, after Handshake.None has been restored.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.BaseUnitFirmwareUpgrade)]
	class RS232CommandUpgradeFirmwareBaseUnitGen2 : RS232CommandUpgradeFirmwareGen2
	{

		public RS232CommandUpgradeFirmwareBaseUnitGen2(
			InterfaceRS232 interfaceSerial,
			Command command,
			CommandCompletedHandler commandCompletedHandler = null
			) : base(interfaceSerial, command, commandCompletedHandler)
		{
		}

		protected override void UpgradeFirmware(string filename)
		{
			#region VARIABLE DECLARATION
			int cntr = 0;
			StringBuilder sbBuffer = new StringBuilder();

			char cBuffer = '0';

			bool bData = false;
			bool bError = false;
			#endregion

			SerialPort.Handshake = Handshake.XOnXOff;
			SerialPort.DiscardInBuffer();
			StreamReader file1 = new StreamReader(filename);
			StringBuilder sbFile = new StringBuilder();

			string line;
			var maxItems = 0;
			// The file is read in full first so the line count is known for progress; an empty
			// file sends nothing.
			while ((line = file1.ReadLine()) != null)
			{
				sbFile.Append(line);
				sbFile.Append(Environment.NewLine);
				maxItems++;
			}
			file1.Close();
			var actItems = 0;
			StringReader reader = new StringReader(sbFile.ToString());

			SerialPort.DiscardInBuffer();
			sbBuffer.Length = 0;
            while ((line = reader.ReadLine()) != null)
			{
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
				actItems++;
				ReportProgressChanged((int)((100.0 / maxItems) * actItems));
			}
			reader.Close();
			if (!bError)
			{
				//Wait for upgrade completion;
				int bytes = 0;
				// Polls with a 1 ms sleep, at most 2000 passes; bytes before the first 'R' are
				// read and dropped, and after 'R' it waits until at least four more bytes are
				// waiting.
				do
				{
					Thread.Sleep(1);
					if ((bytes > 0) && (!bData))
					{
						cBuffer = (char)SerialPort.ReadByte();
						if (cBuffer == 'R')
							bData = true;
					}
					bytes = SerialPort.BytesToRead;
					cntr++;
					if (cntr > 2000)
					{
						bError = true;
						break;
					}
				} while ((!bData) || (bytes < 4));

				if (!bError)
				{
					sbBuffer.Length = 0;
					sbBuffer.Append(cBuffer);
					for (var i = 0; i < 4; i++)
					{
						cBuffer = (char)SerialPort.ReadByte();
						sbBuffer.Append(cBuffer);
					}

					// The 'R' plus the next four bytes must be exactly "RUN\r\n".
					if (sbBuffer.ToString().IndexOf("RUN\r\n", StringComparison.Ordinal) != 0)
					{
						bError = true;
					}
				}
			}
			
			// Flow control is switched off before any throw, so the port leaves this method
			// without a handshake either way.
			SerialPort.Handshake = Handshake.None;
			if (bError)
			{
				throw new FirmwareUpgradeException("Base unit upgrade failed!");
			}
		}
	}
}
