/*
 * RS232 implementation of the interface base. It owns one SerialPort built from the port name,
 * opens it lazily on the first command, and executes each Command through a serial-level command
 * from a factory. That command writes to the port and reports completion through a callback. The
 * default factory is used until a Connect succeeds, after which the factory is chosen by the
 * generation derived from FirmwareId. A failed Connect, a disconnection or disposal each close the
 * port, and errors from closing are swallowed.
 */
using System;
using System.IO.Ports;
using System.Threading;
using BusinessObject;
using BusinessObject.HelperClasses;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.SerialPorts.SerialCommands;

using UTILS.Logging;

namespace HardwareInterface.SerialPorts
{
    public class InterfaceRS232 : InterfaceBase<PortInformationRS232>
    {
        #region Locals

        private readonly SerialPort _serialport;
        private int _isConnectionOverAssist;
        private int _assistVersion;
        #endregion

        #region Constructors

        /// <summary>
        /// The chained constructor runs first and sets the default factory, which is then replaced
        /// by one for the generation of the given firmware.
        /// </summary>
        public InterfaceRS232(PortInformationRS232 port, int firmwareId) : this(port)
        {
            FirmwareId = firmwareId;
            CommandFactory = RS232CommandFactory.GetCommandFactoryByGeneration(Generation);
        }

        public InterfaceRS232(PortInformationRS232 port) : base(port)
        {
            // Firmware is unknown before a connection, so the default factory is used. The port is
            // set to 115200 baud, 8 data bits, no parity, one stop bit and no handshake, with
            // 3-second read and write timeouts.
            CommandFactory = RS232CommandFactory.GetDefaultCommandFactory();

            // init COM-Port
            _serialport = new SerialPort(port.PortName)
            {
                Parity = Parity.None,
                BaudRate = 115200,
                DataBits = 8,
                StopBits = StopBits.One,
                Handshake = Handshake.None,
                RtsEnable = false,
                DtrEnable = false,
                WriteBufferSize = 8192,
                WriteTimeout = 3000,
                ReadBufferSize = 8192,
                ReadTimeout = 3000,
            };
        }
        #endregion
        #region Properties

        internal RS232CommandFactory CommandFactory { get; private set; }
        /// <summary>
        /// Generation and PipetteId are derived from FirmwareId on each read, so they follow any
        /// later change to FirmwareId.
        /// </summary>
        internal int Generation
        {
            get { return PipetteTypeConverter.GetGeneration(FirmwareId); }
        }

        internal PipetteId PipetteId { get { return PipetteTypeConverter.GetPipetteType(FirmwareId); } }
        #endregion
        #region private methos
        /// <summary>
        /// Skips an already closed port and swallows errors from Close, so cleanup paths never
        /// throw.
        /// </summary>
        private void CloseSerialPortSecure()
        {
            try
            {
                if (_serialport.IsOpen)
                    _serialport.Close();
            }
            catch { }
        }
        #endregion
        #region  implementation of abstract class
        public override string PortType
        {
            get { return Port.Description; }
        }
        public override bool IsPortWireless
        {
            // The check is case-insensitive, so a description such as "Standard Serial over
            // Bluetooth link" counts as wireless, as does any text containing "bt".
            get { return (PortType.ToLower().Contains("bluetooth") | PortType.ToLower().Contains("bt")); }
        }
        public override int IsConnectionOverASSIST
        {
            get { return _isConnectionOverAssist; }
            set { _isConnectionOverAssist = value; }
        }
        public override int AssistVersion
        {
            get { return _assistVersion; }
            set { _assistVersion = value; }
        }
        protected override void ProcessCommand(Command command)
        {
            try
            {
                // open serial port, if its not open yet.
                if (!_serialport.IsOpen)
                {
                    // If Open throws, for example because the port is unavailable, the catch below
                    // reports the command as failed.
                    _serialport.Open();

                    // Wireless ports get a one-second pause after opening, before the first
                    // command is written.
                    if (_serialport.IsOpen && IsPortWireless)
                        Thread.Sleep(1000);
                }
                // create command
                RS232Command comCommand = CommandFactory.GetCommand(this, command,
                                                                    /* define this closure, which is used to update state property 
                                                                     * and to fire OnProcessItemCompleted event.
                                                                     */
                                                                    delegate(Command item)
                                                                        {
                                                                            // The serial command calls this when it finishes, so
                                                                            // its completion goes through this class's override.
                                                                            OnProcessItemCompleted(new TorteNor.Spooler.SpoolerEventArgs<Command>(item));
                                                                        });
                // Execute command
                comCommand.Execute(_serialport);
                // Logging happens after Execute returns and skips Connect commands.
                if(comCommand.GetType() != typeof(RS232CommandConnect))
                    Logger.Instance().Write(LogLevel.Debug, "Execute RS232 command: " + comCommand.GetType().Name);
            }
            catch (Exception ex)
            {
                // Errors raised here are wrapped and reported directly, so the command still
                // completes.
                command.Exception = new HardwareInterfaceException("See inner exception for more details!", ex);
                OnProcessItemCompleted(new TorteNor.Spooler.SpoolerEventArgs<Command>(command));
            }
        }

        protected override void OnProcessItemCompleted(TorteNor.Spooler.SpoolerEventArgs<Command> e)
        {
            // check if command was to connect.
            if (e.Item.Type == Command.CommandType.Connect)
            {
                // On success, the factory is switched to match the current FirmwareId. A failed
                // Connect closes the port, so the next command reopens it.
                if (e.Item.State == Command.CommandState.Success)
                    CommandFactory = RS232CommandFactory.GetCommandFactoryByGeneration(Generation);
                else
                    CloseSerialPortSecure();
            }
            // The factory is switched before the base updates IsConnected, so Connected handlers
            // already see the generation-specific factory.
            base.OnProcessItemCompleted(e);
        }

        protected override void OnDisconnected(EventArgs.DisconnectedEventArgs e)
        {
            // Runs on every disconnection, including those caused by disabling the interface or
            // changing its serial number.
            CloseSerialPortSecure();
            base.OnDisconnected(e);
        }

        public override void Dispose()
        {
            // The port is closed before the base clears the queue.
            CloseSerialPortSecure();
            base.Dispose();
        }
        #endregion
    }
}
