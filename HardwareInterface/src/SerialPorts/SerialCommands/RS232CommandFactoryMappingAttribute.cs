/*
 * Attribute holding a generation number. The value is set only through the constructor and cannot
 * change afterwards, since the setter is private.
 */
using System;

namespace HardwareInterface.SerialPorts.SerialCommands
{
    internal class RS232CommandFactoryMappingAttribute : Attribute
    {
        #region Inherited Properties

        private int _generation;
        public int Generation { get { return _generation; } private set { _generation = value; } }
        
        #endregion

        #region Constructors

        public RS232CommandFactoryMappingAttribute(int generation)
        {
            Generation = generation;
        }
        
        #endregion
    }
}
