/*
 * Uploads an internal ROM firmware file to one pipette over a serial port: ProgramPipette opens
 * the interface and hands it a firmware-upgrade command, whose progress and completion are raised
 * again as this model's events.
 */
using System;
using System.ComponentModel;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;
using GARTATEC.HelperClasses;

namespace GARTATEC.Models.Programming;

internal class PipettorProgrammingModel : IDisposable
{
    #region private members

    private bool disposedValue;

    #endregion

    #region public interface

    public event CommandCompletedHandler CommandCompletedEvent;
    public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

    public IInterface Interface { get; private set; }

    private void OnCommandCompletedEventHandler(Command cmd)
    {
        // Subscribers run before the interface is disposed, so they can still use Interface during
        // the callback.
        CommandCompletedEvent?.Invoke(cmd);
        Interface.Dispose(); // Releases the port and allows others to access the device.
    }

    public IInterface ProgramPipette(string portName, FirmwareFile file)
    {
        // The interface is bound to the named port and to the file's firmware id.
        Interface = new InterfaceRS232(new PortInformationRS232(portName), file.FirmwareId);

        CommandFirmwareUpgrade commandInternalRom = new(Command.CommandType.WriteInternalRom, file.InternalRomFileName
            , c => { OnCommandCompletedEventHandler(c); }, false)

        {
            // The lambda reads ProgressChangedEvent when progress fires, so handlers added after
            // ProgramPipette returns still receive updates.
            ProgressChangedHandler = (o, s) => { ProgressChangedEvent?.Invoke(o, s); }
        };

        Interface.Add(commandInternalRom);

        return Interface;
    }

    #endregion

    #region IDisposable

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
                Interface.Dispose();
            disposedValue = true;
        }
    }

    // Dispose-Pattern:
    // https://learn.microsoft.com/en-us/dotnet/standard/garbage-collection/implementing-dispose#dispose-pattern
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
