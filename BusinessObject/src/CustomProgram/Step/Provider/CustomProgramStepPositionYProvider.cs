/*
 * Holds fixed Y-position limits of -28000 to 28000 with a default of 0, whatever step is passed
 * in, and offers a clamping validation and an error-reporting validation.
 */
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Provider
{
	public static class CustomProgramStepPositionYProvider
	{
		private const int _DEFAULT_ASSIST_PLUS = 0;
		private const int _Min_ASSIST_PLUS = -28000;
		private const int _Max_ASSIST_PLUS = 28000;

		public static int Max(ICustomProgramStepPositionYProvider step) { return _Max_ASSIST_PLUS; }
		public static int Min(ICustomProgramStepPositionYProvider step) { return _Min_ASSIST_PLUS; }
		public static int Default(ICustomProgramStepPositionYProvider step) { return _DEFAULT_ASSIST_PLUS; }

		public static void Validate(ICustomProgramStepPositionYProvider step)
		{
			// Clamps the step's PositionY into the allowed range.
			var positionY = step.PositionY;
			MinMaxValidator.ValidateMinMaxValue(ref positionY, Min(step), Max(step));
			// The value is written back even when clamping left it unchanged.
			step.PositionY = positionY;
		}

		/// <summary>
		/// This checks the accumulated TotalPositionY in the validation data, not the step's own
		/// PositionY, and only for assist programs or Viaflo96 pipettes. An out-of-range total adds
		/// an underload or overload error rather than being clamped. The cast throws
		/// InvalidCastException if the step does not implement ICustomProgramStepPositionYProvider.
		/// </summary>
		public static void Validate(CustomProgramStep step, ValidationData validator)
		{
			var provider = (ICustomProgramStepPositionYProvider)step;
			if (provider.CustomProgram.IsAssistCustomProgram || provider.CustomProgram.PipetteId == PipetteId.Viaflo96)
			{
				if (validator.TotalPositionY < Min(provider))
				{
					validator.AddError(StepErrorType.YPositionUnderload, step);
				}

				if (validator.TotalPositionY > Max(provider))
				{
					validator.AddError(StepErrorType.YPositionOverload, step);
				}
			}
		}
	}
}
