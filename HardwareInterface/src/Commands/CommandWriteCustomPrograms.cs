/*
 * Defines three command types: one writes a list of custom programs with a pipette, one reads with
 * a pipette, and one writes a single custom program. Each stores its inputs in read-only
 * properties. Each passes its own command type and an optional completion handler to the base
 * Command.
 */
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;

namespace HardwareInterface.Commands
{
    public class CommandWriteCustomPrograms : Command
    {
        public IList<CustomProgram> CustomPrograms { get; private set; }
        public Pipette Pipette { get; private set; }

        /// <summary>
        /// The list is stored by reference, not copied, so later changes to it show through
        /// CustomPrograms.
        /// </summary>
        public CommandWriteCustomPrograms(IList<CustomProgram> customPrograms, Pipette pipette, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteCustomPrograms, commandCompletedHandler)
        {
            CustomPrograms = customPrograms;
            Pipette = pipette;
        }
    }

    public class CommandReadCustomPrograms : Command
    {
        public Pipette Pipettor { get; private set; }

        public CommandReadCustomPrograms(Pipette pipettor, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadCustomPrograms, commandCompletedHandler)
        {
            Pipettor = pipettor;
        }
    }

    public class CommandWriteCustomProgram : Command
    {
        public CustomProgram CustomProgram { get; private set; }

        public CommandWriteCustomProgram(CustomProgram customProgram, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteCustomProgram, commandCompletedHandler)
        {
            CustomProgram = customProgram;
        }
    }
}
