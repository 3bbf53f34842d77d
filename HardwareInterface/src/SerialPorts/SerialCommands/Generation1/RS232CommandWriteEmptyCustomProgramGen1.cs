/*
 * Writes a placeholder custom program into one first-generation slot as a sequence of
 * NewWriteCustomProgram frames. The first empty slot is preceded by an opening frame and the last
 * is followed by an EOT frame, so a run of empty slots is bracketed once. A stub added at the end
 * completes this command after the frames.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteEmptyCustomProgram)]
    internal class RS232CommandWriteEmptyCustomProgramGen1 : RS232CommandGen1
    {
        #region Fields

        private readonly CustomProgram _customProgram;
        private readonly bool _isFirstEmptyProgram;
        private readonly bool _isLastEmptyProgram;

        #endregion

        #region Constructors

        public RS232CommandWriteEmptyCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) 
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _customProgram = ((CommandWriteEmptyCustomProgram) command).CustomProgram;
            _isFirstEmptyProgram = ((CommandWriteEmptyCustomProgram) command).FirstEmptyPrg;
            _isLastEmptyProgram = ((CommandWriteEmptyCustomProgram)command).LastEmptyPrg;
        }

        #endregion

        #region Methods

        private void OnWriteCustomProgramCompleted(object sender, System.EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }        

        #endregion

        #region Overrides

        protected override void ExecuteCommandInternal()
        {
            // A missing program fails the command with an ArgumentException, wrapped as an
            // RS232Exception with ErrorCode 0, and nothing is sent.
            if(_customProgram == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Custom program not set to an instance of an object!",
                                                                           "_customProgram")));
            }
            else 
            {
                string parameter;

                if(_isFirstEmptyProgram)
                {
                    parameter = string.Empty;
                    parameter += ((char) Controlcodes.StartOfHeader);
                    parameter += (char) Controlcodes.Null;
                    parameter += (char) Controlcodes.StartOfHeader;
                    parameter += (char) Controlcodes.Null;

                    Add(SerialPortCommandType.NewWriteCustomProgram, parameter);
                }

                // The slot frame is STX, NUL, the slot number, the name length and the name; for
                // the "-" placeholder in slot 5 that gives STX, NUL, 5, 1, '-'.
                parameter = string.Empty;
                parameter += (char) Controlcodes.StartOfText;
                parameter += (char) Controlcodes.Null;
                parameter += (char) _customProgram.SortId;
                parameter += (char) _customProgram.Name.Length;
                parameter += _customProgram.Name;

                // MiniStarLight pipettes also get a NUL and the volume type id appended to the
                // slot frame.
                if(InterfaceSerial.PipetteId == PipetteId.MiniStarLight)
                {
                    parameter += (char) Controlcodes.Null; // pipette type
                    parameter += (char)_customProgram.VolumeType.Id;
                }

                Add(SerialPortCommandType.NewWriteCustomProgram, parameter);

                // With 19 programs, slot 20 is both first and last, so all three frames are sent
                // for it.
                if (_isLastEmptyProgram)
                {
                    parameter = string.Empty;
                    parameter += (char)Controlcodes.EndOfTransmission;
                    Add(SerialPortCommandType.NewWriteCustomProgram, parameter);
                }

                // Added after the frames; its callback is what completes this command.
                Add(new RS232CommandStub(OnWriteCustomProgramCompleted));
            }
        }

        #endregion
    }
}
