/*
 * Writes one service history entry to the device. The entry from the command is checked for null,
 * formatted into a timestamped text record and sent as one WriteServiceHistoryEntry request, whose
 * completion ends the command.
 */
using System;
using BusinessObject;
using HardwareInterface.Commands;
using ParserMethods = HardwareInterface.HelperClasses.ParserMethods;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation3
{
    [CommandGen3Mapping(Command.CommandType.WriteServiceHistoryEntry)]
    internal class RS232CommandWriteServiceHistoryGen3 : RS232Command
    {

        #region Fields

        private readonly ServiceHistoryEntry _entry;
        private readonly Pipette _pipettor;

        #endregion Fields

        #region Constructors

        public RS232CommandWriteServiceHistoryGen3(InterfaceRS232 interfaceSerial, Command command, 
                                               CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
            _entry = ((CommandWriteServiceHistoryEntry)command).Entry;
            _pipettor = ((CommandWriteServiceHistoryEntry)command).Pipettor;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Takes plain EventArgs and raises completion without looking at the reply.
        /// </summary>
        private void OnWriteServiceHistoryCompleted(object sender, System.EventArgs e)
        {
            OnCompleted(new RS232CommandCompletedEventArgs());
        }

        protected override void ExecuteCommandInternal()
        {
            if (_entry == null)
            {
                OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Service history entry no set to an instance of an object!", nameof(_entry))));
                return;
            }

            // The timestamp uses the 24-hour HH and drops seconds, so two entries written within
            // the same minute carry the same timestamp.
            string commandStr = string.Empty;

            // Payload: 12-digit timestamp, '\r', entry text, '\n'. A '\n' inside the entry text
            // would end the record early.
            commandStr += _entry.Date.ToString("yyyyMMddHHmm");
            commandStr += '\r';
            commandStr += _entry.Entry;
            commandStr += '\n';

            Add(SerialPortCommandType.WriteServiceHistoryEntry, commandStr, OnWriteServiceHistoryCompleted, true, 0);
        }

        #endregion Methods
    }
}
