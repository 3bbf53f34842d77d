/*
 * Custom-program write command typed WriteAssistCustomProgram. Storing the program is left to
 * CommandBaseWriteCustomProgram, and the constructor only chooses the type.
 */
namespace HardwareInterface.Commands
{
    public class CommandWriteAssistCustomProgram : Gartatec.HardwareInterface.Commands.CommandBaseWriteCustomProgram
    {
        public CommandWriteAssistCustomProgram(BusinessObject.CustomProgram.CustomProgram customProgram, CommandCompletedHandler commandCompletedHandler = null)
            : base(customProgram, CommandType.WriteAssistCustomProgram, commandCompletedHandler)
        {
            
        }
    }
}
