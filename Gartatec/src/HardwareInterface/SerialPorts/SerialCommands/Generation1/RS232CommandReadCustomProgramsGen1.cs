/*
 * Reads every custom program of a generation-1 pipettor by running a single-program read for
 * numbers 1 to 20, one after another. Each completion keeps programs that have steps and then
 * starts the next number; after number 20 the collected list is the result. A failure whose inner
 * RS232Exception reports a program number out of range or unavailable counts as an empty slot, and
 * the read moves on; any other failure ends the whole command.
 */
using System;
using System.Collections.Generic;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using BusinessObject;
using BusinessObject.CustomProgram;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadCustomPrograms)]
    internal class RS232CommandReadCustomProgramsGen1 : RS232Command
    {
        private const int MaxCustomProgramCount = 20;
        private readonly Pipette _pipettor;
        private readonly List<CustomProgram> _result;
        /// <summary>
        /// Number of the program last requested; 0 before the first read, and incremented before
        /// each request.
        /// </summary>
        private int _index;


        public RS232CommandReadCustomProgramsGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipettor = ((CommandReadCustomPrograms)command).Pipettor;
            _result = new List<CustomProgram>();
        }

        private void ReadCustomProgram()
        {
            _index++;

            // Adds 5 per program, so program 20 reports 100.
            var progress = 5 * _index; //approximation of progress value
            ReportProgressChanged(progress, null);

            var cmd = new CommandReadCustomProgram(_index, _pipettor);
            Add(cmd, OnReadCustomProgramCommandCompleted);
        }

        private void OnReadCustomProgramCommandCompleted(Command command)
        {
            var resultProgram = command.Result as CustomProgram;
            // Null results (unmodified slots) and programs without steps are left out.
            if (resultProgram != null && resultProgram.Steps.Count > 0)  _result.Add(resultProgram);

            if (_index == MaxCustomProgramCount)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            ReadCustomProgram();
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            var rs232Exception = e.Exception.InnerException as RS232Exception;
            if (rs232Exception != null)
            {
                if (rs232Exception.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable) //program empty => next program fetch!
                {
                    ReadCustomProgram();
                    return;
                }
            }

            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Reports 100 before the base completion, so the final progress message comes before
            // the result.
            ReportProgressChanged(100, "Read custom programs completed!");

            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Read custom programs...");
            ReadCustomProgram();
        }
    }
}
