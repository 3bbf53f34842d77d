/*
 * Class attribute that tags a class with one or more CommandType values. Subclasses inherit the
 * tags, and Type is fixed at construction.
 */
using System;

namespace HardwareInterface.Commands
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal class CommandMappingAttribute : Attribute
    {
        public Command.CommandType Type { get; private set; }

        public CommandMappingAttribute(Command.CommandType type)
        {
            Type = type;
        }
    }
}
