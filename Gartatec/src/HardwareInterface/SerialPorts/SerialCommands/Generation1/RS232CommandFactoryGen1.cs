/*
 * Generation 1 command factory that adds CommandGen1MappingAttribute to the mapping attribute
 * types collected by the base factory.
 */
namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    using System;
using System.Collections.Generic;

using global::HardwareInterface.Commands;

    /// <summary>Serial port command factory.</summary>
    [RS232CommandFactoryMapping(1)]
    internal class RS232CommandFactoryGen1 : RS232CommandFactory
    {
        protected override IList<Type> GetSerialPortCommandMappingAttributeTypes()
        {
            var types = base.GetSerialPortCommandMappingAttributeTypes();
            // Appending keeps every attribute type the base list returns.
            types.Add(typeof(CommandGen1MappingAttribute));
            return types;
        }
    }
}
