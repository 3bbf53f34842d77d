/*
 * Reads the pipette's service history entry by entry, up to HistoryCapacity entries, and returns
 * them as a list of ServiceHistoryEntry. Each request is queued only after the previous reply has
 * been parsed, so _entryId is the number of entries requested so far and _serviceHistory holds
 * them in order. The chain stops after entry 40, or earlier when the device reports an
 * out-of-range or unavailable entry, which OnFailed turns into a normal completion with the
 * entries already read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.ReadServiceHistory)]
	class RS232CommandReadServiceHistoryGen2 : RS232Command
	{
		private readonly Pipette _pipette;
		/// <summary>
		/// Fixed upper bound on entries; it also sizes the list and is the divisor for progress.
		/// </summary>
		const int HistoryCapacity = 40;
		private readonly List<ServiceHistoryEntry> _serviceHistory = new List<ServiceHistoryEntry>(HistoryCapacity);

		int _entryId;

		public RS232CommandReadServiceHistoryGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_pipette = ((CommandReadServiceHistory)command).Pipette;
		}


		void Read()
		{
			_entryId++;
			string str = string.Empty;
			str += '\0'.ToString();
			// The request is two chars: a zero char, then the entry id as a char value (1 to 40).
			str += ((char)_entryId).ToString();
			Add(SerialPortCommandType.ReadServiceHistroyEntry, str, OnReadEntryCompleted, true);
		}

		void OnReadEntryCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			// E.g. after entry 10 this reports 100*10/40 = 25.
			int percent = (100 * _entryId) / HistoryCapacity;
			ReportProgressChanged(percent);

			int year = int.Parse(ParserMethods.ParseStringValue(e.Result, 10, 4));
			int month = int.Parse(ParserMethods.ParseStringValue(e.Result, 14, 2));
			int day = int.Parse(ParserMethods.ParseStringValue(e.Result, 16, 2));
			int hour = int.Parse(ParserMethods.ParseStringValue(e.Result, 18, 2));
			int min = int.Parse(ParserMethods.ParseStringValue(e.Result, 20, 2));
			string serviceComment = string.Empty;
			// The comment text starts at position 23 shifted by ReceiveDataOffset and runs up to
			// the first '\n', which the reply must contain.
			int i = 23 - ParserMethods.ReceiveDataOffset;
			char c = e.Result[i];
			while (c != '\n') // extract text part from the message...
			{
				// A '\r' becomes a platform newline; the closing '\n' is not copied.
				if (c == '\r')
				{
					serviceComment += Environment.NewLine;
				}
				else
				{
					serviceComment += c.ToString();
				}
				i++;
				c = e.Result[i];
			}
			var entry = new ServiceHistoryEntry
				{
					Date = new DateTime(year, month, day, hour, min, 0),
					Entry = _pipette.TextFormatter.FormatTextForGartatec(serviceComment),
					NewEntry = false
				};
			_serviceHistory.Add(entry);

			if (_entryId == HistoryCapacity)
			{
				OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
			}
			else
			{
				Read(); //... read next entry!
			}
		}

		protected override void OnFailed(RS232ExceptionEventArgs e)
		{
			if(e.Exception != null)
			{
				// invalid service id or no more entrys
				if((e.Exception.ErrorCode == (int)Command.ResponseTypes.ValueOutOfRange) || (e.Exception.ErrorCode == (int)Command.ResponseTypes.ServiceHistoryEntryNotAvailable))
				{
					OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
					return;
				}
			}
			
			// Any other error code, or no exception at all, fails the command.
			base.OnFailed(e);
		}

		protected override void OnCompleted(RS232CommandCompletedEventArgs e)
		{
			ReportProgressChanged(100, "Reading service history completed!");
			base.OnCompleted(e);
		}

		protected override void ExecuteCommandInternal()
		{
			ReportProgressChanged(0, "Reading service history...");
			Read();
		}
	}
}
