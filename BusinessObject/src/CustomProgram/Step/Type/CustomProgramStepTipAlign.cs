using System.Globalization;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type
{
	/// <summary>
	/// Tip alignment at position A and/or B with one strength for both; the column detent can only
	/// point at a position that is on.
	/// </summary>
	[CustomProgramStepAction(ActionId.TipAlign)]
	[CustomProgramStepMode(CustomProgramMode.Manual)]
	public class CustomProgramStepTipAlign : CustomProgramStep
	{
		private bool _positionA;
		private bool _positionB;
		private ColumnDetent _columnDetent;
		private int _alignmentStrength = 1;

		[Data(false)]
		public bool PositionA
		{
			get => _positionA;
			set
			{
				// Turning a position off also clears a detent that pointed at it.
				if (Set(ref _positionA, value) && !value && ColumnDetent == ColumnDetent.A)
					ColumnDetent = ColumnDetent.Off;
			}
		}

		[Data(false)]
		public bool PositionB
		{
			get => _positionB;
			set
			{
				if (Set(ref _positionB, value) && !value && ColumnDetent == ColumnDetent.B)
					ColumnDetent = ColumnDetent.Off;
			}
		}

		[Data(false)]
		public ColumnDetent ColumnDetent
		{
			get => _columnDetent;
			set
			{
				// Choosing detent A or B turns that position on.
				if (!Set(ref _columnDetent, value)) return;
				if (value == ColumnDetent.A) PositionA = true;
				if (value == ColumnDetent.B) PositionB = true;
			}
		}

		[Data(false)]
		public int AlignmentStrength
		{
			get => _alignmentStrength;
			set => Set(ref _alignmentStrength, value);
		}

		public int MinAlignmentStrength => 1;
		public int MaxAlignmentStrength => 3;

		protected override void ValidateInternal(ValidationData validationData)
		{
			AlignmentStrength = MinMaxValidator.ValidateMinMaxValue(AlignmentStrength, MinAlignmentStrength, MaxAlignmentStrength);
			base.ValidateInternal(validationData);
		}

		/// <summary>
		/// E.g. "A (Col) B 2" for both positions, the detent at A and strength 2; "Off" when neither
		/// position is on.
		/// </summary>
		public override string Summary
		{
			get
			{
				if (!PositionA && !PositionB) return "Off";
				var text = string.Empty;
				if (PositionA) text += ColumnDetent == ColumnDetent.A ? "A (Col) " : "A ";
				if (PositionB) text += ColumnDetent == ColumnDetent.B ? "B (Col) " : "B ";
				return text + AlignmentStrength.ToString(CultureInfo.InvariantCulture);
			}
		}
	}
}
