namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using global::HardwareInterface.Commands;

    /// <summary>The serial port command old mapping attribute.</summary>
    internal class CommandGen1MappingAttribute : CommandMappingAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="CommandGen1MappingAttribute"/> class.</summary>
        /// <param name="type">The type.</param>
        public CommandGen1MappingAttribute(Command.CommandType type)
            : base(type)
        {
        }
    }
}
