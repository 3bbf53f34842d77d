/*
 * Writes a new owner string to the device with one SetInfo exchange and completes with a null
 * result once the reply arrives, without inspecting it.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    [CommandMapping(Command.CommandType.WriteOwner)]
    class RS232CommandWriteOwner : RS232Command
    {
        #region Private Fields

        private readonly string _owner;

        #endregion Private Fields

        #region Constructor

        public RS232CommandWriteOwner(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            // Owner must not be null, because its Length is read when the command executes.
            _owner = ((CommandWriteOwner) command).Owner;
        }

        #endregion Constructor

        #region Private Methods

        private void OnWriteOwnerCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            var param = string.Empty;
            param += Convert.ToChar(0x02); // STX
            // The length is sent as one character whose code equals the owner length: owner "Lab
            // 3" gives STX, then the character with code 5, then "Lab 3".
            param += Convert.ToChar(_owner.Length);
            param += _owner;
            Add(SerialPortCommandType.SetInfo, param, OnWriteOwnerCompleted, true, 0, 2);
        }

        #endregion Protected Methods
    }
}
