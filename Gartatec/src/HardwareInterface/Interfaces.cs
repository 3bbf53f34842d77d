namespace HardwareInterface
{
    using System;
    using System.ComponentModel;
    using TorteNor.Spooler;
    using BusinessObject;
    using EventArgs;
    using HardwareInterface.Commands;

    /// <summary>
    /// Steps of a firmware upgrade.
    /// </summary>
    public enum FirmwareUpgradeState
    {
        /// <summary>
        /// Erasing the internal ROM
        /// </summary>
        EreaseInternalRom,

        /// <summary>
        /// Writing the internal ROM
        /// </summary>
        WriteInternalRom,

        /// <summary>
        /// Erasing the external ROM
        /// </summary>
        EreaseExternalRom,

        /// <summary>
        /// Writing the external ROM
        /// </summary>
        WriteExternalRom
    }

    /// <summary>
    /// Interface defines general methods and properties used by any Hardware Interface.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface IInterface : IDisposable
    {
        #region Properties

        #region Pipettor Data

        /// <summary>
        /// Gets the serial number of the pipettor
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Gets the owner of the pipettor (manufacturer or customer specific)
        /// </summary>
        string Owner { get; }

        /// <summary>
        /// Gets the volume of the pipettor
        /// </summary>
        decimal Volume { get; }

        /// <summary>
        /// Gets a value indicating whether the pipettor is multichannel
        /// </summary>
        bool MultiChannel { get; }

        /// <summary>
        /// Gets a value indicating whether the automated pipettor is a VOYAGER or PRIMUS XL    .
        /// </summary>
        bool Voyager { get; }

        /// <summary>
        /// Gets ththe number of tips on the pipettor
        /// </summary>
        int Channels { get; }

        /// <summary>
        /// Gets the id what firmware the pipettor is using
        /// </summary>
        int FirmwareId { get; }

        /// <summary>
        /// Gets the type of the tip associated with this pipettor.
        /// </summary>
        int TipType { get; }

        /// <summary>
        /// The pipette model of the connected instrument.
        /// </summary>
        PipetteModels ModelNumber { get; }

        /// <summary>
        /// Gets the firmware version
        /// </summary>
        Version PipettorVersion { get; }

        /// <summary>
        /// Gets the version of the bootloader
        /// </summary>
        Version PipettorBootloaderVersion { get; }

        /// <summary>
        /// Gets the required gartatec version
        /// </summary>
        Version RequiredGartatecVersion { get; }

        /// <summary>
        /// Gets the unique identifier of the instrument
        /// </summary>
        DeviceUniqueIdentifier UniqueIdentifier { get; }

        /// <summary>
        /// Occurs when the state of the pipettor changes
        /// </summary>
        event EventHandler StateChanged;

        #endregion

        #region Application logic

        /// <summary>
        /// Gets the state of the hardware interface.
        /// </summary>
        State State { get; }

        #endregion

        #region GUI

        #region Port

        /// <summary>
        /// Gets the port this interface is or tryies to connect to.
        /// </summary>
        IPortInformation Port { get; }

        /// <summary>
        /// Text name of the kind of port in use.
        /// </summary>
        string PortType { get; }

        /// <summary>
        /// Whether the port is a wireless link.
        /// </summary>
        bool IsPortWireless { get; }

        /// <summary>
        /// Despite the Is prefix, this is an int, not a bool.
        /// </summary>
        int IsConnectionOverASSIST { get; set; }
        
        /// <summary>
        /// Version number of the ASSIST connection.
        /// </summary>
        int AssistVersion { get; set; }

        #endregion

        #endregion

        #endregion

        #region Events

        #region State

        /// <summary>
        /// Event will be fired when instrument gets connected
        /// </summary>
        event EventHandler<ConnectedEventArgs> Connected;

        /// <summary>
        /// Event will be fired when instrument gets disconnected.
        /// </summary>
        event EventHandler<DisconnectedEventArgs> Disconnected;

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        bool Enabled { get; set; }

        #endregion

        #region Command completed

        /// <summary>
        /// Event will be fired when the command was proccessed by the hardware interface.
        /// E.g. the command package is assembled by the hardware interface and send to the instrument.
        /// </summary>
        /// <remarks>This event does not indicate an error or what so ever. It just indicates that the command
        /// was send! You still need to wait for the data to come back or a time out.</remarks>
        event EventHandler<CommandCompletedEventArgs> CommandCompleted;
        
        #endregion

        #endregion

        #region Methods    

        /// <summary>
        /// Adds a new command to the hardware interface.
        /// </summary>
        /// <param name="command">The command.</param>
        void Add(Command command);

        /// <summary>
        /// Clears all commands from the hardware interface.
        /// </summary>
        void Clear();

        #endregion

        /// <summary>
        /// Compares two interfaces for being the same instrument connection.
        /// </summary>
        bool Equals(IInterface otherInterface);

        /// <summary>
        /// Checks whether this interface uses the given port.
        /// </summary>
        bool Equals(IPortInformation port);
    }

    /// <summary>
    /// Describes a port.
    /// </summary>
    public interface IPortInformation : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Gets the name of the port.
        /// </summary>
        string PortName { get; }

        /// <summary>
        /// Gets the description of the port.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Marks whether the port is currently taken. Setters may raise PropertyChanged.
        /// </summary>
        bool InUse { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="otherPort"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="otherPort">An object to compare with this object.</param>
        bool Equals(IPortInformation otherPort);

        /// <summary>
        /// Gets a text representation of the port.
        /// </summary>
        string ToString();

        #endregion
    }

    /// <summary>
    /// General enumeration describing the state of a pipettor.
    /// NOT OS-RELATED
    /// </summary>
    public enum PipettorState
    {
        /// <summary>
        /// Indicates that the pipettor is attached with no pending commands
        /// </summary>
        Idle,

        /// <summary>
        /// Indicates that the pipettor is not attached to the PC
        /// </summary>
        Disconnected,

        /// <summary>
        /// Indicates that there are pending commands - only called while data is waiting on RX
        /// AND this is the ONLY command.
        /// </summary>
        Busy
    }
}
