/*
 * Reads custom program slots 1 to 20 one after another and collects every program that has at
 * least one step. Each finished CommandReadCustomProgram triggers the next read from its
 * completion handler, so _index always names the slot last requested. A failure whose inner
 * RS232Exception has error code 104 skips that slot instead of aborting. After slot 20 the
 * collected list becomes the result.
 */
using System.Collections.Generic;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{


    /// <summary>
    /// Read all custom programs
    /// </summary>
    [CommandGen1Mapping(Commands.Command.CommandType.ReadCustomPrograms)]
    internal class RS232CommandReadCustomProgramsGen1 : RS232Command
    {
        /// <summary>
        /// Number of slots read; also the divisor for the progress value.
        /// </summary>
        private const int MaxCustomProgramCount = 20;
        private readonly BusinessObject.Pipette _pipettor;
        private readonly List<CustomProgram> _result;
        /// <summary>
        /// Last requested slot, 1-based; it starts at 0 so the first call reads slot 1.
        /// </summary>
        private int _index;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceSerial"></param>
        /// <param name="command"></param>
        /// <param name="commandCompletedHandler"></param>
        public RS232CommandReadCustomProgramsGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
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
            // The integer division is evaluated first: 100 / 20 = 5, so slot 1 reports 5 and slot
            // 20 reports 100.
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
                // Null results and programs without steps are left out, but the scan continues.
                if (result.Steps.Count > 0)
                {
                    _result.Add(result);
                }
            }

            // Reading stops after slot 20; otherwise the next slot is requested from inside this
            // handler.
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
                // Error code 104 does not abort: reading moves on to the next slot, or finishes
                // with the programs found if slot 20 was the last. Any other error, or an
                // exception with no RS232Exception inside it, fails the whole command.
                if (exception.ErrorCode == 104)
                {
                    if (_index >= MaxCustomProgramCount)
                    {
                        OnCompleted(new RS232CommandCompletedEventArgs(_result));
                        return;
                    }
                    // Not to read, continue with next program
                    ReadCustomProgram();
                    return;
                }
            }
            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Every completion path reports 100 percent before the base class finishes the
            // command.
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
