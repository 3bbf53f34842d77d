/*
 * Custom-program write command typed WriteCustomProgram. Everything except the choice of type
 * lives in CommandBaseWriteCustomProgram.
 */
namespace HardwareInterface.Commands
{
    public class CommandWriteCustomProgram : Gartatec.HardwareInterface.Commands.CommandBaseWriteCustomProgram
    {
        public CommandWriteCustomProgram(BusinessObject.CustomProgram.CustomProgram customProgram, CommandCompletedHandler commandCompletedHandler = null)
            : base(customProgram, CommandType.WriteCustomProgram, commandCompletedHandler)
        {
        }
    }
}
