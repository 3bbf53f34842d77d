/*
 * A step capability for an integer Y position with read-only lower and upper bounds.
 */
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepPositionYProvider : ICustomProgramStepProvider
    {
        int PositionY { get; set; }
        int MinPositionY { get; }
        int MaxPositionY { get; }
    }
}
