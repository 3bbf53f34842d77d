/*
 * Adds one entry to the device's maintenance log as a single AddMaintenanceLogMessage packet. The
 * payload is the entry's timestamp, a carriage return, the entry text formatted by the pipettor's
 * TextFormatter, and a line feed. Completion is raised from the packet's callback.
 */
using BusinessObject;
using HardwareInterface.Commands;
using CommandType = HardwareInterface.Commands.Command.CommandType;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    #region : RS232CommandWriteServiceHistoryEntryGen1

    [CommandGen1Mapping(CommandType.WriteServiceHistoryEntry)]
    internal class RS232CommandWriteServiceHistoryEntryGen1 : RS232CommandGen1
    {
        private readonly ServiceHistoryEntry _entry;
        private readonly Pipette _pipettor;

        public RS232CommandWriteServiceHistoryEntryGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null) : 
            base(interfaceSerial, command, commandCompletedHandler)
        {
            _entry = ((CommandWriteServiceHistoryEntry)command).Entry;
            _pipettor = ((CommandWriteServiceHistoryEntry)command).Pipettor;
        }

        private void OnWriteServiceHistoryCompleted(object sender, System.EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        protected override void ExecuteCommandInternal()
        {
            if (_entry == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new System.ArgumentException("Service history entry no set to an instance of an object!", "_entry")));
                return;
            }
            var parameters = string.Empty;
            // The timestamp is 12 digits, from year down to minute, with no separators and no
            // seconds.
            parameters += _entry.Date.ToString("yyyyMMddHHmm");
            parameters += '\r';
            // The entry text passes through the pipettor's device formatter before sending; the
            // timestamp does not.
            parameters += _pipettor.TextFormatter.FormatTextForDevice(_entry.Entry);
            parameters += '\n';
            Add(SerialPortCommandType.AddMaintenanceLogMessage, parameters, OnWriteServiceHistoryCompleted);
        }
    }

    #endregion
}
