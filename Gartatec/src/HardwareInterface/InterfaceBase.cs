/*
 * Abstract base for a hardware interface that queues Command objects through the spooler base
 * class and tracks connection state. Subclasses supply the transport in ProcessCommand.
 * ProcessItem wraps that call, rejects commands while the interface is disabled, and turns any
 * exception into a HardwareInterfaceException on the command before reporting completion.
 * Completion runs through OnProcessItemCompleted, which sets IsConnected from Connect and
 * Disconnect results and then raises the command's own handler and the CommandCompleted event.
 * Each real change of IsConnected raises Connected or Disconnected, and disabling the interface or
 * changing its serial number drops the connection flag.
 */
using System;
using TorteNor.Spooler;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using HardwareInterface.Exceptions;
using Spooler = TorteNor.Spooler.Spooler<HardwareInterface.Commands.Command>;

namespace HardwareInterface
{
    /// <summary>
    /// The generic port type lets subclasses use their concrete port information, while
    /// IInterface.Port exposes the same object as IPortInformation.
    /// </summary>
    public abstract class InterfaceBase<TPortInformation> : Spooler, IInterface, IDisposable
        where TPortInformation : IPortInformation
    {
        /// <summary>
        /// Starts true, so a new interface accepts commands without being enabled first.
        /// </summary>
        private bool _enabled = true;
        private bool _isConnected;
        private string _serialNumber;

        protected InterfaceBase(TPortInformation port)
        {
            // Going through the setter turns the null field into an empty string, so
            // Equals(IInterface) can call SerialNumber.Equals. IsConnected is already false, so no
            // event fires here.
            SerialNumber = string.Empty;
            Port = port;
            ModelNumber = PipetteModels.MODEL_NOT_RECOGNIZED;
        }

        public TPortInformation Port { get; private set; }
        IPortInformation IInterface.Port
        {
            get { return Port; }
        }
       public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Re-setting the same value does nothing. Disabling clears IsConnected, which
                // raises Disconnected if the interface was connected. Enabling again does not
                // reconnect.
                if (_enabled == value)
                    return;
                _enabled = value;
                if (!_enabled)
                    IsConnected = false;
            }
        }
        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                // Events fire only on a real transition, so two failed Connect results in a row
                // raise Disconnected at most once.
                if (_isConnected == value)
                    return;
                this._isConnected = value;
                if (this._isConnected)
                    OnConnected(new ConnectedEventArgs(this));
                else
                    OnDisconnected(new DisconnectedEventArgs(this));
            }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
            internal set
            {
                if (_serialNumber == value)
                    return;
                // A different serial number means a different device may be on this port, so the
                // connection flag is cleared (raising Disconnected if set) before the new value is
                // stored.
                IsConnected = false;
                _serialNumber = value;
            }
        }
        public string Owner { get; internal set; }
        public decimal Volume { get; internal set; }
        public bool MultiChannel { get; internal set; }
        public bool Voyager { get; internal set; }
        public int Channels { get; internal set; }
        public int FirmwareId { get; internal set; }
        public int TipType { get; set; }
        public System.Version RequiredGartatecVersion { get; internal set; }
        public System.Version PipettorVersion { get; internal set; }
        public System.Version PipettorBootloaderVersion { get; internal set; }
        public System.Version ProtocolVersion { get; set; }
        public BusinessObject.PipetteModels ModelNumber { get; internal set; }
        public BusinessObject.DeviceUniqueIdentifier UniqueIdentifier { get; set; }
        public abstract string PortType { get; }
        public abstract bool IsPortWireless { get; }
        public abstract int IsConnectionOverASSIST { get; set; }
        public abstract int AssistVersion { get; set; }

        public bool Equals(IInterface otherInterface)
        {
            // Identity is by serial number alone, regardless of port; a null argument gives false.
            return otherInterface != null && SerialNumber.Equals(otherInterface.SerialNumber);
        }

        public bool Equals(IPortInformation port)
        {
            return Port.Equals(port);
        }

        public event EventHandler<ConnectedEventArgs> Connected;

        protected virtual void OnConnected(ConnectedEventArgs e)
        {
            // Copying the delegate to a local first avoids invoking null if the last handler is
            // removed between the check and the call.
            EventHandler<ConnectedEventArgs> handler = Connected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DisconnectedEventArgs> Disconnected;

        protected virtual void OnDisconnected(DisconnectedEventArgs e)
        {
            EventHandler<DisconnectedEventArgs> handler = Disconnected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<CommandCompletedEventArgs> CommandCompleted;

        protected virtual void OnCommandCompleted(CommandCompletedEventArgs e)
        {
            // The command's own handler runs before CommandCompleted subscribers. InterfaceManager
            // relies on this to dispose an interface after its Disconnect.
            e.Command.RaiseCommandCompletedHandler();

            EventHandler<CommandCompletedEventArgs> handler = CommandCompleted;
            if (handler != null) handler(this, e);
        }

        protected override void OnProcessItemCompleted(SpoolerEventArgs<Command> e)
        {
            // The exception is only written to the console; the command still goes on to normal
            // completion handling.
            if (e.Item.Exception != null)
            {
                Console.WriteLine(e.Item.Exception.ToString());
                Console.WriteLine(e.Item.Exception.StackTrace);
            }
            // For Connect, IsConnected follows whether the state is Success. Disconnect always
            // clears it, whatever its outcome. Other command types leave it unchanged.
            if (e.Item.Type == Command.CommandType.Connect)
                IsConnected = (e.Item.State == Command.CommandState.Success);
            else if (e.Item.Type == Command.CommandType.Disconnect)
                IsConnected = false;
            // Connection state is updated first, so CommandCompleted handlers already see the new
            // IsConnected.
            OnCommandCompleted(new CommandCompletedEventArgs(e.Item));
            base.OnProcessItemCompleted(e);
        }

        protected override void ProcessItem(Command item)
        {
            try
            {
                // raise exception, if interface is not enabled
                if(!Enabled)
                    throw new InvalidOperationException("Interface is disabled and does not accept any commands! Please set 'Enabled' property to true to enable interface!");
                // Any exception, including the disabled check above, ends in the catch. The
                // command then still gets a completion report, with the original error kept as the
                // inner exception.
                ProcessCommand(item);
            }
            catch (Exception ex)
            {
                item.Exception = new HardwareInterfaceException("See inner exception for more details!", ex);
                OnProcessItemCompleted(new SpoolerEventArgs<Command>(item));
            }
        }
        protected abstract void ProcessCommand(Command command);

        /// <summary>
        /// Disposal only calls the spooler's Clear; subclasses add transport cleanup.
        /// </summary>
        public virtual void Dispose()
        {
            Clear();
        }

        /// <summary>
        /// These explicit members forward to the spooler base, so callers that hold only an
        /// IInterface can reach its state, events and queue.
        /// </summary>
        event EventHandler IInterface.StateChanged
        {
            add { base.StateChanged += value; }
            remove { base.StateChanged -= value; }
        }
        State IInterface.State
        {
            get { return base.State; }
        }
        void IInterface.Add(Command command)
        {
            base.Add(command);
        }

        void IInterface.Clear()
        {
            base.Clear();
        }
    }
}
