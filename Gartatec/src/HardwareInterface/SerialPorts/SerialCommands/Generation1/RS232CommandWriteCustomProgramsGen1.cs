/*
 * Writes a list of custom programs to a first-generation pipette and then clears the remaining
 * slots up to 20. Each slot is handled by its own queued sub-command. That sub-command's
 * completion calls WriteCustomProgram again, which advances _index by one, so the slots are
 * processed strictly one after another. Slots 1 to Count receive the real programs. On pipette
 * versions above 2.81 each later slot gets a delete command; on older versions it gets a
 * placeholder program named "-". Failures with error code 72 skip the current slot rather than
 * stopping the sequence.
 */
using System;
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;
using CommandType = HardwareInterface.Commands.Command.CommandType;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    #region RS232CommandWriteCustomProgramsGen1

    [CommandGen1Mapping(CommandType.WriteCustomPrograms)]
    internal class RS232CommandWriteCustomProgramsGen1 : RS232Command
    {
        private const string EmptyProgramName = "-";
        private const int MaxCustomProgramCount = 20;

        private readonly IList<CustomProgram> _customPrograms;
        private readonly Pipette _pipette;
        private readonly bool _isDeleteSupported;
        private int _index;

        public RS232CommandWriteCustomProgramsGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : 
            base(interfaceSerial, command, commandCompletedHandler)
        {
            _customPrograms = ((CommandWriteCustomPrograms)command).CustomPrograms;
            _pipette = ((CommandWriteCustomPrograms)command).Pipette;
            // Version comparison treats 2.81 itself as unsupported, while 2.81.1 or 2.82 count as
            // supported.
            _isDeleteSupported = _pipette.PipetteVersion > new Version(2, 81);
        }

        private void WriteCustomProgram()
        {
            _index++;
            // Progress is the slot number out of 20; for example, slot 5 gives 25. With more than
            // 20 programs, this value goes above 100.
            var progress = _index * 100 / MaxCustomProgramCount;
            ReportProgressChanged(progress);
            // _index is 1-based, so the program for the current slot is at position _index - 1 in
            // the list.
            if (_index <= _customPrograms.Count)
            {
                var cmd = new CommandWriteCustomProgram(_customPrograms[_index - 1], null);
                Add(cmd, OnCommandCompleted);   
            }
            else
            {
                // Reached on the call after slot 20. When the list holds 20 or more programs, this
                // happens on the first call after the last program.
                if (_index > MaxCustomProgramCount)
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                    return;
                }

                if (!_isDeleteSupported)
                {
                    // First placeholder after the real programs; it opens the placeholder
                    // sequence.
                    var isFirstEmptyPrg = _index == _customPrograms.Count + 1;
                    var isLastEmptyPrg = _index == MaxCustomProgramCount;
                    var cmd = new CommandWriteEmptyCustomProgram(
                        new CustomProgram
                                {
                                    Name = EmptyProgramName,
                                    SortId = _index,
                                    Generation = (CustomProgramGeneration)_pipette.Type.Generation, 
                                    VolumeType = _pipette.Type.VolumeTypes[0],
                                    TipSpacingType = _pipette.Type.TipSpacingType
                                }, 
                        isFirstEmptyPrg, 
                        isLastEmptyPrg,
                        null);
                    Add(cmd, OnCommandCompleted);
                }
                else
                {
                    var deleteCmd = new CommandDeleteCustomProgram(_index, null);
                    Add(deleteCmd, OnCommandCompleted);
                }
            }
        }

        private void OnCommandCompleted(Command command)
        {
            WriteCustomProgram();
        }

        protected override void OnFailed(RS232ExceptionEventArgs e)
        {
            // An error with code 72 doesn't fail the whole command. The failed slot isn't retried;
            // writing moves on to the next slot.
            if(e.Exception.ErrorCode == 72)
            {
                WriteCustomProgram();
                return;
            }
            base.OnFailed(e);
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Reports 100 before completing, because the last slot's progress may not reach
            // exactly 100 (for example, when the list has more than 20 programs).
            ReportProgressChanged(100, "Writing custom programs completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            ReportProgressChanged(0, "Writing custom programs...");
            WriteCustomProgram();
        }
    }

    #endregion
}
