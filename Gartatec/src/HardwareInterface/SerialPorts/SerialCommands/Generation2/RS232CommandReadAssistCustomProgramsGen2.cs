/*
 * Reads every assist custom program slot in turn by chaining single-program read commands. Each
 * completion callback stores the result and starts the next read. The chain stops when the slot
 * count is reached or a read returns no program. Programs with no steps are left out, and progress
 * is reported as slots are visited.
 */
using System;
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.ReadAssistCustomPrograms)]
    internal class RS232CommandReadAssistCustomProgramsGen2 : RS232Command
    {
        private int MaxCustomProgramCount
        {
            get { return _pipettor.MaxCustomProgramCount; }
        }

        private readonly Pipette _pipettor;
        private readonly List<BusinessObject.CustomProgram.CustomProgram> _result;
        private readonly CustomProgramAssistVersion _assistVersion;
        /// <summary>
        /// _index is the last slot requested; it starts at 0 and is incremented before each read,
        /// so the first slot read is 1.
        /// </summary>
        private int _index;

        public RS232CommandReadAssistCustomProgramsGen2(InterfaceRS232 interfaceSerial, Command command,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipettor = ((CommandReadAssistCustomPrograms)command).Pipettor;
            _result = new List<BusinessObject.CustomProgram.CustomProgram>();
            _assistVersion = ((CommandReadAssistCustomPrograms)command).AssistVersion;
        }


        #region Private methods

        private void ReadCustomProgram()
        {
            _index++;
            // Integer arithmetic: with 20 slots each read adds 5, while with 30 slots 100/30 is 3,
            // so the last read reports 90 before OnCompleted reports 100; zero slots makes the
            // division throw.
            int result = 100/MaxCustomProgramCount*_index;
            ReportProgressChanged(result);

            CommandReadAssistCustomProgram readCustipsProgamCommand =
                new CommandReadAssistCustomProgram(_index, _pipettor, _assistVersion);
            Add(readCustipsProgamCommand, OnReadCustomProgramCommandCompleted);
        }

        private void OnReadCustomProgramCommandCompleted(Command command)
        {
            var commandResult = command.Result as BusinessObject.CustomProgram.CustomProgram ;

            // A result that is missing or is not a CustomProgram ends the scan with the programs
            // collected so far.
            if (commandResult != null)
            {
                if(commandResult.Steps.Count > 0)
                {
                    _result.Add(commandResult);
                }
            }
            else
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            if (_index == MaxCustomProgramCount)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            ReadCustomProgram();
        }

        #endregion

        #region Overrides methods

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            // Only an RS232Exception nested as the inner exception is checked; an unavailable
            // program number there ends the scan with the partial list instead of failing.
            RS232Exception ex = e.Exception.InnerException as RS232Exception;
            if (ex != null)
            {
                if (ex.ErrorCode == (int)Command.ResponseTypes.ProgramNumberNotInRangeOrNotAvailable) //Program not available
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(_result));
                    return;
                }
            }
            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, "Read custom programs completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Read custom programs...");
            ReadCustomProgram();
        }

        #endregion
    }
}
