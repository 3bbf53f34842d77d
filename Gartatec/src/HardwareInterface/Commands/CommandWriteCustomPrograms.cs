/*
 * Command of type WriteCustomPrograms carrying a list of programs and the target pipette, both
 * fixed at construction.
 */
using System.Collections.Generic;

namespace HardwareInterface.Commands
{
    public class CommandWriteCustomPrograms : Command
    {
        /// <summary>
        /// Public writable field, unlike the read-only properties. It starts at 0, and nothing in
        /// this class changes it.
        /// </summary>
        public int ProcessProgress;
        public System.Collections.Generic.IList<BusinessObject.CustomProgram.CustomProgram> CustomPrograms { get; private set; }

        public BusinessObject.Pipette Pipette { get; private set; }

        public CommandWriteCustomPrograms(System.Collections.Generic.IList<BusinessObject.CustomProgram.CustomProgram> customPrograms, BusinessObject.Pipette pipette, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteCustomPrograms, commandCompletedHandler)
        {
            CustomPrograms = customPrograms;
            Pipette = pipette;
        }
    }
}
