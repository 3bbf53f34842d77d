/*
 * Queries the Y position and turns the reply into an AssistPlusPosition. After the first two
 * characters, the reply holds Y, error code and error type, separated by commas.
 */
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.CustomProgram.Step;
using BusinessObject.CustomProgram.Step.Provider;
using BusinessObject.CustomProgram.Step.Type;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.GetActualYPosition)]
    internal class RS232CommandGetActualYPositionGen2 : RS232Command
    {
        private InterfaceRS232 _interface;
        private Pipette _pipettor;

        public RS232CommandGetActualYPositionGen2(InterfaceRS232 interfaceSerial, Command command,
               CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _interface = interfaceSerial;
            _pipettor = ((CommandGetActualYPosition)command).Pipettor;
        }

        #region On..Completed Eventhandling

        private void OnGetActualYPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            AssistPlusPosition result = new AssistPlusPosition();

            // At most three parts are taken, so any extra commas stay in the error type field.
            string[] values = e.Result.Substring((2)).Split(new[] { ',' }, 3);

            int intValue;
            int.TryParse(values[0], out intValue);
            // Integer division by 100 drops the remainder, e.g. a raw 12345 gives 123.
            result.YPos = intValue / 100;

            int.TryParse(values[1], out intValue);
            result.ErrorCode = intValue;
            // The error type field is read only for a nonzero error code, and a field that cannot
            // be parsed counts as 0.
            if (intValue != 0)
            {
                int.TryParse(values[2], out intValue);
                result.AssistPlusErrorType = (AssistPlusErrorType)intValue;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(result));
        }
        #endregion

        #region Public methods

        protected override void ExecuteCommandInternal()
        {
            // No payload is sent; all parsing happens in the completion handler.
            Add(SerialPortCommandType.GetActualYPosition, string.Empty, OnGetActualYPositionCompleted);
        }

        #endregion
    }
}
