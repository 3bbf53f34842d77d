/*
 * Flashes new firmware into a device over the serial port. ExecuteCommandInternal checks the file,
 * then for a base unit runs UpgradeFirmware synchronously; otherwise it queues an enter-bootloader
 * request, preceded by a transparent-mode request for PipetteId.Viaflo96 when the base-unit flag
 * is off. OnEnterBootloaderCompleted then drives the bootloader exchange on the port directly: it
 * detects the device string, sends the command reported as deleting flash and waits for "UOK\r\n",
 * streams the file, and waits for the restart reply. Cancellation completes with a null result;
 * any other exception fails the command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.WriteInternalRom)]
	class RS232CommandUpgradeFirmwareGen2 : RS232Command
	{
		const string AllowedCharsString = "[A-Z], [0-9], [ ], [_], [-], [µ]";
		/// <summary>
		/// A received line that is one of these names but does not fit DeviceString stops the
		/// upgrade as a device mismatch.
		/// </summary>
		protected List<string> DeviceStrings = new List<string>
			{
				"ASSIST", 
				"ASSIST_PLUS", 
				"PIPETTE-II",
				"VIAFLO96",
				"CU-II"			
			};

		readonly string _filename;
		readonly bool _v96BaseUnit;

		public RS232CommandUpgradeFirmwareGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_filename = ((CommandFirmwareUpgrade)command).Filename;
			_v96BaseUnit = ((CommandFirmwareUpgrade)command).V96BaseUnit;
		}

		/// <summary>
		/// The expected name comes from the interface's PipetteId and, for PipetteId.Viaflo96, from
		/// the base-unit flag; an unknown id gives an empty string, which accepts the first line
		/// that arrives.
		/// </summary>
		protected string DeviceString
		{
			get
			{
				if (InterfaceSerial.PipetteId == PipetteId.Assist)
				{
					return "ASSIST";
				}

				if (InterfaceSerial.PipetteId == PipetteId.AssistPlus)
				{
					return "ASSIST_PLUS";
				}

				if (InterfaceSerial.PipetteId == PipetteId.Pipette)
				{
					return "PIPETTE-II";
				}

				if (InterfaceSerial.PipetteId == PipetteId.Viaflo96 && _v96BaseUnit)
				{
					return "VIAFLO96";
				}

				if (InterfaceSerial.PipetteId == PipetteId.Viaflo96 && !_v96BaseUnit)
				{
					return "CU-II";
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Hook for the synchronous base-unit path; it does nothing here and the base-unit subclass
		/// overrides it.
		/// </summary>
		protected virtual void UpgradeFirmware(string filename)
		{
		}

		void OnEnterBootloaderCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			try
			{
				#region VARIABLE DECLARATION
				int cntr = 0;
				StringBuilder sbBuffer = new StringBuilder();

				char cBuffer = '0';

				bool bData = false;
				bool bDetected = false;

				string subStr = "";
				#endregion

				// Flow control stays on for the whole exchange and is reset in finally on every
				// exit.
				SerialPort.Handshake = Handshake.XOnXOff;

				#region DETECTING DEVICE
				// On a wireless port the connection is closed and reopened first; if every retry
				// fails, the error is wrapped as a FirmwareUpgradeException.
				if (InterfaceSerial.IsPortWireless)
				{
					try
					{
						ReopenSerialPort(0);
					}
					catch (Exception e1)
					{
						throw new FirmwareUpgradeException("Reopen serial port failed!", e1);
					}
				}

				SerialPort.DiscardInBuffer();
				// Lines are built from letters, digits, '_' and '-' only, so '\r' and spaces are
				// dropped, and each '\n' ends a line; the loop has no time limit and ends on
				// detection, mismatch, cancellation or a port exception.
				do
				{
					if (cntr > 0)
					{
						cBuffer = (char)SerialPort.ReadByte();
						if (char.IsLetterOrDigit(cBuffer) || (cBuffer == '_') || (cBuffer == '-'))
						{
							sbBuffer.Append(cBuffer);
						}
						else if (cBuffer == '\n') // Ende vom String...
						{
							subStr = sbBuffer.ToString();
							// A line equal to DeviceString is accepted; a longer line starting
							// with it is accepted unless that line is itself in DeviceStrings,
							// where it throws below; a line not starting with it is dropped unless
							// it is in DeviceStrings.
							if (subStr.IndexOf(DeviceString) == 0 && (subStr == DeviceString || DeviceString.Length == 0 || !DeviceStrings.Contains(subStr)))
							{
								bDetected = true;
							}
							else
							{
								if (DeviceStrings.Contains(subStr))
								{
									throw new FirmwareUpgradeException("Firmware file does not match with the device type!");
								}
								sbBuffer.Length = 0;
							}
						}
					}
					cntr = SerialPort.BytesToRead;

					if (IsCancellationPanding)
					{
						throw new CommandCanceledException("Command was canceled by user!");
					}
				} while (!bDetected);
				ReportProgressChanged(0, "DetectingDeviceCompleted");

				// Pause, then discard whatever followed the device line so the next reply is read
				// from an empty buffer.
				System.Threading.Thread.Sleep(100);
				SerialPort.DiscardInBuffer();
				#endregion

				#region DELETING FLASH
				SerialPort.Write("U" + "2E5BF271");
				ReportProgressChanged(5, "Deleting Flash...");
				bData = false;
				cntr = 0;
				var timeNow = DateTime.Now;

				// Bytes are skipped until 'U', then the loop waits for four more; it gives up
				// after 20 s of wall-clock time.
				do
				{
					Thread.Sleep(1);
					if ((cntr > 0) && (!bData))
					{
						cBuffer = (char)SerialPort.ReadByte();
						if (cBuffer == 'U')
						{
							bData = true;
						}
					}
					cntr = SerialPort.BytesToRead;

					var timeSpan = DateTime.Now.Subtract(timeNow);
					if (timeSpan.TotalMilliseconds > 20000)
					{
						throw new FirmwareUpgradeException("Timeout answer to command 'Deleting Flash'!");
					}
				} while ((!bData) || (cntr < 4));

				sbBuffer.Length = 0;
				sbBuffer.Append(cBuffer);
				for (var i = 0; i < 4; i++)
				{
					cBuffer = (char)SerialPort.ReadByte();
					sbBuffer.Append(cBuffer);
				}

				subStr = sbBuffer.ToString();
				if (subStr.IndexOf("UOK\r\n", StringComparison.Ordinal) != 0)
				{
					throw new FirmwareUpgradeException("Error in answer to command 'Deleting Flash'!");
				}
				#endregion

				#region WRTIE FLASH
				StringBuilder sbFile = new StringBuilder();

				string line;
				var maxItems = 0;
				// The file is loaded first so the line count is known for the progress value.
				using (StreamReader file1 = new StreamReader(_filename))
				{
					while ((line = file1.ReadLine()) != null)
					{
						sbFile.Append(line);
						sbFile.Append(SerialPort.NewLine);
						maxItems++;
					}
					file1.Close();
				}

				var actItems = 0;
				StringReader reader = new StringReader(sbFile.ToString());
				timeNow = DateTime.Now;

				SerialPort.DiscardInBuffer();
				sbBuffer.Length = 0;
                while ((line = reader.ReadLine()) != null)
				{
					try
					{
						// ReadLine strips the line break, so Environment.NewLine is added back to
						// each line.
						SerialPort.Write(line + Environment.NewLine);
					}
					catch (Exception e1)
					{
						throw new FirmwareUpgradeException("Communication error serial port!", e1);
					}
						
					actItems++;
						
					var percent = ((actItems * 95) / maxItems) + 5;
					ReportProgressChanged(percent, string.Format("Writing Flash... ({0}%)", percent));
						
					var flashProgress = false;
					var bytesToRead = SerialPort.BytesToRead;
					if (bytesToRead > 0)
					{
						do
						{
							cBuffer = (char)SerialPort.ReadByte();
							if (cBuffer == '.')
							{
								flashProgress = true;
							}
							bytesToRead--;
							// sbBuffer keeps every reply since writing began, so an "ERROR" from
							// an earlier line is still found; the message quotes at most seven
							// chars starting at it.
							sbBuffer.Append(cBuffer);
						} while (bytesToRead > 0);

						subStr = sbBuffer.ToString();
						var errorPos = subStr.IndexOf("ERROR", StringComparison.Ordinal);
						if (errorPos != -1)
						{
							var length = subStr.Length - errorPos;
							if (length > 7)
								length = 7;
							throw new FirmwareUpgradeException("Error occured during update:  " + subStr.Substring(errorPos, length));							
						}
					}

					// A '.' in the replies drained after this line restarts the 10 s limit; the
					// limit is checked only after each line has been sent.
					if (flashProgress)
					{
						timeNow = DateTime.Now;
					}
					else
					{
						var timeSpan = DateTime.Now.Subtract(timeNow);
						if (timeSpan.TotalMilliseconds > 10000)
						{
							throw new FirmwareUpgradeException("No answer from device during update!");
						}
					}
				}
				reader.Close();
				#endregion

				#region RESTART DEVICE
				ReportProgressChanged(100, "Restarting device...");
				cntr = 0;
				var restartCounter = 0;
				bData = false;
				var length2 = 0;
				// Up to 5000 polls with a 1 ms sleep: an 'R' expects a five-char reply and an 'E'
				// a nine-char one, and the loop ends once the remaining length2 - 1 chars are
				// waiting; other bytes are dropped.
				do
				{
					Thread.Sleep(1);
					if ((cntr > 0) && (!bData))
					{
						cBuffer = (char)SerialPort.ReadByte();
						if (cBuffer == 'R')
						{
							bData = true;
							length2 = 5;
						}
						else if (cBuffer == 'E')
						{
							bData = true;
							length2 = 9;
						}
					}
					cntr = SerialPort.BytesToRead;
					restartCounter++;

                    if (restartCounter > 5000)
                    {
                        throw new FirmwareUpgradeException("Timeout restart device!");
                    }
                }
				while ((!bData) || (cntr < length2 - 1));

				sbBuffer.Length = 0;
				sbBuffer.Append(cBuffer);
				for (var i = 0; i < length2 - 1; i++)
				{
					cBuffer = (char)SerialPort.ReadByte();
					sbBuffer.Append(cBuffer);
				}

				subStr = sbBuffer.ToString();
				// Neither "RUN\r\n" nor "ERROR" is an unknown answer; "ERROR" without "RUN\r\n"
				// fails with the seven chars starting at "ERROR".
				if ((subStr.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1) && (subStr.IndexOf("ERROR", StringComparison.Ordinal) == -1))
				{
					throw new FirmwareUpgradeException("Error in answer at restart device!");
				}

				if (subStr.IndexOf("RUN\r\n", StringComparison.Ordinal) == -1)
				{
					throw new FirmwareUpgradeException("Error occured during update:  " + subStr.Substring(subStr.IndexOf("ERROR", StringComparison.Ordinal), 7));	
				}

				#endregion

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
			finally
			{
				SerialPort.Handshake = Handshake.None;
			}
		}

		/// <summary>
		/// Closes the port, waits one second and opens it again; on an exception it calls itself
		/// with retry + 1 and rethrows once retry has reached 5, so at most six attempts are made.
		/// </summary>
		void ReopenSerialPort(int retry = 0)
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
					ReopenSerialPort(retry = (retry + 1));
				}
				else
				{
					throw;
				}
			} 
		}

		void OnEnterTransparentModeCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			// 100 ms pause after transparent mode before the bootloader request.
			Thread.Sleep(100);
			Add(SerialPortCommandType.EnterBootloader, string.Empty, OnEnterBootloaderCompleted);
		}

		protected override void ExecuteCommandInternal()
		{
			if (string.IsNullOrEmpty(_filename))
			{
				OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Upgrade file cannot be null or empty!", "_filename")));
				return;
			}
			
			if (!File.Exists(_filename))
			{
				OnFailed(new RS232ExceptionEventArgs(new FileNotFoundException("Upgrade file does not exist!", _filename)));
				return;
			}

			try
			{
				// The base-unit path runs inside this call and completes here; every other device
				// continues in the completion handlers.
				if (_v96BaseUnit)
				{
					UpgradeFirmware(_filename);
					OnCompleted(new RS232CommandCompletedEventArgs(null));
					return;
				}

				if ((InterfaceSerial.PipetteId == PipetteId.Viaflo96) && !_v96BaseUnit)
				{
					Add(SerialPortCommandType.EnterTransparentMode, string.Empty, OnEnterTransparentModeCompleted);
				}
				else
				{
					Add(SerialPortCommandType.EnterBootloader, string.Empty, OnEnterBootloaderCompleted);
				}
			}
			catch (Exception exception)
			{
				OnFailed(new RS232ExceptionEventArgs(exception));
			}
		}
	}
}
