/*
 * Handles the Connect command for generation 3 devices by sending GetInfo and parsing the
 * fixed-layout reply into properties of the serial interface. These include firmware id, pipettor,
 * protocol and bootloader versions, serial number, owner, volume, channels, model, pipette kind,
 * RequiredGartatecVersion and the ASSIST connection details. Later commands, such as the position
 * query, read IsConnectionOverASSIST and AssistVersion from the interface, so they depend on this
 * having run. The command completes with a null result; all the data travels through the
 * interface.
 */
using System;
using BusinessObject;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.Connect)]
    class RS232CommandGetInfo : RS232CommandConnect
    {
        public RS232CommandGetInfo(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        #region Private Methods

        /// <summary>
        /// Every field is read at a fixed character offset of e.Result, so the reply must reach the
        /// highest offset used, 115.
        /// </summary>
        protected override void OnConnectCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
        {
            // Read firmware ID
            var firmwareId = ParserMethods.ParseIntValue(e.Result, 79, 2, 1);
            InterfaceSerial.FirmwareId = firmwareId;

            // Read Pipetter version
            var versionMajor = ParserMethods.ParseIntValue(e.Result, 32, 1);
            var versionMinor = ParserMethods.ParseIntValue(e.Result, 33, 1);
            var versionRevision = ParserMethods.ParseIntValue(e.Result, 45, 1);
            InterfaceSerial.PipettorVersion = new Version(versionMajor, versionMinor, versionRevision);
            InterfaceSerial.ProtocolVersion = new Version(ParserMethods.ParseIntValue(e.Result, 46, 1), ParserMethods.ParseIntValue(e.Result, 47, 1), ParserMethods.ParseIntValue(e.Result, 48, 1));

            var bootloaderMajor = ParserMethods.ParseIntValue(e.Result, 34, 1);
            var bootloaderMinor = ParserMethods.ParseIntValue(e.Result, 35, 1);
            InterfaceSerial.PipettorBootloaderVersion = new Version(bootloaderMajor, bootloaderMinor);
            InterfaceSerial.SerialNumber = ParserMethods.ParseStringValue(e.Result, 22, 10);

            // Get owner
            InterfaceSerial.Owner = ParserMethods.ParseStringValue(e.Result, 10, 12).Trim();
            // Get volume
            InterfaceSerial.Volume = ParserMethods.ParseDecimalValue(e.Result, 36, 5);
            // Get number of channels
            InterfaceSerial.Channels = ParserMethods.ParseIntValue(e.Result, 42, 1);
            // Unique identifier
            InterfaceSerial.UniqueIdentifier = (DeviceUniqueIdentifier)ParserMethods.ParseIntValue(e.Result, 43, 2);
            // Get tip type
            InterfaceSerial.TipType = ParserMethods.ParseIntValue(e.Result, 113, 1);
            // Get model number
            InterfaceSerial.ModelNumber = (PipetteModels)ParserMethods.ParseIntValue(e.Result, 115, 1);

            // Models M1000 and M1001 replace the volume parsed from the reply with 300 and 1250;
            // other models keep the parsed value. This must come after ModelNumber and Volume are
            // parsed.
            switch (InterfaceSerial.ModelNumber)
            {
                case PipetteModels.M1000:
                    InterfaceSerial.Volume = 300;
                    break;
                case PipetteModels.M1001:
                    InterfaceSerial.Volume = 1250;
                    break;
            }



            // Type of Pipetter
            if (ParserMethods.ParseIntValue(e.Result, 41, 1) == 1)
            {
                // Pipette kind 1 at offset 41 means a single-channel pipette, and Channels is
                // forced to 1 whatever was parsed at offset 42.
                InterfaceSerial.MultiChannel = false;
                InterfaceSerial.Voyager = false;
                InterfaceSerial.Channels = 1;
            }
            else if (ParserMethods.ParseIntValue(e.Result, 41, 1) == 2)
            {
                // Kind 2 with firmware id 1 and a nonzero channel count is treated as Voyager;
                // otherwise it is multichannel with at least 1 channel. For example, firmware id 1
                // with 8 channels gives Voyager, and firmware id 2 with 0 channels gives
                // multichannel with Channels set to 1.
                if (((firmwareId == 1 && InterfaceSerial.Channels != 0)))
                {
                    InterfaceSerial.MultiChannel = false;
                    InterfaceSerial.Voyager = true;
                }
                else
                {
                    InterfaceSerial.MultiChannel = true;
                    InterfaceSerial.Voyager = false;
                    if (InterfaceSerial.Channels == 0)
                    {
                        InterfaceSerial.Channels = 1;
                    }
                }
            }
            else if (ParserMethods.ParseIntValue(e.Result, 41, 1) == 3)
            {
                // Kind 3 is always Voyager. Any kind other than 1, 2 or 3 leaves MultiChannel and
                // Voyager as they were before this reply.
                InterfaceSerial.MultiChannel = false;
                InterfaceSerial.Voyager = true;
            }

            // read Required Gartatec version
            InterfaceSerial.RequiredGartatecVersion = new Version(ParserMethods.ParseIntValue(e.Result, 105, 1, 1), ParserMethods.ParseIntValue(e.Result, 106, 1));

            // read if connection over ASSIST
            InterfaceSerial.IsConnectionOverASSIST = ParserMethods.ParseIntValue(e.Result, 112, 1);

            // read ASSIST version
            if (InterfaceSerial.IsConnectionOverASSIST == 1)
            {
                // The version byte is used only on ASSIST connections; direct connections store 0,
                // so no value from an earlier ASSIST connection is kept.
                InterfaceSerial.AssistVersion = ParserMethods.ParseIntValue(e.Result, 114, 1);
            }
            else
            {
                InterfaceSerial.AssistVersion = 0;
            }

            OnCompleted(new RS232CommandCompletedEventArgs(null));
        }

        #endregion Private Methods

        #region Protected Methods

        protected override void ExecuteCommandInternal()
        {
            // Unlike the other queued requests here, this one passes 1000 and 0 as the last two
            // arguments.
            Add(SerialPortCommandType.GetInfo, string.Empty, OnConnectCompleted, true, 1000, 0);
        }

        #endregion
    }

}
