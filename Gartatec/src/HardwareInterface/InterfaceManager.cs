/*
 * Keeps one interface object for each in-use port, built by reflection from registered pairs of
 * port type and interface type. It forwards their Connected and Disconnected events as
 * PipettorConnected and PipettorDisconnected. AddPortManager wraps a manager's current ports at
 * once, then follows its port collection events to add or remove interfaces as ports appear,
 * vanish or toggle InUse. Removing a connected interface queues a Disconnect command whose
 * completion handler disposes it. ConnectPipettors queues Connect on idle, enabled interfaces, and
 * Dispose disposes every cached interface and then every port manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using BusinessObject;
using BusinessObject.HelperClasses;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using HardwareInterface.SerialPorts;

namespace HardwareInterface
{
    /// <summary>
    /// This class provides the main hardware interface for all kinds of hardware. It automatically detects
    /// pipettors, touch pads and so on.
    /// </summary>
    public class InterfaceManager : IDisposable
    {
        #region Variables and Properties
        public event EventHandler<ConnectedEventArgs> PipettorConnected;
        public event EventHandler<DisconnectedEventArgs> PipettorDisconnected;
        /// <summary>
        /// The key is matched against the exact runtime type of a port, so a subclass of a
        /// registered port type finds no entry.
        /// </summary>
        private Dictionary<Type, Type> _interfaceTypes;
        /// <summary>
        /// Holds at most one interface per port object; AddInterface skips ports already present.
        /// </summary>
        private Dictionary<IPortInformation, IInterface> _interfacesCache;
        private List<PortManagerBase> _portManager;

        /// <summary>
        /// Created lazily and public, so callers can register more pairs. Each interface type needs
        /// a public constructor whose only parameter is exactly the port type.
        /// </summary>
        public Dictionary<Type, Type> InterfaceTypes
        {
            get
            {
                if (_interfaceTypes == null)
                    _interfaceTypes = new Dictionary<Type, Type>();
                return _interfaceTypes;
            }
        }
        public Dictionary<IPortInformation, IInterface> InterfaceCache
        {
            get
            {
                if (_interfacesCache == null)
                    _interfacesCache = new Dictionary<IPortInformation, IInterface>();
                return _interfacesCache;
            }
        }
        private List<PortManagerBase> PortManager
        {
            get
            {
                if (_portManager == null)
                    _portManager = new List<PortManagerBase>();
                return _portManager;
            }
        }
        #endregion

        #region Constructor
        public InterfaceManager()
        {
            // With only this default pair, only RS232 ports get interfaces; the single-parameter
            // InterfaceRS232 constructor is the one reflection finds.
            InterfaceTypes.Add(typeof(PortInformationRS232), typeof(InterfaceRS232));
        }
        #endregion

        #region Add and remove Port Manager
        public void AddPortManager(PortManagerBase portManager)
        {
            // A repeated registration is ignored so the handlers are not attached twice.
            if (PortManager.Contains(portManager))
                return;
            PortManager.Add(portManager);
            // Attaching a handler touches Ports. On first use, that creates the collection and
            // synchronizes it before the handler is attached, so the loop below is what wraps
            // those ports. AddInterface skips any port already cached.
            portManager.PortsChanging += OnPortsChanging;
            portManager.PortsChanged += OnPortsChanged;
            // initialize interfaces
            foreach (var port in portManager.Ports)
                AddInterface(port);
        }

        public void RemovePortManager(PortManagerBase portManager)
        {
            if (!PortManager.Contains(portManager))
                return;
            // Unsubscribes first, so changes made while its interfaces are removed no longer reach
            // this manager.
            PortManager.Remove(portManager);
            portManager.PortsChanging -= OnPortsChanging;
            portManager.PortsChanged -= OnPortsChanged;
            // remove interfaces
            foreach (var port in portManager.Ports)
                RemoveInterface(port);
        }
        #endregion
        #region private method
        private void OnPortsChanging(object sender, ListChangingEventArgs<IPortInformation> e)
        {
            // Additions and deletions are handled from the event's item; other change kinds are
            // ignored.
            if (e.ListChangingType == ListChangingType.ItemAdding)
                AddInterface(e.Item);
            if (e.ListChangingType == ListChangingType.ItemDeleting)
                RemoveInterface(e.Item);
        }

        private void OnPortsChanged(object sender, ListChangedEventArgs e)
        {
            // An ItemChanged event is read as a possible InUse toggle. The sender must be a port
            // list so the index can be resolved; otherwise the event is dropped.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                IList<IPortInformation> ports = sender as IList<IPortInformation>;
                if (ports == null)
                    return;

                IPortInformation port = ports[e.NewIndex];
                if (port.InUse)
                    AddInterface(port);
                else
                    RemoveInterface(port);
            }
        }

        private void AddInterface(IPortInformation port)
        {
            // Nothing is cached for a duplicate, for a port not in use, or when no interface type
            // or matching constructor exists for the port type.
            if (InterfaceCache.ContainsKey(port) || !port.InUse)
                return;
            IInterface pipettorInterface = GetPipettorInterfaceBy(port);
            if (pipettorInterface == null)
                return;
            InterfaceCache.Add(port, pipettorInterface);
        }


        private void RemoveInterface(IPortInformation port)
        {
            if (!InterfaceCache.ContainsKey(port))
                return;
            IInterface pipettorInterface = InterfaceCache[port];
            InterfaceCache.Remove(port);
            // unregister event handler
            pipettorInterface.Connected -= OnPipettorInterfaceConnected;
            pipettorInterface.Disconnected -= OnPipettorInterfaceDisconnected;
            // cleanup resources
            if (pipettorInterface.IsConnected)
            {
                // create disconnection command
                Command command = new Command(Command.CommandType.Disconnect, null);
                // Runs after the queued Disconnect completes; by then the base has cleared
                // IsConnected. Returning right away keeps the interface alive until the command
                // has run.
                command.CommandCompletedHandler = delegate
                                                      {
                                                          pipettorInterface.Dispose();
                                                          OnPipettorDisconnected(
                                                              new DisconnectedEventArgs(pipettorInterface));
                                                      };
                // execute command
                pipettorInterface.Add(command);
                return;
            }
            else
            {
                // An interface that is not connected is disposed at once, and PipettorDisconnected
                // is still raised even if it never connected.
                pipettorInterface.Dispose();
                OnPipettorDisconnected(new DisconnectedEventArgs(pipettorInterface));
            }
        }

        public void ConnectPipettors()
        {
            Command connectCmd;
            // Enumerates a copy, so the cache can change during the loop without breaking
            // enumeration.
            foreach (IInterface pipettorInterface in new List<IInterface>(InterfaceCache.Values))
            {
                // try to connect pipettor
                if (pipettorInterface.State == TorteNor.Spooler.State.Idle && pipettorInterface.Enabled)
                {
                    // Only idle and enabled interfaces get a Connect. Repeated calls
                    // therefore skip interfaces that are still busy.
                    connectCmd = new Command(Command.CommandType.Connect, null);
                    // The command is only queued; success shows up later through
                    // PipettorConnected.
                    pipettorInterface.Add(connectCmd);
                }
            }
        }
        private IInterface GetPipettorInterfaceBy(IPortInformation port)
        {
            if (InterfaceTypes.ContainsKey(port.GetType()))
            {
                // The constructor is found by the exact port type. For example,
                // PortInformationRS232 maps to InterfaceRS232(PortInformationRS232), and the
                // two-argument overload is never used. Handlers are attached before the interface
                // is cached.
                ConstructorInfo constructorInfo = InterfaceTypes[port.GetType()].GetConstructor(new Type[] { port.GetType() });
                if (constructorInfo == null) return null;
                IInterface pipettorInterface = (IInterface)constructorInfo.Invoke(new object[] { port });
                pipettorInterface.Connected += OnPipettorInterfaceConnected;
                pipettorInterface.Disconnected += OnPipettorInterfaceDisconnected;
                return pipettorInterface;
            }
            return null;
        }


        private void OnPipettorInterfaceConnected(object sender, ConnectedEventArgs args)
        {
            OnPipettorConnected(args);
        }

        private void OnPipettorInterfaceDisconnected(object sender, DisconnectedEventArgs args)
        {
            OnPipettorDisconnected(args);
        }

        protected virtual void OnPipettorConnected(ConnectedEventArgs e)
        {
            if (PipettorConnected != null) PipettorConnected(this, e);
        }

        protected virtual void OnPipettorDisconnected(DisconnectedEventArgs e)
        {
            if (PipettorDisconnected != null) PipettorDisconnected(this, e);
        }
        #endregion
        #region IDisposable implementation
        /// <summary>
        /// Interfaces are disposed directly, with no Disconnect command queued and no
        /// PipettorDisconnected raised; the port managers are disposed after them.
        /// </summary>
        public void Dispose()
        {
            // cleanup resources
            foreach (KeyValuePair<IPortInformation, IInterface> pair in InterfaceCache)
                pair.Value.Dispose();

            foreach (PortManagerBase portManager in PortManager)
                portManager.Dispose();
        }
        #endregion
    }
}
