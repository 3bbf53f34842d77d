/*
 * Command factory for generation 2 devices: it adds CommandGen2MappingAttribute to the base
 * factory's list of mapping attribute types, so classes tagged with that attribute are also
 * recognised.
 */
using System;
using System.Collections.Generic;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
    [RS232CommandFactoryMapping( 2)]
    internal class RS232CommandFactoryGen2 : RS232CommandFactory
    {
        protected override IList<Type> GetSerialPortCommandMappingAttributeTypes()
        {
            var mappingAttributeTypes = base.GetSerialPortCommandMappingAttributeTypes();
            mappingAttributeTypes.Add(typeof(CommandGen2MappingAttribute));
            return mappingAttributeTypes;
        }
    }
}
