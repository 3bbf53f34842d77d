/*
 * Sends one custom program to a Gen2 device as a single serial command. The program header and its
 * steps are built into one parameter string. Completion of the serial command finishes this
 * command. Every failure, including a missing program, goes through the OnFailed override, which
 * adds the program name to the message.
 */
using BusinessObject.CustomProgram;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{

  [CommandGen2Mapping(Command.CommandType.WriteCustomProgram)]
  internal class RS232CommandWriteCustomProgramGen2 : RS232Command
  {
    private readonly CustomProgram _customProgram;

    public RS232CommandWriteCustomProgramGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
      : base(interfaceSerial, command, commandCompletedHandler)
    {
      _customProgram = ((CommandWriteCustomProgram)command).CustomProgram;
    }

    private void OnWriteCustomprogramCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
    {
      OnCompleted(new RS232CommandCompletedEventArgs());
    }

    protected override void ExecuteCommandInternal()
    {
      // A missing program fails at once, before anything is sent.
      if (_customProgram == null)
      {
        OnFailed(new RS232ExceptionEventArgs(new System.ArgumentException("Custom program not set to an instance of an object!", "_customProgram")));
        return;
      }

      // Layout: SortId (2 bytes), a 0 byte, volume type id (2), mode (1), name length (1), name
      // text, step count (2), then each step.
      var parameter = string.Empty;
      parameter += ParserMethods.ConvertToByteString(_customProgram.SortId, 2);
      parameter += ParserMethods.ConvertToByteString(0, 1);
      parameter += ParserMethods.ConvertToByteString(_customProgram.VolumeType.Id, 2);
      parameter += ParserMethods.ConvertToByteString((int)_customProgram.Mode, 1);
      parameter += ParserMethods.ConvertToByteString(_customProgram.Name.Length, 1);
      parameter += _customProgram.Name;
      parameter += ParserMethods.ConvertToByteString(_customProgram.Steps.Count, 2);
      foreach (var step in _customProgram.Steps)
      {
        //Generation 2 = Com Interpreter
        ParserMethods.ParseCustomProgramStep(ref parameter, step, _customProgram.VolumeType.VolumeToStepsMultiplicatorGen2, _customProgram.TipSpacingType, CustomProgramGeneration.Generation2);
      }

      Add(SerialPortCommandType.WriteCustomProgram_Com, parameter, OnWriteCustomprogramCompleted, true, 0, 2);
    }

    protected override void OnFailed(RS232ExceptionEventArgs e)
    {
      // Keeps the inner exception and error code of the incoming failure but replaces the message
      // with the program name, which is null when no program is set.
      var exception = new RS232Exception(
        string.Format("Programname: {0}", _customProgram != null ? _customProgram.Name : null), e.Exception.InnerException,
        e.Exception.ErrorCode);
      base.OnFailed(new RS232ExceptionEventArgs(exception));
    }
  }
}
