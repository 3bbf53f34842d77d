/*
 * Reads custom program slots upward from 1, one at a time, and collects programs that have at
 * least one step. Each completion requests the next slot until slot 20. Unlike the
 * first-generation reader, a null result or a failure with inner RS232Exception error code 104
 * ends the scan at once and completes with what has been collected so far. Other failures go to
 * the base class.
 */
using System.Collections.Generic;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    /// <summary>
    /// Read all custom programs
    /// </summary>
    [CommandGen2Mapping(Commands.Command.CommandType.ReadCustomPrograms)]
    internal class RS232CommandReadCustomProgramsGen2 : RS232Command
    {
        /// <summary>
        /// Upper bound on the number of slots and divisor for the progress value.
        /// </summary>
        private const int MaxCustomProgramCount = 20;
        private readonly BusinessObject.Pipette _pipettor;
        private readonly List<CustomProgram> _result;
        /// <summary>
        /// Last requested slot, 1-based after the first increment.
        /// </summary>
        private int _index;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceSerial"></param>
        /// <param name="command"></param>
        /// <param name="commandCompletedHandler"></param>
        public RS232CommandReadCustomProgramsGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipettor = ((CommandReadCustomPrograms)command).Pipettor;
            _result = new List<CustomProgram>();
        }

        /// <summary>
        /// Read custom program information from connected pipettor. Do this until all given rows are proceeded.
        /// </summary>
        private void ReadCustomProgram()
        {
            _index++;
            // 100 / 20 is evaluated first as 5, so slot 3 reports 15 percent.
            var progress = 100 / MaxCustomProgramCount * _index;
            ReportProgressChanged(progress, null);

            var commandReadCustomProgramAll = new CommandReadCustomProgram(_index, _pipettor);
            Add(commandReadCustomProgramAll, OnReadCustomProgramCommandCompleted);
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="command"></param>
        private void OnReadCustomProgramCommandCompleted(Command command)
        {
            var result = command.Result as CustomProgram;
            if (result != null)
            {
                // Programs without steps are read but not kept, and the scan still continues.
                if (result.Steps.Count > 0)
                {
                    _result.Add(result);
                }
            }
            else
            {
                // A null result is taken as the end of the stored programs. For example, if slot 4
                // returns null, slots 1 to 3 form the result and slot 5 is never requested.
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
                return;
            }

            if (_index == MaxCustomProgramCount)
            {
                OnCompleted(new RS232CommandCompletedEventArgs(_result));
            }
            else
            {
                ReadCustomProgram();
            }
        }

        /// <summary>
        /// OnCommandFailed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            var exception = e.Exception.InnerException as RS232Exception;
            if (exception != null)
            {
                // Error 104 completes successfully with the programs read so far instead of
                // failing.
                if (exception.ErrorCode == 104)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(_result));
                    return;
                }
            }
            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Both early and normal completion report 100 percent here.
            ReportProgressChanged(100, "Read custom programs completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Read custom programs...");
            // Read first program
            ReadCustomProgram();
        }
    }

}
