/*
 * Drives one serial port that talks to a pipette and turns queued commands into serial traffic.
 * ProcessCommand opens the port on first use, asks the current RS232CommandFactory for the
 * concrete command matching the request and runs it on the port. Its completion, or any exception
 * wrapped on the command, comes back through OnProcessItemCompleted. A successful Connect swaps
 * the factory for one matching the generation derived from FirmwareId, while a failed Connect, a
 * disconnect or Dispose closes the port. PortType asks WMI for the port's device caption once and
 * caches it.
 */
using System.IO.Ports;
using System.Management;
using HardwareInterface.Commands;
using HardwareInterface.EventArgs;
using HardwareInterface.Exceptions;
using HardwareInterface.SerialPorts.SerialCommands;
using BusinessObject;
using BusinessObject.HelperClasses;
using Spooler;
using System;

namespace HardwareInterface.SerialPorts
{
    public class InterfaceRS232 : InterfaceBase<PortInformationRS232>
    {
        #region Fields

        private readonly SerialPort _serialport;
        private string _portType;
        
        #endregion

        #region Inherited Properties

        private RS232CommandFactory _commandFactory;
        /// <summary>
        /// Picks which concrete serial command class serves each request; it starts as the default
        /// factory and is replaced by a generation-specific one after a successful Connect.
        /// </summary>
        internal RS232CommandFactory CommandFactory { get { return _commandFactory; } private set { _commandFactory = value; } }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the port-only constructor first, so the default factory is created and then at
        /// once replaced by the one for the generation of the given firmware id.
        /// </summary>
        public InterfaceRS232(PortInformationRS232 port, int firmwareId) : this(port)
        {
            FirmwareId = firmwareId;
            CommandFactory = RS232CommandFactory.GetCommandFactoryByGeneration(Generation);
        }
        
        public InterfaceRS232(PortInformationRS232 port) : base(port)
        {
            CommandFactory = RS232CommandFactory.GetDefaultCommandFactory();
            // 115200 baud, 8 data bits, no parity, one stop bit, no handshake, RTS and DTR off,
            // 5120-byte buffers and 1000 ms read and write timeouts; the port is not opened here.
            _serialport = new SerialPort(port.PortName)
                              {
                                  Parity = Parity.None,
                                  BaudRate = 115200,
                                  DataBits = 8,
                                  StopBits = StopBits.One,
                                  Handshake = Handshake.None,
                                  RtsEnable = false,
                                  DtrEnable = false,
                                  WriteBufferSize = 5120,
                                  WriteTimeout = 1000,
                                  ReadBufferSize = 5120,
                                  ReadTimeout = 1000
                              };
        }

        #endregion

        #region Properties

        internal int Generation
        {
            get { return PipetteTypeConverter.GetGeneration(FirmwareId); }
        }
        internal PipetteId PipetteId
        {
            get { return PipetteTypeConverter.GetPipetteType(FirmwareId); }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Closes the port if it is open and swallows any error, so a failed connect, a disconnect
        /// or disposal never throws from here.
        /// </summary>
        private void CloseSerialPortSecure()
        {
            try
            {
                if (_serialport.IsOpen)
                {
                    _serialport.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Inherited

        public override string PortType
        {
            get
            {
                // Looked up only once; the field is set to empty before querying, so if the query
                // throws, later reads return empty without retrying.
                if(_portType == null)
                {
                    _portType = string.Empty;

                    var managementPath = new ManagementPath
                    {
                        Server = ".",
                        NamespacePath = @"root\CIMV2",
                        RelativePath = "Win32_PnPentity"
                    };

                    var scope = new ManagementScope(managementPath);
                    // Backslashes and single quotes are escaped so the name can sit inside the
                    // quoted WQL LIKE pattern; a null name gives an empty pattern.
                    var portName = (Port.PortName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                    var query = new ObjectQuery(string.Format("SELECT Caption FROM Win32_PnPentity WHERE Caption LIKE '%({0})%'", portName));
                    var searcher = new ManagementObjectSearcher(scope, query);
                    var entrys = searcher.Get();
                    
                    foreach (ManagementObject entry in entrys)
                    {
                        var description = entry["Caption"].ToString();
                        _portType = description.Replace(string.Format("({0})", Port), "").Trim();
                        break;
                    }
                }

                return _portType;
            }
        }
        
        public override bool IsPortWireless
        {
            // Case-insensitive substring test, where "bt" anywhere in the caption also counts; an
            // empty PortType gives false.
            get { return PortType.ToLower().Contains("bluetooth") | PortType.ToLower().Contains("bt"); }
        }

        protected override void ProcessCommand(Command command)
        {
            try
            {
                if (!_serialport.IsOpen)
                {
                    _serialport.Open();
                }

                // The callback routes the command's completion into OnProcessItemCompleted, so the
                // Connect handling there runs on success and on failure.
                CommandFactory.GetCommand(this, command, item => OnProcessItemCompleted(new SpoolerEventArgs<Command>(item))).Execute(_serialport);
            }
            catch (Exception e)
            {
                // Open errors, factory lookup errors and execution errors are all stored on the
                // command instead of rethrown, then reported through the normal completion path.
                command.Exception = new HardwareInterfaceException("See inner exception for more details!", e);
                OnProcessItemCompleted(new SpoolerEventArgs<Command>(command));
            }
        }

        protected override void OnProcessItemCompleted(SpoolerEventArgs<Command> e)
        {
            if(e.Item.Type == Command.CommandType.Connect)
            {
                if(e.Item.State == Command.CommandState.Success)
                {
                    // Generation is derived from FirmwareId, so the switch relies on FirmwareId
                    // being current when Connect succeeds.
                    CommandFactory = RS232CommandFactory.GetCommandFactoryByGeneration(Generation);
                }
                else
                {
                    CloseSerialPortSecure();
                }
            }

            base.OnProcessItemCompleted(e);
        }

        protected override void OnDisconnected(DisconnectedEventArgs e)
        {
            CloseSerialPortSecure();
            base.OnDisconnected(e);
        }

        public override void Dispose()
        {
            CloseSerialPortSecure();
            base.Dispose();
        }

        #endregion
    }
}
