/*
 * Writes the pipettor's owner name with a single SetInfo serial request. The parameter is a
 * selector character, a length character and then the name, and the command completes with a null
 * result once the reply arrives.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Command for writing owner of pipettor.
    /// </summary>
    [CommandMapping(Command.CommandType.WriteOwner)]
    internal class RS232CommandWriteOwner : RS232Command
    {
        /// <summary>
        /// Owner text taken from the CommandWriteOwner. It must not be null, because its Length is
        /// read when the request is built.
        /// </summary>
        private readonly string _owner;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="interfaceSerial"></param>
        /// <param name="command"></param>
        /// <param name="commandCompletedHandler"></param>
        public RS232CommandWriteOwner(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
          : base(interfaceSerial, command, commandCompletedHandler)
        {
            _owner = ((CommandWriteOwner)command).Owner;
        }

        /// <summary>
        /// OnCommandCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWriteOwnerCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // The reply content is not inspected; any reply counts as success.
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            // The length is stored in one character, so a 3-character owner gives a length
            // character with value 3, followed by the name itself.
            var parameter = "\u0002" + (char)_owner.Length;
            parameter += _owner;
            Add(SerialPortCommandType.SetInfo, parameter, OnWriteOwnerCompleted);
        }
    }
}
