/*
 * Queries a Generation 1 pipette for its current position and turns the comma-separated reply into
 * a Viaflo96Position, converting raw counts to rounded decimal values before raising completion
 * with that object.
 */
using HardwareInterface.Commands;
using System;


namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.GetActualPosition)]
    internal class RS232CommandGetActualPositionGen1 : RS232CommandGen1
    {
        #region
        public RS232CommandGetActualPositionGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : base(interfaceSerial, command, commandCompletedHandler)
        {
        }
        #endregion

        #region
        void OnGetActualPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var position = new BusinessObject.Viaflo96Position();

            // Drops the first two characters of the reply and splits the rest into at most five
            // fields; a field that fails to parse yields 0.
            var message = e.Result.Substring(2).Split(new [] {','}, 5);

            int temp;
            Int32.TryParse(message[0], out temp);
            // Example: 10000 counts × 0.002032 = 20.32, rounded to 20.3.
            position.XPos = (decimal)Math.Round(temp * 0.002032, 1);

            Int32.TryParse(message[1], out temp);
            // Z counts run inverted from 128355 and are clamped to 0..128355, so raw 28355 gives
            // 100000 × 0.0015 = 150.0.
            temp = 128355 - temp;
            if (temp < 0) temp = 0;
            if (temp > 128355) temp = 128355;
            position.ZPos = (decimal)Math.Round(temp * 0.0015, 1);

            int currentzHeightPos;
            Int32.TryParse(message[2], out currentzHeightPos);
            // The reply value is shifted up by one before the cast to the enum.
            position.ZHeightPos = (BusinessObject.ZHeightPos)(currentzHeightPos + 1);

            int ec;
            Int32.TryParse(message[3], out ec);
            position.ErrorCode = ec;

            // The error type is read only when the error code is nonzero.
            if(ec != 0)
            {
                int errorType;
                Int32.TryParse(message[4], out errorType);
                position.Viaflo96ErrorType = (BusinessObject.Viaflo96ErrorType)errorType;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(position));
        }

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetActualPosition, string.Empty, OnGetActualPositionCompleted);
        }
        #endregion
    }
}
