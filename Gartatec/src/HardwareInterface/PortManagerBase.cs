using System;
using System.Collections.Generic;
using System.ComponentModel;
using BusinessObject.HelperClasses;
using HardwareInterface.HelperClasses;

namespace HardwareInterface
{
    /// <summary>
    /// This abstract base class provides a type of port manager, which manages available ports an its collection
    /// of <see cref="IPortInformation"/> objects. On addition of a port new pipettors are added for 
    /// unknown pipettor serial number. On removal of a port all pipettors with accociated serial number
    /// are also removed.
    /// </summary>
    public abstract class PortManagerBase : IDisposable
    {
        #region Properties and variables

        /// <summary>
        /// Ports calls this once, with no blacklist, when the collection is first read.
        /// </summary>
        public abstract void SynchronizePorts(List<string> blacklist = null); 

        private PortInformationCollection _ports;
        public PortInformationCollection Ports
        {
            get
            {
                // It's a lazy initializer, the port collection is created
                // in the moment where it is called for the very first time.
                if (_ports == null)
                {
                    // The field is set before synchronizing, so reading Ports during
                    // synchronization returns this collection instead of starting a new one.
                    _ports = new PortInformationCollection();
                    // kick off port  synchronization
                    SynchronizePorts();
                }
                return _ports;
            }
        }
        #endregion
        #region events

        /// <summary>
        /// Attaching or detaching reads Ports, so subscribing can itself trigger the first
        /// synchronization. Changes in that pass occur before this handler is attached.
        /// </summary>
        public event ListChangedEventHandler PortsChanged
        {
            add { Ports.ListChanged += value; }
            remove { Ports.ListChanged -= value; }
        }

        public event EventHandler<ListChangingEventArgs<IPortInformation>> PortsChanging
        {
            add { Ports.ListChanging += value; }
            remove { Ports.ListChanging -= value; }
        }
        #endregion
        #region IDisposable implementation
        public abstract void Dispose();
        #endregion
    }
}
