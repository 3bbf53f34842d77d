/*
 * Command factory selected by mapping value 3; it adds CommandGen3MappingAttribute to the base
 * list of attribute types, so classes tagged with it are also found.
 */
using System;
using System.Collections.Generic;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [RS232CommandFactoryMapping(3)]
    class RS232CommandFactoryGen3 : RS232CommandFactory
    {
        protected override IList<Type> GetSerialPortCommandMappingAttributeTypes()
        {
            var types = base.GetSerialPortCommandMappingAttributeTypes();
            types.Add(typeof(CommandGen3MappingAttribute));
            return types;
        }
    }
}
