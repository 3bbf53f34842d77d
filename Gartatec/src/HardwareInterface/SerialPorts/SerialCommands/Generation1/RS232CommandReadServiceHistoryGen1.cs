/*
 * Reads the device's service history as a chain of page requests, each started from the previous
 * request's completion callback. ExecuteCommandInternal asks for page zero. ReadFirstPageCompleted
 * turns a value from that reply into the first history page to read.
 * ReadServiceHistoryPageCompleted adds each page's text to _result and asks for the next page
 * until a reply contains a 0xFF character. ParseServiceHistoryResult then splits the collected
 * text into dated entries, and OnCompleted reports 100 percent before passing the list on.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using System;
    using System.Collections.Generic;
    using BusinessObject;
    using HardwareInterface.Commands;
    using HardwareInterface.SerialPorts;

    [CommandGen1Mapping(Command.CommandType.ReadServiceHistory)]
    internal class RS232CommandReadServiceHistoryGen1 : RS232CommandGen1
    {
        /// <summary>
        /// Text collected from every page so far; it is emptied only when the first page arrives.
        /// </summary>
        private string _result;
        /// <summary>
        /// Number of the page most recently requested; its parity decides how much of the reply is
        /// skipped.
        /// </summary>
        private int _page;
        /// <summary>
        /// Counts up by ten per page read and is never reset, so a second run on the same instance
        /// starts from its old value.
        /// </summary>
        private int _progressCount;

        public RS232CommandReadServiceHistoryGen1(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void ReadFirstPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Reads the two-character value at offset 60 of page zero, from which the start page
            // is derived.
            int page = this.ParserMethods.ParseIntValue(e.Result, 60, 2);

            // First we get a not existing page, because in this page, there is not enough space 
            // to store the complete history. That is why we need to calculate our first page where to 
            // get data. Don't ask why, ask old firmware instead.
            _result = string.Empty;
            // For example, a value of 130 gives (130 - 128) * 2 = 4, so reading starts at page 4.
            _page = (page - 128) * 2;

            var commandString = string.Empty;
            commandString += this.ParserMethods.ConvertToByteString(_page, 2);

            this.Add(SerialPortCommandType.Get256BytePage, commandString, this.ReadServiceHistoryPageCompleted,
                sendCountMaximum: 3);
        }

        private void ReadServiceHistoryPageCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // After three pages this reports 30.
            _progressCount += 10;
            this.ReportProgressChanged(_progressCount, null);

            // Even-numbered pages lose their first six characters and odd-numbered pages their
            // first four, so only the rest is added to the history text.
            if (_page % 2 == 0)
                _result += e.Result.Substring(6);
            else
                _result += e.Result.Substring(4);

            // A page with no 0xFF character means the history goes on, so the next page number is
            // requested.
            if (e.Result.IndexOf('\xff') == -1)
            {
                _page++;
                var commandString = string.Empty;
                commandString += this.ParserMethods.ConvertToByteString(_page, 2);

                this.Add(SerialPortCommandType.Get256BytePage, commandString, this.ReadServiceHistoryPageCompleted,
                    sendCountMaximum: 3);
            }
            else
            {
                // Once a 0xFF is seen, the collected text is parsed and the command completes.
                var entries = this.ParseServiceHistoryResult(_result);
                this.OnCompleted(new RS232CommandCompletedEventArgs(entries));
            }
        }

        private List<ServiceHistoryEntry> ParseServiceHistoryResult(string result)
        {
            var entries = new List<ServiceHistoryEntry>();

            var index = 0;
            // Each record starts with digits, so a 0xFF at a record start marks the end of the
            // history.
            while (result[index] != 0xff)
            {
                // A record is 12 digits, yyyyMMddHHmm, then one separator character, then text up
                // to a newline; "202403151030 Filter\n" gives 15 March 2024 10:30 with the entry
                // "Filter".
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

                // Ignore separator
                index++;

                var entry = string.Empty;
                // The entry text is everything up to, but not including, the newline.
                for (; result[index] != '\n'; index++)
                {
                    entry += result[index];
                }

                // Ignore end char
                index++;

                entries.Add(new ServiceHistoryEntry
                {
                    Date = new DateTime(year, month, day, hour, minute, 0),
                    Entry = entry
                });
            }

            return entries;
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Reports 100 percent before the base class raises completion.
            this.ReportProgressChanged(100, "Reading service history completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            this.ReportProgressChanged(0, "Reading service history...");
            var commandString = string.Empty;
            // The two zero characters are the page argument for page zero.
            commandString += "\x00";
            commandString += "\x00";

            this.Add(SerialPortCommandType.Get256BytePage, commandString, this.ReadFirstPageCompleted,
                sendCountMaximum: 3);
        }
    }
}
