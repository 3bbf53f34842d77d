/*
 * Defines the automatic tip-change step, which only adds errors: one when volume is still held,
 * and one when the next step is not a MoveAbsolute.
 */
using System;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.TipChange)]
	[CustomProgramStepMode(CustomProgramMode.Automatic)]
	public class CustomProgramStepTipChange : CustomProgramStep
	{
		public override string Summary => $"";

		protected override void ValidateInternal(ValidationData validationData)
		{
			if (validationData.TotalVolume > 0)
			{
				validationData.AddError(StepErrorType.BlowOutWithVolume, this);
			}
			// For the last step, idx equals Count, so the next-step check is skipped.
			var idx = CustomProgram.Steps.IndexOf(this) + 1;
			if (CustomProgram.Steps.Count > idx && CustomProgram.Steps[idx].ActionId != ActionId.MoveAbsolute)
			{
				validationData.AddError(StepErrorType.NextStepShouldBeMoveAbsolute, this);
			}
			base.ValidateInternal(validationData);
		}
	}
}
