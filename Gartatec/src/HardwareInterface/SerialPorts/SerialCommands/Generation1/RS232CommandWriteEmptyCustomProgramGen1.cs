/*
 * Writes one placeholder program to a first-generation device, as one step in a sequence of such
 * placeholders. The first placeholder in the sequence also sends the step packet with fixed bytes
 * 0x01 0x00 0x01 0x00. Every placeholder sends a description packet with its sort id and name.
 * Only the last placeholder sends the 0x03 end packet. A stub command queued after these packets
 * raises this command's completion.
 */
using System;
using BusinessObject;
using BusinessObject.CustomProgram.Step;
using HardwareInterface.Commands;
using CommandType = HardwareInterface.Commands.Command.CommandType;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    #region RS232CommandWriteEmptyCustomProgramGen1

    [CommandGen1Mapping(CommandType.WriteEmptyCustomProgram)]
    internal class RS232CommandWriteEmptyCustomProgramGen1 : RS232CommandGen1
    {
        private readonly BusinessObject.CustomProgram.CustomProgram _customProgram;
        private readonly bool _isFirstEmptyProgram;
        private readonly bool _isLastEmptyProgram;

        public RS232CommandWriteEmptyCustomProgramGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : 
            base(interfaceSerial, command, commandCompletedHandler)
        {
            _customProgram = ((CommandWriteEmptyCustomProgram)command).CustomProgram;
            _isFirstEmptyProgram = ((CommandWriteEmptyCustomProgram)command).FirstEmptyPrg;
            _isLastEmptyProgram = ((CommandWriteEmptyCustomProgram)command).LastEmptyPrg;
        }

        private void OnWriteCustomProgramCompleted(object sender, System.EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        protected override void ExecuteCommandInternal()
        {
            if (_customProgram == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Custom program not set to an instance of an object!", "_customProgram")));
                return;
            }

            string parameters;
            // Only the placeholder that opens the sequence sends this packet, so it isn't repeated
            // for each slot.
            if (_isFirstEmptyProgram)
            {
                parameters = string.Empty;
                parameters += (char)0x01;
                parameters += (char)0x00;
                parameters += (char)0x01;
                parameters += (char)0x00;
                Add(SerialPortCommandType.NewWriteCustomProgram, parameters);
            }

            #region write on description command
            parameters = string.Empty;
            parameters += (char)0x02;
            parameters += (char)0x00;
            parameters += (char)_customProgram.SortId;
            // The name length goes out as a single char ahead of the name. For example, the name
            // "-" gives 0x01 followed by "-".
            parameters += (char)_customProgram.Name.Length;
            parameters += _customProgram.Name;
            // Unlike the full program write, the Viaflo96 check uses the connected interface's
            // pipette id, and no mode byte is appended.
            if (InterfaceSerial.PipetteId == PipetteId.Viaflo96)
            {
                parameters += (char)0x00;
                parameters += (char)_customProgram.VolumeType.Id;
            }
            Add(SerialPortCommandType.NewWriteCustomProgram, parameters);
            #endregion 

            #region write end command
            // Only the final placeholder sends the end packet, which closes the sequence that the
            // first placeholder opened.
            if (_isLastEmptyProgram)
            {
                parameters = string.Empty;
                parameters += (char)0x03;
                Add(SerialPortCommandType.NewWriteCustomProgram, parameters);
            }
            #endregion

            // None of the packets above has a callback. This stub is queued after them, and its
            // callback completes the command.
            Add(new RS232CommandStub(OnWriteCustomProgramCompleted));
        }
    }

    #endregion
}
