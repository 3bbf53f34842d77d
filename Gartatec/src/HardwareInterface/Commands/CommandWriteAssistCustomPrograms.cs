/*
 * Command of type WriteAssistCustomPrograms carrying a list of custom programs, the target pipette
 * and the Assist version. The list reference is stored as given, so later changes the caller makes
 * to that list are visible through CustomPrograms. Unlike the single-program write, it derives
 * directly from Command.
 */
using System.Collections.Generic;

namespace HardwareInterface.Commands
{
    public class CommandWriteAssistCustomPrograms : Command
    {
        public System.Collections.Generic.IList<BusinessObject.CustomProgram.CustomProgram> CustomPrograms{ get; private set; }

        public BusinessObject.Pipette Pipette { get; private set; }

        public BusinessObject.CustomProgram.CustomProgramAssistVersion AssistVersion { get; private set; }

        public CommandWriteAssistCustomPrograms(System.Collections.Generic.IList<BusinessObject.CustomProgram.CustomProgram> customPrograms, BusinessObject.Pipette pipette, BusinessObject.CustomProgram.CustomProgramAssistVersion assistversion,  CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteAssistCustomPrograms, commandCompletedHandler)
        {
            CustomPrograms = customPrograms;
            Pipette = pipette;
            AssistVersion = assistversion;
        }
    }
}
