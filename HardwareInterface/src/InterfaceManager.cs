/*
 * Keeps one hardware interface for each in-use port reported by the registered port managers, and
 * passes each interface's connect and disconnect notifications on as manager-level events.
 * AddPortManager hooks a manager's list-change events, and those events drive AddInterface and
 * RemoveInterface as ports are inserted, removed or switched in and out of use. AddInterface
 * builds an interface by reflection from the InterfaceTypes map and stores it in InterfaceCache.
 * RemoveInterface disposes it, after a queued disconnect if it is connected. ConnectPipettors then
 * queues a connect command on each cached interface that is ready and enabled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BusinessObject.HelperClasses;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using HardwareInterface.SerialPorts;

namespace HardwareInterface
{
    public class InterfaceManager : IDisposable
    {
        #region Events
        public event EventHandler<ConnectedEventArgs> PipettorConnected;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot leave it null.
        /// </summary>
        protected virtual void OnPipettorConnected(ConnectedEventArgs e)
        {
            EventHandler<ConnectedEventArgs> handler = PipettorConnected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DisconnectedEventArgs> PipettorDisconnected;

        protected virtual void OnPipettorDisconnected(DisconnectedEventArgs e)
        {
            EventHandler<DisconnectedEventArgs> handler = PipettorDisconnected;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maps a port-information type to the interface type built for it. The interface type
        /// needs a public constructor that takes exactly that port type.
        /// </summary>
        private Dictionary<Type, Type> _interfaceTypes;

        public Dictionary<Type, Type> InterfaceTypes
        {
            get
            {
                if (_interfaceTypes == null)
                {
                    _interfaceTypes = new Dictionary<Type, Type> ();
                }
                return _interfaceTypes;
            }
        }

        /// <summary>
        /// Holds one interface per port, keyed by the port object, so the port's Equals and hash
        /// code decide whether a port already has an interface.
        /// </summary>
        private Dictionary<IPortInformation, IInterface> _interfacesCache;

        public Dictionary<IPortInformation, IInterface> InterfaceCache
        {
            get
            {
                if (_interfacesCache == null)
                {
                    _interfacesCache = new Dictionary<IPortInformation, IInterface>();
                }
                return _interfacesCache;
            }
        }

        private List<PortManagerBase> _portManager;

        private List<PortManagerBase> PortManager
        {
            get
            {
                if (_portManager == null)
                {
                    _portManager = new List<PortManagerBase>();
                }
                return _portManager;
            }
        }

        #endregion

        #region constructor

        public InterfaceManager()
        {
            InterfaceTypes.Add(typeof(PortInformationRS232), typeof(InterfaceRS232));
        }

        #endregion

        #region Methods

        public void AddPortManager(PortManagerBase portManager)
        {
            // The manager is recorded in PortManager, so repeated calls return early and Dispose
            // reaches this manager.
            if (PortManager.Contains(portManager)) return;
            PortManager.Add(portManager);

            // The handlers are subscribed before the loop walks the existing ports. Later ports
            // arrive through the events, and AddInterface skips ports that are already cached, so
            // any overlap does no harm.
            portManager.PortsChanging += OnPortsChanging;
            portManager.PortsChanged += OnPortsChanged;
            foreach (var port in portManager.Ports)
            {
                AddInterface(port);
            }
        }

        public void RemovePortManager(PortManagerBase portManager)
        {
            if (!PortManager.Contains(portManager)) return;
            PortManager.Remove(portManager);

            // Unsubscribing before the teardown stops change events from this manager from
            // recreating interfaces for its ports.
            portManager.PortsChanging -= OnPortsChanging;
            portManager.PortsChanged -= OnPortsChanged;
            foreach (var port in portManager.Ports)
            {
                RemoveInterface(port);
            }
        }

        private void OnPortsChanging(object sender, ListChangingEventArgs<IPortInformation> e)
        {
            if (e.ListChangingType == ListChangingType.BeforeInsert)
            {
                AddInterface(e.Item);
            }
            if (e.ListChangingType == ListChangingType.BeforeRemove)
            {
                RemoveInterface(e.Item);
            }
        }

        private void OnPortsChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only item changes are handled here, so a port that toggles InUse gets its interface
            // created or torn down. The port is read from the sender at NewIndex, so a sender that
            // is not a list of port information is ignored.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
            {
                var list = sender as IList<IPortInformation>;
                if (list == null) return;
                var port = list[e.NewIndex];
                if (port.InUse)
                {
                    AddInterface(port);
                }
                else
                {
                    RemoveInterface(port);
                }
            }
        }

        private void AddInterface(IPortInformation port)
        {
            // A port that is not in use gets no interface, and a cached port keeps the one it has.
            // If no interface can be built, the port stays uncached, so a later change event tries
            // again.
            if (!InterfaceCache.ContainsKey(port) && port.InUse)
            {
                var newInterface = GetPipettorInterfaceBy(port);
                if (newInterface != null)
                {
                    InterfaceCache.Add(port, newInterface);
                }
            }
        }

        private void RemoveInterface(IPortInformation port)
        {
            if (InterfaceCache.ContainsKey(port))
            {
                // The interface leaves the cache and loses this manager's handlers before it is
                // shut down, so its own Disconnected event is no longer forwarded. This method
                // raises PipettorDisconnected itself in both branches below.
                var @interface = InterfaceCache[port];
                InterfaceCache.Remove(port);
                @interface.Connected -= OnPipettorInterfaceConnected;
                @interface.Disconnected -= OnPipettorInterfaceDisconnected;
                // A connected interface is not disposed at once. A Disconnect command is queued on
                // it, and that command's completion handler disposes the interface and raises the
                // event.
                if (@interface.IsConnected)
                {
                    Command command; 
                    Command disconnectCommand = new Command(Command.CommandType.Disconnect, delegate(Command cmd)
                                                           {
                                                               @interface.Dispose();
                                                               OnPipettorDisconnected(new DisconnectedEventArgs(@interface));
                                                           });
                    command = disconnectCommand;

                    @interface.Add(command);
                }
                else
                {
                    @interface.Dispose();
                    OnPipettorDisconnected(new DisconnectedEventArgs(@interface));
                }
            }
        }

        public void ConnectPipettors()
        {
            var interfaces = new List<IInterface>(InterfaceCache.Values);

            foreach (var @interface in interfaces)
            {
                // Only interfaces that are enabled and in the spooler's Ready state get a Connect
                // command. The command has no completion handler, so the outcome comes back
                // through the interfaces' Connected events.
                if (@interface.State != TorteNor.Spooler.State.Ready || !@interface.Enabled)
                    continue;

                var command = new Command(Command.CommandType.Connect, null);

                @interface.Add(command);
            }
        }

        private IInterface GetPipettorInterfaceBy(IPortInformation port)
        {
            // The lookup uses the exact runtime type, so a subtype of a registered port type finds
            // no mapping. Null is returned when there is no mapping or no matching public
            // constructor.
            if (InterfaceTypes.ContainsKey(port.GetType()))
            {
                var constructor = InterfaceTypes[port.GetType()].GetConstructor(new[] {port.GetType()});
                if (constructor == null) return null;
                var pipettorInterface = (IInterface)constructor.Invoke(new object[] { port });
                pipettorInterface.Connected += OnPipettorInterfaceConnected;
                pipettorInterface.Disconnected += OnPipettorInterfaceDisconnected;

                return pipettorInterface;
            }
            return null;
        }

        private void OnPipettorInterfaceDisconnected(object sender, DisconnectedEventArgs args)
        {
            OnPipettorDisconnected(args);
        }

        private void OnPipettorInterfaceConnected(object sender, ConnectedEventArgs args)
        {
            OnPipettorConnected(args);
        }

        #region IDisposable

        public void Dispose()
        {
            // Cached interfaces are disposed before the port managers, directly rather than
            // through queued disconnect commands.
            foreach (var entry in InterfaceCache)
            {
                entry.Value.Dispose();
            }
            foreach (var portManager in PortManager)
            {
                portManager.Dispose();
            }
        }

        #endregion
        #endregion
    }
}
