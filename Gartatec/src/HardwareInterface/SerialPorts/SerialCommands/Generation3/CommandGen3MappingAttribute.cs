/*
 * Tags generation 3 serial command classes with the command type they handle, through the base
 * mapping attribute.
 */
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    class CommandGen3MappingAttribute : CommandMappingAttribute
    {
        public CommandGen3MappingAttribute(Command.CommandType type)
            : base(type)
        {
        }
    }
}
