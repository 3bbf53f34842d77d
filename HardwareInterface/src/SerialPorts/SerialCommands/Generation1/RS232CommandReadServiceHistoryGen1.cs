/*
 * Reads the first-generation service history as a chain of 256-byte page requests. The first page,
 * requested as page zero, supplies a position from which the start page is computed. Each later
 * page is appended to _result, and the next page is requested until a response contains the 0xFF
 * end marker. The collected text is then parsed into dated entries and returned as the command
 * result.
 */
using System;
using System.Collections.Generic;
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadServiceHistory)]
    internal class RS232CommandReadServiceHistoryGen1 : RS232CommandGen1
    {
        #region Fields

        /// <summary>
        /// Concatenated payload of all pages read so far; it is reset when the first page arrives.
        /// </summary>
        private string _result;
        /// <summary>
        /// Index of the page requested most recently; its parity selects how many header characters
        /// are stripped.
        /// </summary>
        private int _page;
        /// <summary>
        /// Grows by 10 per page read, so three pages report 10, 20 and 30.
        /// </summary>
        private int _progressCount;

        #endregion

        #region Constructors

        public RS232CommandReadServiceHistoryGen1(InterfaceRS232 interfaceSerial, Command command,
                                                  CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }
        
        #endregion

        #region Methods

        private void ReadFirstPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Two-byte value at offset 60 of the first page. The start page is twice its distance
            // from 128, so 130 gives page 4 and 129 gives page 2.
            var position = ParserMethods.ParseIntValue(e.Result, 60, 2, 0);
            _result = string.Empty;
            _page = (position - 128)*2;
            var parameter = string.Empty;
            parameter += ParserMethods.ConvertToByteString(_page, 2);
            Add(SerialPortCommandType.Get256BytePage, parameter, ReadServiceHistoryPageCompleted);
        }

        private void ReadServiceHistoryPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            _progressCount += 10;
            ReportProgressChanged(_progressCount, null);

            if (_page % 2 == 0) // either from page 1 the first 123 byte
            {
                _result += e.Result.Substring(6);
            }
            else // or from page 2 the remaining 133 byte
            {
                _result += e.Result.Substring(4);
            }

            // 'ÿ' is character 0xFF, the same marker ParseServiceHistoryResult stops at; the whole
            // response, header included, is searched.
            var index = e.Result.IndexOf('ÿ');

            if (index == -1)
            {
                ++_page;

                var parameter = string.Empty;
                parameter += ParserMethods.ConvertToByteString(_page, 2);
                Add(SerialPortCommandType.Get256BytePage, parameter, ReadServiceHistoryPageCompleted);
            }
            else
            {
                var serviceHistoryEntries = ParseServiceHistoryResult(_result);

                OnCompleted(new RS232CommandCompletedEventArgs(serviceHistoryEntries));
            }
        }

        /// <summary>
        /// Each entry has a fixed layout: a 4-digit year, then 2-digit month, day, hour and minute,
        /// one separator, then text up to '\n', which is excluded. Parsing stops when an entry
        /// starts with 0xFF. Non-digit date fields make int.Parse throw FormatException.
        /// </summary>
        private List<ServiceHistoryEntry> ParseServiceHistoryResult(string result)
        {
            var serviceHistoryEntries = new List<ServiceHistoryEntry>();

            int index = 0;

            while (result[index] != 0xFF)
            {
                var year = int.Parse(result.Substring(index, 4));
                index += 4;
                var month = int.Parse(result.Substring(index, 2));
                index += 2;
                var day = int.Parse(result.Substring(index, 2));
                index += 2;
                var hour = int.Parse(result.Substring(index, 2));
                index += 2;
                var minute = int.Parse(result.Substring(index, 2));
                index += 2;
                ++index; // skip col

                var serviceHistoryEntry = string.Empty;

                while (result[index] != '\n')
                {
                    serviceHistoryEntry += result[index];
                    ++index;
                }

                // Skips the '\n' so index lands on the next entry or on the 0xFF marker.
                ++index;

                serviceHistoryEntries.Add(new ServiceHistoryEntry
                                              {
                                                  Date = new DateTime(year, month, day, hour, minute, 0),
                                                  Entry = serviceHistoryEntry
                                              });
            }

            return serviceHistoryEntries;
        }
        
        #endregion

        #region Overrides

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, "Reading service history completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Reading service history...");
            var parameter = string.Empty;
            // Two null characters select page zero for the first read.
            parameter += (char) Controlcodes.Null;
            parameter += (char) Controlcodes.Null;

            Add(SerialPortCommandType.Get256BytePage, parameter, ReadFirstPageCompleted);
        }

        #endregion
    }
}
