/*
 * Sets the model code on a first-generation device by sending a SetModels request whose parameter
 * is a null character followed by the code cast to a char. The request's callback completes this
 * command with a null result.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.SetModel)]
    internal class RS232CommandSetModelGen1 : RS232CommandGen1
    {
        private readonly int _modelCode;

        #region Constructors

        public RS232CommandSetModelGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _modelCode = ((CommandSetModel)command).ModelCode;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adapts the communicator callback signature to the command's OnCompleted; the response
        /// content is ignored.
        /// </summary>
        private void OnCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }
        
        #endregion

        #region Methods

        protected override void ExecuteCommandInternal()
        {
            var parameter = string.Empty;
            parameter += '\0';
            parameter += (char) _modelCode;

            Add(SerialPortCommandType.SetModels, parameter, OnCompleted, false, 0, 3);
        }

        #endregion        
    }
}
