/*
 * Shared base for commands that write one custom program: it stores the program given at
 * construction and lets each subclass pass in its own CommandType.
 */
using HardwareInterface.Commands;

namespace Gartatec.HardwareInterface.Commands
{
    public class CommandBaseWriteCustomProgram : Command
    {
        public CommandBaseWriteCustomProgram(BusinessObject.CustomProgram.CustomProgram customProgram, CommandType type, CommandCompletedHandler commandCompletedHandler = null)
          : base(type, commandCompletedHandler)
        {
            CustomProgram = customProgram;
        }

        public BusinessObject.CustomProgram.CustomProgram CustomProgram { get;  private set; }
    }
}
