/*
 * Checks the firmware upgrade file path, then hands it to a subclass's UpgradeFirmware and reports
 * the outcome through OnCompleted or OnFailed. The path is read once in the constructor by casting
 * the command to CommandFirmwareUpgrade, so any other command type throws at construction. An
 * empty path or a nonexistent file fails before the subclass is called. Any exception the subclass
 * throws is caught and reported as a failure.
 */
using System;
using System.IO;
using HardwareInterface.Commands;
using CommandType = HardwareInterface.Commands.Command.CommandType;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    #region RS232CommandUpgradeFirmwareGen1

    internal abstract class RS232CommandUpgradeFirmwareGen1 : RS232CommandGen1
    {
        private readonly string _filename;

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

                // Completion is reported as soon as UpgradeFirmware returns without throwing.
                OnCompleted(new RS232CommandCompletedEventArgs());
            }
            catch (Exception ex)
            {
                OnFailed(new RS232ExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// Subclasses signal failure by throwing; ExecuteCommandInternal turns the exception into
        /// OnFailed.
        /// </summary>
        protected abstract void UpgradeFirmware(string filename);
    }

    #endregion
}
