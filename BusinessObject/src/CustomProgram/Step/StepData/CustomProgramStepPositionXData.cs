using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.StepData
{
	public class CustomProgramStepPositionXData : ICustomProgramStepPositionXData
	{
		public decimal MinPositionX => new decimal(-94.4);
		public decimal MaxPositionX => new decimal(94.4);

		private decimal _positionX;
		public decimal PositionX
		{
			get => _positionX;
			set
			{
				Validate(ref value);
				_positionX = value;
			}
		}

		private void Validate(ref decimal value)
		{
			MinMaxValidator.ValidateMinMaxValue(ref value, MinPositionX, MaxPositionX);

			// Clamped to ±94.4 first, then rounded to a multiple of 0.1.
			value = Math.Round(value, new decimal(0.1));
		}

		/// <summary>
		/// Well spacings for 24-, 96- and 384-well plates, and the nest A to B distance, in mm.
		/// </summary>
		public decimal Well24Plate => 18.0m;
		public decimal Well96Plate => 9.0m;
		public decimal Well384Plate => 4.5m;
		public decimal NestAToNestB => 160.0m;
	}
}
