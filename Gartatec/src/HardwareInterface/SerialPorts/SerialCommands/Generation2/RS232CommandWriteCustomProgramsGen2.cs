/*
 * Writes a list of custom programs to a Gen2 device, then deletes the leftover slots above the
 * list's length. Each write or delete is queued through Add and started from the previous
 * command's success callback. _index is the state shared by every step: it counts written programs
 * first, then counts down through the slots to delete. The slot count comes directly from the
 * pipette.
 */
using System.Collections.Generic;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{

  [CommandGen2Mapping(Command.CommandType.WriteCustomPrograms)]
  internal class RS232CommandWriteCustomProgramsGen2 : RS232Command
  {
    private readonly Pipette _pipettor;
    private readonly IList<CustomProgram> _customPrograms;
    private readonly InterfaceRS232 _interfaceSerial;
    private int _index;

    public RS232CommandWriteCustomProgramsGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
      : base(interfaceSerial, command, commandCompletedHandler)
    {
      _pipettor = ((CommandWriteCustomPrograms)command).Pipette;
      _customPrograms = ((CommandWriteCustomPrograms)command).CustomPrograms;
      _interfaceSerial = interfaceSerial;
    }


    private void WriteCustomProgram()
    {
      _index++;

      // Integer division; for example, with 20 slots each program adds 5 to the progress.
      var progress = (100 / MaxCustomProgramCount) * _index;
      ReportProgressChanged(progress);

      // Uses _index-1 because _index was incremented first.
      var command = new CommandWriteCustomProgram(_customPrograms[_index - 1]);
      Add(command, OnWriteCustomProgramCommandCompleted);
    }

    private void OnWriteCustomProgramCommandCompleted(Command command)
    {
      // On any other state the chain stops, and nothing further is queued.
      if (command.State == Command.CommandState.Success)
      {
        if (_customPrograms.Count > _index)
        {
          if (_interfaceSerial.IsConnectionOverASSIST > 0)
          {
            //ligh to avoid crash code - we send too fast commands with BT connection
            //especially crusial is it for writing many programs. on in the middle of the programs
            //only 100ms, so that we have not too heavy loss of performance.
            Thread.Sleep(100);
          }
          WriteCustomProgram();
        }
        else if (_index== MaxCustomProgramCount)
        {
          OnCompleted(new RS232CommandCompletedEventArgs());
        }
        else
        {
          // Slots Count+1 to MaxCustomProgramCount are deleted next, from the top down. For
          // example, with 20 slots and 18 programs, slots 20 and 19 are deleted.
          _index = MaxCustomProgramCount;
          DeleteCustomProgram();
        }
      }
    }

    private void DeleteCustomProgram()
    {
      // For example, with 20 slots, _index 20 and 18 programs: 5*(20-20+1+18) = 95.
      var progress = (100 / MaxCustomProgramCount) * (MaxCustomProgramCount - _index + 1 + _customPrograms.Count);
      ReportProgressChanged(progress);

      var command = new CommandDeleteCustomProgram(_index);
      Add(command, OnDeleteCustomProgramCommandCompleted);
      // Decremented after queuing, so the completion callback compares the next slot.
      _index--;
    }

    private void OnDeleteCustomProgramCommandCompleted(Command command)
    {
      if (command.State == Command.CommandState.Success)
      {
        // Stops once _index reaches the program count, leaving slots 1 to Count untouched.
        if (_index > _customPrograms.Count)
        {
          DeleteCustomProgram();
        }
        else
        {
          OnCompleted(new RS232CommandCompletedEventArgs());
        }
      }
    }

    protected override void OnCompleted(RS232CommandCompletedEventArgs e)
    {
      ReportProgressChanged(100, "Writing custom programs completed!");
      base.OnCompleted(e);
    }

    protected override void ExecuteCommandInternal()
    {
      ReportProgressChanged(0, "Writing custom programs...");

      if (_customPrograms.Count > 0)
      {
        _index = 0;
        WriteCustomProgram();
      }
      else
      {
        // An empty list deletes every slot, from MaxCustomProgramCount down to 1.
        _index = MaxCustomProgramCount;
        DeleteCustomProgram();
      }
    }

    private int MaxCustomProgramCount
    {
      get { return _pipettor.MaxCustomProgramCount; }
    }
  }
}
