/*
 * Attribute that tags a serial command class with the command type it handles, passing the type to
 * its base mapping attribute.
 */
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts.SerialCommands.Generation3;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    class CommandGen2MappingAttribute : CommandMappingAttribute
    {
        public CommandGen2MappingAttribute(Command.CommandType type)
            : base(type)
        {
        }
    }
}
