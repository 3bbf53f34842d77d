/*
 * Provides the shared base for a hardware interface: commands are queued on a spooler, and each is
 * run through the subclass's ProcessCommand unless the interface is disabled. When a command
 * completes, Connect and Disconnect results update IsConnected, which raises Connected or
 * Disconnected on each change. After that, the command's own handler runs, then CommandCompleted.
 * Device details such as serial number, volume and channels are set from inside the assembly, and
 * a new serial number clears the connection state.
 */
using System;
using System.Diagnostics;
using TorteNor.Spooler;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using HardwareInterface.Exceptions;

namespace HardwareInterface
{
    public abstract class InterfaceBase<TPortInformation> : Spooler<Command>, IInterface, IDisposable
        where TPortInformation : IPortInformation
    {
        private bool _isConnected;
        private string _serialNumber;

        protected InterfaceBase(TPortInformation port)
        {
            // Starts empty rather than null so Equals can call SerialNumber.Equals; the setter
            // still runs, since null differs from empty, but IsConnected is already false so
            // nothing is raised.
            SerialNumber = String.Empty;
            Port = port;
        }

        public TPortInformation Port { get; private set; }

        IPortInformation IInterface.Port
        {
            get { return Port; }
        }

        private bool _enabled = true;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Disabling drops IsConnected, raising Disconnected if it was set; enabling again
                // leaves it false, since only a successful Connect command sets it true.
                if (_enabled == value) return;
                _enabled = value;
                if (!_enabled)
                {
                    IsConnected = false;
                }
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            private set
            {
                // Events fire only on an actual change, so repeated assignments of the same value
                // raise nothing.
                if (_isConnected == value) return;
                _isConnected = value;
                if (_isConnected)
                {
                    OnConnected(new ConnectedEventArgs(this));
                }
                else
                {
                    OnDisconnected(new DisconnectedEventArgs(this));
                }
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            internal set
            {
                if (_serialNumber == value) return;
                // Cleared before the new value is stored, so Disconnected handlers still see the
                // old serial number.
                IsConnected = false;
                _serialNumber = value;
            }
        }

        public string Owner { get; internal set; }
        public decimal Volume { get; internal set; }
        public bool MultiChannel { get; internal set; }
        public int Channels { get; internal set; }
        public int FirmwareId { get; internal set; }
        public Version RequiredGartatecVersion { get; internal set; }

        public bool Equals(IInterface otherInterface)
        {
            // Identity is the serial number, compared ordinally; two interfaces whose serial
            // numbers are both still empty count as equal.
            return otherInterface != null && SerialNumber.Equals(otherInterface.SerialNumber);
        }

        public bool Equals(IPortInformation port)
        {
            return Port.Equals(port);
        }

        public event EventHandler<ConnectedEventArgs> Connected;

        protected virtual void OnConnected(ConnectedEventArgs e)
        {
            var handler = Connected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DisconnectedEventArgs> Disconnected;

        protected virtual void OnDisconnected(DisconnectedEventArgs e)
        {
            var handler = Disconnected;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<CommandCompletedEventArgs> CommandCompleted;

        protected virtual void OnCommandCompleted(CommandCompletedEventArgs e)
        {
            // The command's own handler runs before CommandCompleted subscribers.
            e.Command.RaiseCommandCompletedHandler();
            var handler = CommandCompleted;
            if (handler != null) handler(this, e);
        }

        protected override void OnProcessItemCompleted(SpoolerEventArgs<Command> e)
        {
            Debug.WriteLine("Command complete -> Type: {0} State: {1} Port: {2}", e.Item.Type, e.Item.State, Port);

            if (e.Item.Exception != null)
            {
                System.Console.WriteLine(e.Item.Exception.ToString());
                System.Console.WriteLine(e.Item.Exception.StackTrace);
            }

            // A failed Connect sets IsConnected false; a Disconnect sets it false whatever its
            // outcome.
            if (e.Item.Type == Command.CommandType.Connect)
            {
                // Hopefully this command just connected us.
                IsConnected = e.Item.State == Command.CommandState.Success;
            }
            else if (e.Item.Type == Command.CommandType.Disconnect)
            {
                // This command requested to disconnect us.
                IsConnected = false;
            }

            // Both completion notifications run before the spooler's base handling of the finished
            // item.
            OnCommandCompleted(new CommandCompletedEventArgs(e.Item));
            base.OnProcessItemCompleted(e);
        }

        protected override void ProcessItem(Command item)
        {
            try
            {
                // The disabled check is inside the try, so a rejected command completes with an
                // exception like any other failure.
                if (!Enabled)
                {
                    throw new InvalidOperationException("Interface is disabled and does not accept any commands! Please set 'Enabled' property to true to enable interface!");
                }

                Debug.WriteLine("Process command -> Type: {0} Port: {1}", item.Type, Port);
                ProcessCommand(item);
            }
            catch (Exception e)
            {
                // Only the failure path reports completion from here; the wrapper keeps the
                // original error as its inner exception.
                item.Exception = new HardwareInterfaceException("See inner exception for more details!", e);
                OnProcessItemCompleted(new SpoolerEventArgs<Command>(item));
            }
        }

        protected abstract void ProcessCommand(Command command);

        public virtual void Dispose()
        {
            // Disposing only clears the queue through the spooler's Clear.
            Clear();
        }

        #region IInterface explicit Implementation

        /// <summary>
        /// These explicit IInterface members forward to the inherited spooler members of the same
        /// names.
        /// </summary>
        event EventHandler IInterface.StateChanged
        {
            add { StateChanged += value; }
            remove { StateChanged -= value; }
        }

        TorteNor.Spooler.State IInterface.State
        {
            get { return State; }
        }

        void IInterface.Add(Command e)
        {
            Add(e);
        }

        void IInterface.Clear()
        {
            Clear();
        }

        #endregion

        public abstract string PortType { get; }
        public abstract bool IsPortWireless { get; }
    }
}
