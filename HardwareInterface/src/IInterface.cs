/*
 * Declares the contract for an instrument connection. It exposes identity and capability values
 * such as serial number, volume, channel count, firmware id and required version, and it exposes
 * the port and its connection state. Commands are handed over through Add, and Clear is provided
 * alongside it. Implementations report through the StateChanged, Connected, Disconnected and
 * CommandCompleted events, and they are disposable.
 */
namespace HardwareInterface
{
    using System;

    using TorteNor.Spooler;

    using HardwareInterface.Commands;
    using HardwareInterface.EventArgs;

    public interface IInterface : IDisposable
    {
        string SerialNumber { get; }

        string Owner { get; }

        decimal Volume { get; }

        bool MultiChannel { get; }

        /// <summary>
        /// Channels represents the column count of a MultiChannel Pipettor.
        /// </summary>
        int Channels { get; }

        int FirmwareId { get; }

        Version RequiredGartatecVersion { get; }

        event EventHandler StateChanged;

        State State { get; }

        IPortInformation Port { get; }

        string PortType { get; }

        bool IsPortWireless { get; }

        event EventHandler<ConnectedEventArgs> Connected;

        event EventHandler<DisconnectedEventArgs> Disconnected;

        bool IsConnected { get; }

        bool Enabled { get; set; }

        event EventHandler<CommandCompletedEventArgs> CommandCompleted;

        void Add(Command command);

        void Clear();

        /// <summary>
        /// The two Equals overloads let a caller match an instrument either against another
        /// instrument or against a port.
        /// </summary>
        bool Equals(IInterface otherInterface);

        bool Equals(IPortInformation port);
    }
}
