/*
 * Reads the Y position from one serial GetActualYPosition reply and completes with an
 * AssistPlusPosition that holds the raw Y value and the error state.
 */
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.GetActualYPosition)]
    class RS232CommandGetActualYPositionGen3 : RS232Command
    {
        #region Private Fields

        private InterfaceRS232 _interface;
        private readonly Pipette _pipettor;

        #endregion Private Fields

        #region Constructor

        public RS232CommandGetActualYPositionGen3(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _interface = interfaceSerial;
            _pipettor = ((CommandGetActualYPosition)command).Pipettor;
        }

        #endregion Constructor

        #region Private Methods

        private void OnGetActualYPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var position = new AssistPlusPosition();

            // After the first two characters, the reply splits into at most three fields: y, error
            // code and error type, and at least two must exist. For example, "1500,0" after the
            // prefix gives YPos 1500, ErrorCode 0 and no error type.
            var position2 = e.Result.Substring(2).Split(new[] { ',', }, 3);

            int yPos;
            int.TryParse(position2[0], out yPos);
            // Stored as the raw count, with no scaling, unlike the X and Z values of the position
            // command.
            position.YPos = yPos;

            int errorCode;
            int.TryParse(position2[1], out errorCode);
            position.ErrorCode = errorCode;
            if (errorCode != 0)
            {
                int errorType;
                // Read only when the error code is nonzero.
                int.TryParse(position2[2], out errorType);
                position.AssistPlusErrorType = (AssistPlusErrorType)errorType;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(position));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetActualYPosition, string.Empty, OnGetActualYPositionCompleted, true, 0, 2);
        }

        #endregion Protected Methods
    }

}
