using System;
using System.Collections.Generic;
using System.Linq;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    /// <summary>
    /// Finds the serial command class for a Command by the mapping attributes on the command classes.
    /// The default factory knows the classes marked with CommandMapping itself; a factory of a
    /// generation adds its own attribute type, and a class marked with a later attribute type in
    /// GetSerialPortCommandMappingAttributeTypes wins over one marked with an earlier.
    /// </summary>
    internal class RS232CommandFactory
    {
        private static readonly Dictionary<Type, Dictionary<Command.CommandType, Type>> MappingsByFactory = new Dictionary<Type, Dictionary<Command.CommandType, Type>>();

        public static RS232CommandFactory GetDefaultCommandFactory()
        {
            return new RS232CommandFactory();
        }

        /// <summary>
        /// The factory marked with RS232CommandFactoryMapping(generation), or the default factory.
        /// </summary>
        public static RS232CommandFactory GetCommandFactoryByGeneration(int generation)
        {
            var factoryType = CommandAssemblyTypes().FirstOrDefault(type => type.GetCustomAttributes(typeof(RS232CommandFactoryMappingAttribute), false)
                .Cast<RS232CommandFactoryMappingAttribute>().Any(attribute => attribute.Generation == generation));
            return factoryType != null ? (RS232CommandFactory)Activator.CreateInstance(factoryType, true) : GetDefaultCommandFactory();
        }

        protected virtual IList<Type> GetSerialPortCommandMappingAttributeTypes()
        {
            return new List<Type> { typeof(CommandMappingAttribute) };
        }

        public RS232Command GetCommand(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler)
        {
            Type commandClass;
            if (!Mappings.TryGetValue(command.Type, out commandClass))
                throw new UnknownCommandTypeException(command.Type);
            return (RS232Command)Activator.CreateInstance(commandClass, interfaceSerial, command, commandCompletedHandler);
        }

        private Dictionary<Command.CommandType, Type> Mappings
        {
            get
            {
                lock (MappingsByFactory)
                {
                    if (MappingsByFactory.TryGetValue(GetType(), out var known))
                        return known;
                    var mappings = new Dictionary<Command.CommandType, Type>();
                    // Attributes are matched by their exact type and not inherited, so a generation's
                    // class is not also taken for the base mapping of the class it derives from.
                    // IsSubclassOf, unlike IsAssignableFrom, does not load the class: under Mono a class
                    // with a WPF field (ServiceView) throws when loaded.
                    foreach (var attributeType in GetSerialPortCommandMappingAttributeTypes())
                        foreach (var type in CommandAssemblyTypes().Where(type => type.IsSubclassOf(typeof(RS232Command)) && !type.IsAbstract))
                            foreach (CommandMappingAttribute attribute in type.GetCustomAttributes(attributeType, false))
                                if (attribute.GetType() == attributeType)
                                    mappings[attribute.Type] = type;
                    return MappingsByFactory[GetType()] = mappings;
                }
            }
        }

        private static IEnumerable<Type> CommandAssemblyTypes()
        {
            // Under Mono, classes with fields of WPF types do not load; the command classes do.
            return GARTATEC.Globals.LoadableTypes();
        }
    }
}
