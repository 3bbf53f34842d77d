/*
 * Checks step volumes against the owning program's limits. GetError judges a running total volume,
 * and Validate adjusts and rounds one step's Volume. Both use GetMin and GetMax, and Validate also
 * uses GetExtMin and GetExtMax. Each getter falls back to 0 or 5000 when the step has no program.
 */
using System;

namespace BusinessObject.CustomProgram.Step.Provider
{
  public static class CustomProgramStepVolumeProvider
  {
    private static readonly Decimal GenericMinValue = 0.0M;
    private static readonly Decimal GenericMaxValue = 5000M;

    public static StepErrorType GetError(
      ICustomProgramStepVolumeProvider step,
      Decimal totalVolume)
    {
      // Underload is tested against 0, not GetMin, and before overload. With a max of 300, a total
      // of 300 gives None because the overload test is strict, while a total of -1 gives
      // VolumeUnderload.
      Decimal max = CustomProgramStepVolumeProvider.GetMax(step);
      if (totalVolume < 0.0M)
        return StepErrorType.VolumeUnderload;
      return totalVolume > max ? StepErrorType.VolumeOverload : StepErrorType.None;
    }

    public static void Validate(ICustomProgramStepVolumeProvider step, ValidationData validationData)
    {
      // Returning here also protects the later VolumeType reads and the rounding from a null
      // reference.
      if (step.CustomProgram == null || step.CustomProgram.VolumeType == null)
        return;
      Decimal min = CustomProgramStepVolumeProvider.GetMin(step);
      Decimal max = CustomProgramStepVolumeProvider.GetMax(step);
      Decimal volume = step.Volume;
      // With ExtendedVolume set, the volume is left entirely as entered, neither bounded nor
      // rounded.
      if (step.CustomProgram.ExtendedVolume)
        return;
      // A value outside min..max goes through the validator with those bounds. Any other value
      // goes through it with the extended bounds instead.
      if (volume > max || volume < min)
        BusinessObject.HelperClasses.MinMaxValidator.ValidateMinMaxValue(ref volume, min, max);
      else if (volume <= CustomProgramStepVolumeProvider.GetExtMax(step) || volume >= CustomProgramStepVolumeProvider.GetExtMin(step))
        BusinessObject.HelperClasses.MinMaxValidator.ValidateMinMaxValue(ref volume, CustomProgramStepVolumeProvider.GetExtMin(step), CustomProgramStepVolumeProvider.GetExtMax(step));
      // The result is rounded to the volume type's StepFine before it is stored.
      step.Volume = BusinessObject.HelperClasses.Math.Round(volume, step.CustomProgram.VolumeType.StepFine);
    }

    public static Decimal GetMin(ICustomProgramStepVolumeProvider step)
    {
      return step.CustomProgram != null ? step.CustomProgram.MinVolume : Decimal.Zero;
    }

    public static Decimal GetMax(ICustomProgramStepVolumeProvider step)
    {
      // The 5000 fallback here and in GetExtMax matches GenericMaxValue.
      return step.CustomProgram != null ? step.CustomProgram.MaxVolume : 5000M;
    }

    public static Decimal GetExtMin(ICustomProgramStepVolumeProvider step)
    {
      return step.CustomProgram != null ? step.CustomProgram.VolumeType.ExtendedMin : Decimal.Zero;
    }

    public static Decimal GetExtMax(ICustomProgramStepVolumeProvider step)
    {
      return step.CustomProgram != null ? step.CustomProgram.VolumeType.ExtendedMax : 5000M;
    }
  }
}
