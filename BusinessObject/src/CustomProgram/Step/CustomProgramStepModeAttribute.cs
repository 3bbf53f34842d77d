using System;

namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// The only program mode a step class may be used in; a class without it fits every mode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomProgramStepModeAttribute : Attribute
    {
        public CustomProgramStepModeAttribute(CustomProgramMode mode)
        {
            Mode = mode;
        }

        public CustomProgramMode Mode { get; private set; }
    }
}
