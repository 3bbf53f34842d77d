/*
 * A step capability for a settable CurrentHeight that sits between the read-only MinHeigth and
 * MaxHeight.
 */
using System;
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepPipettingHeightProvider : ICustomProgramStepProvider
    {
        Decimal MinHeigth { get; }
        Decimal MaxHeight { get; }
        Decimal CurrentHeight { get; set; }
    }
}
