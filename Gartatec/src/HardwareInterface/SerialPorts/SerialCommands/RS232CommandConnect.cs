using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Identifies the pipette on the port with GetInfo: firmware id, serial number, owner, volume,
    /// channels and the required program version. It is the connect of generations 1 and 2 and the
    /// first connect of every pipette; the firmware id it reads selects the command factory of the
    /// pipette's generation, whose connect (generation 3: RS232CommandGetInfo) reads more.
    /// </summary>
    [CommandMapping(Command.CommandType.Connect)]
    internal class RS232CommandConnect : RS232Command
    {
        public RS232CommandConnect(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        /// <summary>
        /// The fields sit at the offsets RS232CommandGetInfo reads them from.
        /// </summary>
        protected virtual void OnConnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            InterfaceSerial.FirmwareId = ParserMethods.ParseIntValue(e.Result, 79, 2, 1);
            InterfaceSerial.SerialNumber = ParserMethods.ParseStringValue(e.Result, 22, 10);
            InterfaceSerial.Owner = ParserMethods.ParseStringValue(e.Result, 10, 12).Trim();
            InterfaceSerial.Volume = ParserMethods.ParseDecimalValue(e.Result, 36, 5);
            InterfaceSerial.Channels = ParserMethods.ParseIntValue(e.Result, 42, 1);

            // 1 single channel, 2 multichannel (a Voyager with firmware id 1 and channels), 3 Voyager.
            var pipetteType = ParserMethods.ParseIntValue(e.Result, 41, 1);
            InterfaceSerial.Voyager = pipetteType == 3 || (pipetteType == 2 && InterfaceSerial.FirmwareId == 1 && InterfaceSerial.Channels != 0);
            InterfaceSerial.MultiChannel = pipetteType == 2 && !InterfaceSerial.Voyager;
            if (pipetteType == 1 || (InterfaceSerial.MultiChannel && InterfaceSerial.Channels == 0))
                InterfaceSerial.Channels = 1;

            InterfaceSerial.RequiredGartatecVersion = new Version(ParserMethods.ParseIntValue(e.Result, 105, 1, 1), ParserMethods.ParseIntValue(e.Result, 106, 1));

            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        protected override void ExecuteCommandInternal()
        {
            // One send with a short timeout, so a port without a pipette is given up quickly.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnConnectCompleted, true, 1000, 0);
        }
    }
}
