/*
 * Common base for generation 1 firmware upgrades. The constructor takes the file name from a
 * CommandFirmwareUpgrade. ExecuteCommandInternal checks that the name is set and the file exists,
 * then runs the subclass's UpgradeFirmware synchronously. Completion is reported only after
 * UpgradeFirmware returns. Any exception it throws, like the missing-file cases, is passed to
 * OnFailed instead of propagating.
 */
using System;
using System.IO;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    internal abstract class RS232CommandUpgradeFirmwareGen1 : RS232CommandGen1
    {
        private readonly string _filename;
        /// <summary>
        /// Subclasses must finish all work before returning, since a normal return is reported as
        /// success and an exception as failure.
        /// </summary>
        protected abstract void UpgradeFirmware(string filename);

        protected RS232CommandUpgradeFirmwareGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _filename = ((CommandFirmwareUpgrade)command).Filename;
        }

        protected override void ExecuteCommandInternal()
        {
            if (string.IsNullOrEmpty(_filename))
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Upgrade file cannot be null or empty!", "_filename")));
                return;
            }

            if (!File.Exists(_filename))
            {
                OnFailed(new RS232ExceptionEventArgs(new FileNotFoundException("Upgrade file does not exist!", _filename)));
                return;
            }

            try
            {
                UpgradeFirmware(_filename);
                OnCompleted(new RS232CommandCompletedEventArgs(null));
            }
            catch(Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }
    }
}
