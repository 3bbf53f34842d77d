/*
 * Writes a list of custom programs to the device for one assist version as a chain of
 * sub-commands. The execution step reports a starting progress and queues one delete command. The
 * delete's completion starts the first write, and each write's completion queues the next. _index
 * is the shared cursor through _customPrograms: it is reset to 0 before the first write and
 * advanced by one before each write, so the program sent is _customPrograms[_index - 1]. The
 * overridden OnCompleted reports 100% with a version-specific message before passing completion
 * on.
 */
using System.Collections.Generic;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using ParserMethods = HardwareInterface.HelperClasses.ParserMethods;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    /// <summary>
    /// Deletes the stored programs of this assist version, then writes each program in turn,
    /// chaining from each completion.
    /// </summary>
    [CommandGen3Mapping(Command.CommandType.WriteAssistCustomPrograms)]
    internal class RS232CommandWriteAssistCustomProgramsGen3 : RS232Command
    {

        #region Fields

        private readonly Pipette _pipettor;
        private readonly IList<CustomProgram> _customPrograms;

        private readonly CustomProgramAssistVersion _assistversion;

        /// <summary>
        /// Count of programs already sent. Only WriteAssistCustomProgram advances it, and the write
        /// completion compares it with the list count to decide whether another write follows.
        /// </summary>
        private int _index;

        /// <summary>
        /// Kept so that the write completion can read IsConnectionOverASSIST.
        /// </summary>
        private readonly InterfaceRS232 _interfaceSerial;

        #endregion Fields

        #region Constructors

        public RS232CommandWriteAssistCustomProgramsGen3(InterfaceRS232 interfaceSerial, Command command, 
                                                         CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial ,command, commandCompletedHandler)
        {
            _pipettor = ((CommandWriteAssistCustomPrograms)command).Pipette;
            _customPrograms = ((CommandWriteAssistCustomPrograms)command).CustomPrograms;
            _assistversion = ((CommandWriteAssistCustomPrograms)command).AssistVersion;

            _interfaceSerial = interfaceSerial;
        }

        #endregion Constructors

        #region Methods

        private void WriteAssistCustomProgram()
        {
            // _index is 1-based after this increment. Example: 2 of 4 programs gives progress 50.
            _index++;

            int progress = 0;

            // Both branches compute the same percentage from _index; only the message names
            // Standard or the other version.
            if (_assistversion == CustomProgramAssistVersion.Standard)
            {
                progress = (100 * _index) / _customPrograms.Count;

                ReportProgressChanged(progress, "Writing Assist custom programs ...");
            }          
            else
            {
                progress = (100 * _index) / _customPrograms.Count;

                ReportProgressChanged(progress, "Writing AssistPlus custom programs ...");
            }
            
            // The sub-command gets no completion handler of its own. The handler passed to Add
            // carries the chain on.
            var command = new CommandWriteAssistCustomProgram(_customPrograms[_index - 1], null);
            Add(command, OnWriteCustomProgramCommandCompleted);
        }

        /// <summary>
        /// A failed write stops the chain without raising OnCompleted or OnFailed.
        /// </summary>
        private void OnWriteCustomProgramCommandCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                // Count > _index means at least one program is still unsent. Example: with 3
                // programs, _index is 3 after the third write, so the else branch completes.
                if (_customPrograms.Count > _index)
                {
                    // Over an ASSIST connection, a 100 ms pause separates consecutive writes.
                    if (_interfaceSerial.IsConnectionOverASSIST > 0)
                    {
                        Thread.Sleep(100);
                    }

                    WriteAssistCustomProgram();
                }
                else
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
            }
        }

        private void DeleteAssistCustomPrograms()
        {
            // One delete command for this assist version is queued before any write, and the
            // writes only begin from its completion.
            CommandDeleteAssistCustomProgram deleteCommand = new CommandDeleteAssistCustomProgram(1, _assistversion, null);
            Add(deleteCommand, OnDeleteAssistCustomProgramsCommandCompleted);
        }

        private void OnDeleteAssistCustomProgramsCommandCompleted(Command command)
        {
            if (command.State == Command.CommandState.Success)
            {
                // An empty list still completes after the delete has run.
                if (_customPrograms.Count > 0)
                {
                    // Reset so that the first write sends item 0 whatever _index held before.
                    _index = 0;

                    WriteAssistCustomProgram();
                }
                else
                {
                    OnCompleted(new RS232CommandCompletedEventArgs());
                }
            }
        }

        /// <summary>
        /// Both completion paths in this class pass through here, so the 100% report comes before
        /// the base completion.
        /// </summary>
        protected override void OnCompleted(RS232CommandCompletedEventArgs e)
        {
            if (_assistversion == CustomProgramAssistVersion.Standard)
            {
                ReportProgressChanged(100, "Writing Assist custom programs completed!");
            }
            else
            {
                ReportProgressChanged(100, "Writing AssistPlus custom programs completed!");
            }
           
            base.OnCompleted(e);
        }

        protected override void ExecuteCommandInternal()
        {
            // The starting percentage differs by version: 33 for Standard and 66 otherwise.
            if (_assistversion == CustomProgramAssistVersion.Standard)
            {
                ReportProgressChanged(33, "Writing Assist custom programs...");
            }
            else
            {
                ReportProgressChanged(66, "Writing AssistPlus custom programs...");
            }

            DeleteAssistCustomPrograms();
        }

       
        #endregion Methods
    }
}
