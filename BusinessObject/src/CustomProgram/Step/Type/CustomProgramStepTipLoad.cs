/*
 * Defines the automatic tip-load step, which flags a load while a tip is already recorded as
 * loaded.
 */
using System;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.TipLoad)]
	[CustomProgramStepMode(CustomProgramMode.Automatic)]
	public class CustomProgramStepTipLoad : CustomProgramStep
	{
		public override string Summary => $"";

		protected override void ValidateInternal(ValidationData validationData)
		{
			if (validationData.TipLoaded)
			{
				validationData.AddError(StepErrorType.TipAlreadyLoaded, this);
			}
			// A tip is then marked as loaded and the accumulated volume is reset to zero.
			validationData.TipLoaded = true;
			validationData.TotalVolume = 0;
		}
	}
}
