/*
 * A step with a settable Volume; the volume provider validates it against the owning program's
 * limits, not these bounds.
 */
using System;
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepVolumeProvider : ICustomProgramStepProvider
    {
        Decimal Volume { get; set; }
        Decimal MinVolume { get; }
        Decimal MaxVolume { get; }
    }
}
