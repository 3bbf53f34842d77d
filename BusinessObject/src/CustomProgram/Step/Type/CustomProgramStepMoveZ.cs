/*
 * Defines the automatic MoveZ step, which stores a target Z position, takes its limits and default
 * from CustomProgramStepPositionZProvider, and records the Z value into the running validation
 * data.
 */
using System;
using BusinessObject.CustomProgram.Step.Provider;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.MoveZ)]
	[CustomProgramStepMode(CustomProgramMode.Automatic)]
	public class CustomProgramStepMoveZ : CustomProgramStep, ICustomProgramStepPositionZProvider
	{
		/// <summary>
		/// -9999 marks a Z that has not been set. Once the step belongs to a program, the getter
		/// replaces it lazily with the provider's default.
		/// </summary>
		private const decimal _initZValue = -9999;

		public decimal DefaultPositionZ => _initZValue;

		[Data(true)]
		public int ReceivedRawPositionZ { get; set; } = -9999;
		[Data(true)]
		public int SentRawPositionZ { get; set; } = -9999;

		private decimal _positionZ = _initZValue;
		[Data(true)]
		public decimal PositionZ
		{
			get
			{
				// While CustomProgram is still null, the sentinel is returned unchanged, so
				// reading PositionZ before assignment yields -9999.
				if (_positionZ == _initZValue && CustomProgram != null)
				{
					_positionZ = CustomProgramStepPositionZProvider.Default(this);
				}

				return _positionZ;
			}
			set
			{
				if (_positionZ == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(PositionZ));

				_positionZ = value;
				RaisePropertyChanged(nameof(PositionZ));
			}
		}

		public decimal MinPositionZ => CustomProgramStepPositionZProvider.Min(this);
		public decimal MaxPositionZ => CustomProgramStepPositionZProvider.Max(this);

		public override string Summary => $"Z: {PositionZ}mm";

		protected override void ValidateInternal(ValidationData validationData)
		{
			// The provider validation runs first, so TotalPositionZ records the Z value as it
			// stands after that validation, before base validation runs.
			CustomProgramStepPositionZProvider.Validate(this);
			validationData.TotalPositionZ = PositionZ;
			base.ValidateInternal(validationData);
		}
	}
}
