/*
 * Reads firmware versions in up to two requests. GetVersionInfo gives the control unit version,
 * stored at index 0. For a Viaflo96, a type-specific request then reads the base unit version into
 * index 2, and the command completes only after that reply; index 1 is not filled here.
 */
using System;
using HardwareInterface.Commands;
using BusinessObject;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.ReadVersion)]
    internal class RS232CommandReadVersionGen1 : RS232Command
    {
        private readonly Version[] _result;

        public RS232CommandReadVersionGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _result = new Version[3];
        }

        private void OnReadControlUnitVersionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Major version at offset 19 and minor at offset 20, one char each.
            _result[0] = new Version(ParserMethods.ParseIntValue(e.Result, 19, 1), ParserMethods.ParseIntValue(e.Result, 20, 1));
            
            if (InterfaceSerial.PipetteId == PipetteId.Viaflo96)
            {
                // Three-char content 0, 2, 1 for GetSetSpecificForType; its reply is parsed as the
                // base unit version.
                var cmdContent = string.Empty;
                cmdContent += ((char)0x00).ToString();
                cmdContent += ((char)0x02).ToString();
                cmdContent += ((char)0x01).ToString();

                Add(SerialPortCommandType.GetSetSpecificForType, cmdContent, OnReadBaseUnitVersionCompleted);
                return;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(_result));
        }

        private void OnReadBaseUnitVersionCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // In this reply the minor version comes before the major (offsets 13 and 14), the
            // reverse of the control unit reply.
            var minorVersion = ParserMethods.ParseIntValue(e.Result, 13, 1);
            var majorVersion = ParserMethods.ParseIntValue(e.Result, 14, 1);


            _result[2] = new Version(majorVersion, minorVersion);
            OnCompleted(new RS232CommandCompletedEventArgs(_result));
        }


        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetVersionInfo, string.Empty, OnReadControlUnitVersionCompleted);
        }
    }
}
