/*
 * Defines the pipetting-height step, whose limits come from
 * CustomProgramStepPipettingHeigthProvider and whose CurrentHeight is clamped to them during
 * validation, before base validation runs.
 */
using BusinessObject.CustomProgram.Step.Provider;
using System;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.PipettingHeight)]
	public class CustomProgramStepPipettingHeight : CustomProgramStep, ICustomProgramStepPipettingHeightProvider
	{
		private decimal _currentHeight;
		public override string Summary => $"Pipetting Height: {CurrentHeight}";

		/// <summary>
		/// Both bounds are zero unless the program's pipette is Mini96.
		/// </summary>
		public decimal MinHeigth => CustomProgramStepPipettingHeigthProvider.Min(this);
		public decimal MaxHeight => CustomProgramStepPipettingHeigthProvider.Max(this);

		[Data(true)]
		public decimal CurrentHeight
		{
			get => _currentHeight;
			set => Set(ref _currentHeight, value);
		}

		protected override void ValidateInternal(ValidationData validationData)
		{
			CustomProgramStepPipettingHeigthProvider.Validate(this);
			base.ValidateInternal(validationData);
		}
	}
}
