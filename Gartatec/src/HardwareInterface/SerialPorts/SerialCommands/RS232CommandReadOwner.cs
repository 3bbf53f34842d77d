/*
 * Reads the device owner by sending GetInfo and taking the 12 characters at offset 10 of the
 * reply, trimmed. This is the same field the Connect handler stores as Owner, and the resulting
 * string becomes the command result.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Read owner command
    /// </summary>
    [CommandMapping(Command.CommandType.ReadOwner)]
    class RS232CommandReadOwner : RS232Command
    {
        #region Constructor

        public RS232CommandReadOwner(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion Constructor

        #region Private Methods

        private void OnReadOwnerCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var owner = ParserMethods.ParseStringValue(e.Result, 10, 12).Trim();
            OnCompleted(new RS232CommandCompletedEventArgs(owner.Trim()));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            // The parameter is empty; the whole info reply comes back, and only the owner field is
            // used.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnReadOwnerCompleted, true, 0, 2);
        }

        #endregion Protected Methods
    }
}
