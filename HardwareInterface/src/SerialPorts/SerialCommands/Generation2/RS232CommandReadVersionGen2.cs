/*
 * Reads firmware versions from a generation-2 device with one GetInfo request. Single bytes at
 * offsets 32 and 33 form the firmware version, and bytes 34 and 35 form the firmware controller
 * version; for example, 3 and 12 give 3.12. The third array slot is left null.
 */
using System;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [CommandGen2Mapping(Command.CommandType.ReadVersion)]
    internal class RS232CommandReadVersionGen2 : RS232Command
    {
        #region Constructors

        public RS232CommandReadVersionGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs once per GetInfo reply, builds a three-element Version array and completes the
        /// command with it.
        /// </summary>
        private void OnConnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            var result = new Version[3];
            var firmwareFirst = ParserMethods.ParseIntValue(e.Result, 32, 1, 0);
            var firmwareSecond = ParserMethods.ParseIntValue(e.Result, 33, 1, 0);
            result[0] = new Version(firmwareFirst, firmwareSecond);
            var firmwareControllerFirst = ParserMethods.ParseIntValue(e.Result, 34, 1, 0);
            var firmwareControllerSecond = ParserMethods.ParseIntValue(e.Result, 35, 1, 0);
            result[1] = new Version(firmwareControllerFirst, firmwareControllerSecond);
            OnCompleted(new RS232CommandCompletedEventArgs(result));
        }

        #endregion

        #region Overrides

        protected override void ExecuteCommandInternal()
        {
            Add(SerialPortCommandType.GetInfo, string.Empty, OnConnectCompleted);
        }
        
        #endregion
    }
}
