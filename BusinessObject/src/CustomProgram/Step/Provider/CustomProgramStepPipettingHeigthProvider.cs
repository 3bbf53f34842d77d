/*
 * Supplies the allowed pipetting-height range for a custom program step and clamps the step's
 * current height into that range. Min and Max return zero for any pipette other than Mini96. For
 * Mini96 the minimum is 10.0 and the maximum depends on the program's volume type. Validate copies
 * CurrentHeight, clamps the copy with MinMaxValidator, and writes it back only when it changed, so
 * an in-range height causes no setter call.
 */
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Provider
{
	public static class CustomProgramStepPipettingHeigthProvider
	{
		private static readonly decimal _Min_MINI96 = 10.0m;

		private static readonly decimal _Max_MINI96_12_5 = 173.0m;
		private static readonly decimal _Max_MINI96_125 = 173.0m;
		private static readonly decimal _Max_MINI96_300 = 176.0m;
		private static readonly decimal _Max_MINI96_1250 = 176.0m;

		/// <summary>
		/// A volume other than 12.5, 125, 300 or 1250 matches no branch and leaves the maximum at
		/// zero. For example, 300 gives 176.0.
		/// </summary>
		private static decimal HandleMini96(ICustomProgramStepPipettingHeightProvider step)
		{
			var value = default(decimal);

			if (step.CustomProgram.VolumeType.Volume == 12.5m)
			{
				value = _Max_MINI96_12_5;
			}
			else if (step.CustomProgram.VolumeType.Volume == 125)
			{
				value = _Max_MINI96_125;
			}
			else if (step.CustomProgram.VolumeType.Volume == 300)
			{
				value = _Max_MINI96_300;
			}
			else if (step.CustomProgram.VolumeType.Volume == 1250)
			{
				value = _Max_MINI96_1250;
			}

			return value;
		}

		public static decimal Min(ICustomProgramStepPipettingHeightProvider step)
		{
			if (step.CustomProgram.PipetteId == PipetteId.Mini96) { return _Min_MINI96; }

			return decimal.Zero;
		}
		public static decimal Max(ICustomProgramStepPipettingHeightProvider step)
		{
			if (step.CustomProgram.PipetteId == PipetteId.Mini96) { return HandleMini96(step); }

			return decimal.Zero;
		}

		public static void Validate(ICustomProgramStepPipettingHeightProvider step)
		{
			var currentHeight = step.CurrentHeight;
			MinMaxValidator.ValidateMinMaxValue(ref currentHeight, Min(step), Max(step));
			if (step.CurrentHeight != currentHeight)
			{
				step.CurrentHeight = currentHeight;
			}
		}
	}
}
