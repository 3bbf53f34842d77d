/*
 * Writes a full set of 20 custom program slots on a first-generation pipette, one child command at
 * a time. Each child's completion calls WriteCustomProgram again, so _index walks slot by slot.
 * Slots up to the list's count get the caller's programs. Remaining slots up to 20 are cleared,
 * either by writing a placeholder named "-" on older firmware or by deleting the slot. The command
 * completes once _index passes 20.
 */
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteCustomPrograms)]
    internal class RS232CommandWriteCustomProgramsGen1 : RS232Command
    {
        #region Fields

        private const string EmptyProgramName = "-";
        private const int MaxCustomProgramCount = 20;
        
        private readonly IList<CustomProgram> _customPrograms;
        private readonly Pipette _pipette;
        private readonly bool _isDeleteSupported;

        /// <summary>
        /// Slot number most recently started, counted from 1; it is 0 before the first call.
        /// </summary>
        private int _index;

        #endregion

        #region Constructors

        public RS232CommandWriteCustomProgramsGen1(InterfaceRS232 interfaceSerial, Command command,
                                                   CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _customPrograms = ((CommandWriteCustomPrograms) command).CustomPrograms;
            _pipette = ((CommandWriteCustomPrograms) command).Pipette;
            // Version comparison is component-wise, so 2.82 and 3.0 support delete while 2.81 and
            // 2.9 do not.
            _isDeleteSupported = _pipette.PipetteVersion > new System.Version(2, 81);
        }
        
        #endregion

        #region Methods

        private void WriteCustomProgram()
        {
            ++_index;
            // Five percent per slot, so 20 slots reach 100.
            ReportProgressChanged(5 * _index, null);
            if (_index <= _customPrograms.Count)
            {
                var customProgram = _customPrograms[_index - 1];
                var commandWriteCustomProgram = new CommandWriteCustomProgram(customProgram);
                Add(commandWriteCustomProgram, OnCommandCompleted);
            }
            else
            {
                // Also reached straight after the last program when the list holds 20 or more, so
                // no slot is cleared.
                if (_index > MaxCustomProgramCount)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs(null));
                }
                else
                {
                    if(!_isDeleteSupported)
                    {
                        // With 3 programs, slot 4 is the first empty one and slot 20 the last; the
                        // flags let the child open and close the run of empty writes.
                        var firstEmptyPrg = _index == _customPrograms.Count + 1;
                        var lastEmptyPrg = _index == MaxCustomProgramCount;
                        var emptyCustomProgram = new CustomProgram
                                                     {
                                                         Name = EmptyProgramName,
                                                         SortId = _index,
                                                         VolumeType = _pipette.Type.VolumeTypes[0],
                                                         TipSpacingType = _pipette.Type.TipSpacingType
                                                     };
                        var commandWriteEmptyCustomProgram = new CommandWriteEmptyCustomProgram(emptyCustomProgram, firstEmptyPrg, lastEmptyPrg);
                        Add(commandWriteEmptyCustomProgram, OnCommandCompleted);
                    }
                    else
                    {
                        var commandDeleteCustomProgram = new CommandDeleteCustomProgram(_index);
                        Add(commandDeleteCustomProgram, OnCommandCompleted);
                    }
                }
            }
        }

        private void OnCommandCompleted(Command command)
        {
            WriteCustomProgram();
        }

        #endregion

        #region Overrides

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            // Counts the device's error 72 as a finished slot and moves on to the next one instead
            // of failing the whole command.
            if (e.Exception.ErrorCode == 72) // Could not delete custom program (no more custom programs)!
            {
                WriteCustomProgram();
            }
            else
            {
                base.OnFailed(e);
            }
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            ReportProgressChanged(100, "Writing custom programs completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Writing custom programs...");
            WriteCustomProgram();
        }
        
        #endregion
    }
}
