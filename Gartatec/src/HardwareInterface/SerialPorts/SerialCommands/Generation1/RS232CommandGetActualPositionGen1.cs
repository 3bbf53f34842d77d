/*
 * Reads the unit's current position by queuing a position request and turning the comma-separated
 * reply into a position object. That object holds scaled X and Z values, a height setting, an
 * error code and, when an error is reported, its error type. The TryParse results are not checked,
 * so unparseable fields become 0.
 */
using System;
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.GetActualPosition)]
    internal class RS232CommandGetActualPositionGen1 : RS232CommandGen1
    {
        public RS232CommandGetActualPositionGen1(InterfaceRS232 interfaceSerial,
                                                 Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private void OnGetActualPositionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            Viaflo96Position position = new Viaflo96Position();
            // Drops the first two characters and splits the rest into at most five fields, so any
            // extra commas stay inside the fifth field. At least four fields are needed, and a
            // fifth when the error code is not the no-error value.
            string[] stringArray = e.Result.Substring(2).Split(new[] { ',' }, 5);
            int x;
            int.TryParse(stringArray[0], out x);
            // For example, a raw 1000 gives 2.032, which rounds to 2.0.
            position.XPos = (decimal) Math.Round(x*0.002032, 1);
            int z;
            int.TryParse(stringArray[1], out z);
            // The raw value is inverted against 128355 and clamped to 0..128355. For example, a
            // raw 28355 gives 100000, which becomes 150.0 after scaling.
            z = 128355 - z;
            if (z < 0)
                z = 0;
            if (z > 128355)
                z = 128355;
            position.ZPos = (decimal) Math.Round(z*0.0015, 1);
            int heightPos;
            int.TryParse(stringArray[2], out heightPos);
            position.ZHeightPos = (ZHeightPos) (heightPos + 1);
            int errorCode;
            int.TryParse(stringArray[3], out errorCode);
            position.ErrorCode = errorCode;
            if (errorCode != (int) Viaflo96ErrorType.NoError)
            {
                int viaflo96ErrorType;
                int.TryParse(stringArray[4], out viaflo96ErrorType);

                position.Viaflo96ErrorType = (Viaflo96ErrorType) viaflo96ErrorType;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(position));
        }

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetActualPosition, string.Empty, OnGetActualPositionCompleted, true);
        }
    }
}
