/*
 * Firmware upgrade command whose CommandType is chosen by the caller. It carries the file name and
 * a V96BaseUnit flag that defaults to false when omitted.
 */
using System;

namespace HardwareInterface.Commands
{
    public class CommandFirmwareUpgrade : Command
    {
        public String Filename { get; private set; }
        public Boolean V96BaseUnit { get; private set; }

        public CommandFirmwareUpgrade(CommandType type, String filename, CommandCompletedHandler commandCompletedHandler = null, Boolean v96BaseUnit = false)
            : base(type, commandCompletedHandler)
        {
            Filename = filename;
            V96BaseUnit = v96BaseUnit;
        }
    }
}
