/*
 * Sends one service history entry as a single serial command: the date, a carriage return, the
 * entry text and a line feed. A missing entry fails before sending. Completion of the serial
 * command completes this command.
 */
using System;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{

  [CommandGen2Mapping(Command.CommandType.WriteServiceHistoryEntry)]
  internal class RS232CommandWriteServiceHistoryGen2 : RS232Command
  {
    private readonly ServiceHistoryEntry _entry;
    private readonly Pipette _pipettor;

    public RS232CommandWriteServiceHistoryGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
      : base(interfaceSerial, command, commandCompletedHandler)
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
        OnFailed(new RS232ExceptionEventArgs(new ArgumentException("Service history entry no set to an instance of an object!", "_entry")));
        return;
      }

      var parameter = string.Empty;
      // The timestamp is 12 digits: four-digit year, month, day, 24-hour hour and minute.
      parameter += _entry.Date.ToString("yyyyMMddHHmm");
      parameter += "\r";
      parameter += _entry.Entry;
      parameter += "\n";

      Add(SerialPortCommandType.WriteServiceHistoryEntry, parameter, OnWriteServiceHistoryCompleted, true, 0, 2);
    }
  }
}
