/*
 * Attribute tagging a serial command class as the generation-2 implementation of a command type.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    internal class CommandGen2MappingAttribute : CommandMappingAttribute
    {
        public CommandGen2MappingAttribute(Command.CommandType type)
            : base(type)
        {
        }
    }
}
