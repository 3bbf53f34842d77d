/*
 * Replaces the programs stored on the device. It first queues a CommandDeleteCustomProgram; if
 * that succeeds, it writes the programs one at a time, each write queued from the completion
 * callback of the one before. _index counts the writes started and drives the progress percentage.
 * Delete progress is forwarded through a wrapper, and the overridden OnCompleted always reports
 * 100% first. If the delete or a write does not end in Success, nothing further is queued and this
 * class raises neither completion nor failure.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using ParserMethods = HardwareInterface.HelperClasses.ParserMethods;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteCustomPrograms)]
    internal class RS232CommandWriteCustomProgramsGen3 : RS232Command
    {

        #region Fields

        private readonly Pipette _pipettor;
        /// <summary>
        /// Programs in write order; the program in flight is at _index − 1.
        /// </summary>
        private readonly IList<CustomProgram> _customPrograms;

        /// <summary>
        /// Number of writes started so far; it is reset to 0 before the first write.
        /// </summary>
        private int _index;

        /// <summary>
        /// Kept to check IsConnectionOverASSIST between writes.
        /// </summary>
        private readonly InterfaceRS232 _interfaceSerial;

        #endregion Fields

        #region Constructors

        public RS232CommandWriteCustomProgramsGen3(InterfaceRS232 interfaceSerial, Command command, 
                                                   CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _pipettor = ((CommandWriteCustomPrograms)command).Pipette;
            _customPrograms = ((CommandWriteCustomPrograms)command).CustomPrograms;

            _interfaceSerial = interfaceSerial;
        }

        #endregion Constructors

        #region Properties

        private int MaxCustomProgramCount
        {
            get
            {
                return _pipettor.MaxCustomProgramCount;
            }
        }

        #endregion Properties

        #region Methods

        private void WriteCustomProgram()
        {
            // _index is incremented first and then used minus one. Example: _index 0 becomes 1,
            // and programs[0] is written.
            _index++;

            var command = new CommandWriteCustomProgram(_customPrograms[_index - 1], null);
            Add(command, OnWriteCustomProgramsCommandCompleted);
        }

        private void OnWriteCustomProgramsCommandCompleted(Command command)
        {
            // After write k completes, _index is k. Example: 3 programs, after the second write
            // 100 × 2 / 3 = 66.67, truncated to 66. This is reported before the state check, so a
            // failed write still reports progress.
            var progress = 100.0 * ((double)_index / _customPrograms.Count);
            ReportProgressChanged((int)progress);

            if (command.State == Command.CommandState.Success)
            {
                if (_customPrograms.Count > _index)
                {
                    // Over an ASSIST connection, writes are spaced by 100 ms.
                    if (_interfaceSerial.IsConnectionOverASSIST > 0)
                    {
                        Thread.Sleep(100);
                    }

                    WriteCustomProgram();
                }
                else
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
            }
        }

        private void OnProgressChangedWrapper(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ReportProgressChanged(e.ProgressPercentage, e.UserState);
        }

        private void DeleteCustomPrograms()
        {
            // Delete progress reaches this command's listeners through OnProgressChangedWrapper.
            var deleteCommand = new CommandDeleteCustomProgram(1, null)
            {
                ProgressChangedHandler = OnProgressChangedWrapper
            };
            Add(deleteCommand, OnDeleteCustomProgramsCommandCompleted);
        }

        private void OnDeleteCustomProgramsCommandCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                ReportProgressChanged(0, "Write custom programs...");

                // With no programs to write, the command completes right after the delete.
                if (_customPrograms.Count > 0)
                {
                    _index = 0;

                    WriteCustomProgram();
                }
                else
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
            }
        }

        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            // Every completion, including the one for an empty list, reports 100% before the base
            // completion runs.
            ReportProgressChanged(100, "Writing custom programs completed!");
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // Starts the chain; each later step is queued from the previous step's completion
            // callback.
            ReportProgressChanged(0, "Start deleting custom programs...");

            DeleteCustomPrograms();
        }

     
        #endregion Methods
    }
}
