/*
 * Bounds a step's Tracking to 0 to 40 and folds tracking into a running Z total held by
 * ValidationData. The second Validate is called step by step, so each aspirate or dispense moves
 * the shared TotalPositionZ that later steps see.
 */
using System;

namespace BusinessObject.CustomProgram.Step.Provider
{
  public static class CustomProgramStepTrackingProvider
  {
    public static readonly Decimal Max = 40.0M;
    public static readonly Decimal Min = 0.0M;
    public static readonly Decimal Default = 0.0M;

    public static void Validate(ICustomProgramStepTrackingProvider step)
    {
      Decimal tracking = step.Tracking;
      BusinessObject.HelperClasses.MinMaxValidator.ValidateMinMaxValue(ref tracking, CustomProgramStepTrackingProvider.Min, CustomProgramStepTrackingProvider.Max);
      step.Tracking = tracking;
    }

    public static void Validate(CustomProgramStep step, ValidationData validator)
    {
      // The cast throws InvalidCastException if the step does not implement the tracking
      // interface.
      ICustomProgramStepTrackingProvider stepTrackingProvider = (ICustomProgramStepTrackingProvider) step;
      Decimal totalPositionZ = validator.TotalPositionZ;
      switch (step.ActionId)
      {
        case ActionId.Aspirate:
          // Aspirate lowers the total and dispense raises it; other actions leave it as it was.
          // For example, a total of 10 with an aspirate tracking of 2.5 becomes 7.5.
          totalPositionZ -= stepTrackingProvider.Tracking;
          break;
        case ActionId.Dispense:
          totalPositionZ += stepTrackingProvider.Tracking;
          break;
      }
      validator.TotalPositionZ = totalPositionZ;
    }
  }
}
