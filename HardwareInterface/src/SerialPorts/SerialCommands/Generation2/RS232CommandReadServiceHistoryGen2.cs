/*
 * Reads the generation-2 service history one entry per request, asking for entry ids 1 to 40 in
 * turn. Each reply is parsed into a dated ServiceHistoryEntry whose text goes through the
 * pipette's text formatter. Reading stops after entry 40, or earlier when the device answers with
 * error 101 or 103. Either way, the entries collected so far become the result.
 */
using System;
using System.Collections.Generic;
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.ReadServiceHistory)]
    internal class RS232CommandReadServiceHistoryGen2 : RS232Command
    {
        #region Fields

        /// <summary>
        /// Upper bound on entries read, and the id at which reading stops.
        /// </summary>
        private const int HistoryCapacity = 40;

        private int _entryId;
        private readonly Pipette _pipette;
        private readonly List<ServiceHistoryEntry> _serviceHistory = new List<ServiceHistoryEntry>(HistoryCapacity);

        #endregion

        #region Constructors

        public RS232CommandReadServiceHistoryGen2(InterfaceRS232 interfaceSerial, Command command,
                                                  CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipette = ((CommandReadServiceHistory) command).Pipette;
        }

        #endregion

        #region Methods

        private void Read()
        {
            // Incremented before sending, so the first request asks for entry 1.
            ++_entryId;

            var parameter = string.Empty;
            parameter += '\0';
            // The entry id is sent as one char after a leading NUL.
            parameter += (char) _entryId;

            Add(SerialPortCommandType.ReadServiceHistroyEntryGen2, parameter, OnReadEntryCompleted);
        }

        private void OnReadEntryCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Two percent per entry, so entry 40 reports 80 before the final 100.
            var progressPercentage = 2 * _entryId;
            ReportProgressChanged(progressPercentage, null);
            var year = int.Parse(ParserMethods.ParseStringValue(e.Result, 10, 4));
            var month = int.Parse(ParserMethods.ParseStringValue(e.Result, 14, 2));
            var day = int.Parse(ParserMethods.ParseStringValue(e.Result, 16, 2));
            var hour = int.Parse(ParserMethods.ParseStringValue(e.Result, 18, 2));
            var minute = int.Parse(ParserMethods.ParseStringValue(e.Result, 20, 2));
            var serviceHistoryEntry = string.Empty;

            // The text loop indexes e.Result directly, so it subtracts ReceiveDataOffset from 23,
            // while the date fields pass unadjusted offsets to ParseStringValue.
            int i = 23 - ParserMethods.ReceiveDataOffset;

            // Carriage returns become Environment.NewLine, and the terminating '\n' ends the text
            // without being kept.
            for (; e.Result[i] != '\n'; i++)
            {
                if (e.Result[i] == '\r')
                {
                    serviceHistoryEntry += Environment.NewLine;
                }
                else
                {
                    serviceHistoryEntry += e.Result[i];
                }
            }

            var entry = new ServiceHistoryEntry
                            {
                                Date = new DateTime(year, month, day, hour, minute, 0),
                                Entry = _pipette.TextFormatter.FormatTextForGartatec(serviceHistoryEntry),
                                NewEntry = false
                            };

            _serviceHistory.Add(entry);

            if (_entryId == HistoryCapacity) // we have now 40 entries in _serviceHistoryEntries, read no more
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
            }
            else
            {
                Read();
            }
        }

        #endregion

        #region Overrides

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            // Errorcode 101: Invalid position in history buffer!
            // Errorcode 103: Invalid value in database!
            if (e.Exception != null && (e.Exception.ErrorCode == 101 || e.Exception.ErrorCode == 103))
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_serviceHistory));
            }
            else
            {
                base.OnFailed(e);
            }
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

        #endregion
    }
}
