/*
 * A step with a decimal Tracking and its bounds; aspirate and dispense validation move the running
 * Z total by it.
 */
using System;
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepTrackingProvider : ICustomProgramStepProvider
    {
        Decimal Tracking { get; set; }
        Decimal MinTracking { get; }
        Decimal MaxTracking { get; }
    }
}
