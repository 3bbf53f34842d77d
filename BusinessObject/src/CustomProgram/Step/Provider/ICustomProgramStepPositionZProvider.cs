/*
 * A step capability for a decimal Z position with read-only bounds, reaching its program through
 * CustomProgram.
 */
using System;
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepPositionZProvider : ICustomProgramStepProvider
    {
        Decimal PositionZ { get; set; }
        Decimal MinPositionZ { get; }
        Decimal MaxPositionZ { get; }
    }
}
