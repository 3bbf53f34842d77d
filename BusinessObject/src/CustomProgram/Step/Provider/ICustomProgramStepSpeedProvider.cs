/*
 * A step with an integer Speed, its bounds and a default; the static speed provider clamps against
 * fixed constants.
 */
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepSpeedProvider : ICustomProgramStepProvider
    {
        int Speed { get; set; }
        int MinSpeed { get; }
        int MaxSpeed { get; }
        int DefaultSpeed { get; }
    }
}
