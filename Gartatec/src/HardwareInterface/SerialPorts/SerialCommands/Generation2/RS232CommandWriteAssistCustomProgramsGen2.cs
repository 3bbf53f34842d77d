/*
 * Writes a list of assist custom programs to a Gen2 device, then deletes higher slots that the
 * list no longer fills. Each write or delete is queued through Add. The next step starts only from
 * the previous command's completion callback, and only when it succeeded. _index is the state
 * shared by every step. It counts the programs written while writing, and it holds the next slot
 * to delete while deleting. Progress is reported in steps of 100/MaxCustomProgramCount.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BusinessObject;
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{

  [CommandGen2Mapping(Command.CommandType.WriteAssistCustomPrograms)]
  internal class RS232CommandWriteAssistCustomProgramsGen2 : RS232Command
  {
    private readonly Pipette _pipettor;
    private readonly IList<CustomProgram> _customPrograms;
    private readonly CustomProgramAssistVersion _assistversion;
    private readonly InterfaceRS232 _interfaceSerial;
    /// <summary>
    /// While writing, this is the 1-based number of the program just sent. While deleting, it is
    /// the slot number to delete next.
    /// </summary>
    private int _index;

    public RS232CommandWriteAssistCustomProgramsGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
      : base(interfaceSerial, command, commandCompletedHandler)
    {
      _pipettor = ((CommandWriteAssistCustomPrograms)command).Pipette;
      _customPrograms = ((CommandWriteAssistCustomPrograms)command).CustomPrograms;
      _assistversion = ((CommandWriteAssistCustomPrograms)command).AssistVersion;
      _interfaceSerial = interfaceSerial;
    }


    private void WriteCustomProgram()
    {
      _index++;

      // Integer division; for example, with 30 slots each program adds 3.
      var progress = (100 / MaxCustomProgramCount) * _index;
      ReportProgressChanged(progress);

      // Uses _index-1 because _index was incremented first.
      var command = new CommandWriteAssistCustomProgram(_customPrograms[_index - 1]);
      Add(command, OnWriteCustomProgramCommandCompleted);
    }

    private void OnWriteCustomProgramCommandCompleted(Command command)
    {
      // On any state other than Success, no further command is queued.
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
          // Starts deleting from the last slot downward. For example, with 10 slots and 4
          // programs, slots 10 down to 5 are deleted.
          _index = MaxCustomProgramCount;
          DeleteAssistStdCustomProgram();
        }
      }
    }


    //This function is used to discover and remove orphan programs on Gen2 devices
    private void DeleteAssistStdCustomProgram()
    {
      // For example, with 10 slots, _index 10 and 4 programs: 10*(10-10+1+4) = 50.
      var progress = (100 / MaxCustomProgramCount) * (MaxCustomProgramCount - _index + 1 + _customPrograms.Count);
      ReportProgressChanged(progress);

      var command = new CommandDeleteAssistCustomProgram(_index, _assistversion);
      Add(command, OnDeleteAssistCustomProgramCommandCompleted);
      // Decremented after queuing, so the callback already sees the next slot number.
      _index--;
    }

    private void OnDeleteAssistCustomProgramCommandCompleted(Command command)
    {
      if (command.State == Command.CommandState.Success)
      {
        //Search for orphant programs 
        if (_index > _customPrograms.Count)
        {
          DeleteAssistStdCustomProgram();
        }
        else
        {
          OnCompleted(new RS232CommandCompletedEventArgs());
        }
      }
    }

    /// <summary>
    /// Reports 100% with the completion message before the base completion logic runs.
    /// </summary>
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
        // An empty list skips writing and deletes every slot, from MaxCustomProgramCount down to
        // 1.
        _index = MaxCustomProgramCount;
        DeleteAssistStdCustomProgram();
      }
    }

    /// <summary>
    /// Only the Standard assist version has slots; any other version yields 0.
    /// </summary>
    private int MaxCustomProgramCount
    {
      get
      {
        if (_assistversion == CustomProgramAssistVersion.Standard)
          return _pipettor.MaxAssistCustomProgramCount;

        return 0;
      }
    }
  }
}
