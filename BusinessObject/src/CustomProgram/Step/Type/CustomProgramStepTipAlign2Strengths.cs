/*
 * Defines a manual tip-alignment step with two positions, A and B, each with its own strength,
 * plus a column detent that can be tied to one of them. The setters keep these consistent.
 * Clearing a position sets the detent back to Off if it pointed at that position. Setting the
 * detent to A or B switches that position on. An explicit conversion builds this step from a
 * single-strength CustomProgramStepTipAlign, and Summary renders the enabled positions as text.
 */
using System.Globalization;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.TipAlign2Strengths)]
	[CustomProgramStepMode(CustomProgramMode.Manual)]
	public class CustomProgramStepTipAlign2Strengths : CustomProgramStep
	{
		private bool _positionA = false;
		[Data(false)]
		public bool PositionA
		{
			get => _positionA;
			set
			{
				if (_positionA == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(PositionA));
				_positionA = value;

				// The check runs after the field is stored but before PropertyChanged, so a detent
				// reset raises its own notifications nested inside this one.
				ValidatePosition(_positionA, ColumnDetent.A);

				RaisePropertyChanged(nameof(PositionA));
			}
		}

		private bool _positionB = false;
		[Data(false)]
		public bool PositionB
		{
			get => _positionB;
			set
			{
				if (_positionB == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(PositionB));
				_positionB = value;

				ValidatePosition(_positionB, ColumnDetent.B);

				RaisePropertyChanged(nameof(PositionB));
			}
		}

		private ColumnDetent _columnDetent;
		[Data(false)]
		public ColumnDetent ColumnDetent
		{
			get => _columnDetent; set
			{
				if (_columnDetent == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(ColumnDetent));
				_columnDetent = value;

				// Switching on the matching position here cannot loop back, because
				// ValidatePosition only acts when a position is cleared.
				ValidateColumnDetent();

				RaisePropertyChanged(nameof(ColumnDetent));
			}
		}

		private int _alignmentStrengthA = 1;
		[Data(false)]
		public int AlignmentStrengthA
		{
			get => _alignmentStrengthA;
			set
			{
				if (_alignmentStrengthA == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(AlignmentStrengthA));
				// No clamping is done here. MinAlignmentStrengthA and MaxAlignmentStrengthA only
				// expose the 1–3 range.
				_alignmentStrengthA = value;
				RaisePropertyChanged(nameof(AlignmentStrengthA));
			}
		}
		private int _alignmentStrengthB = 1;
		[Data(false)]
		public int AlignmentStrengthB
		{
			get => _alignmentStrengthB;
			set
			{
				if (_alignmentStrengthB == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(AlignmentStrengthB));
				_alignmentStrengthB = value;
				RaisePropertyChanged(nameof(AlignmentStrengthB));
			}
		}
		public int MinAlignmentStrengthA => 1;
		public int MaxAlignmentStrengthA => 3;
		public int MinAlignmentStrengthB => 1;
		public int MaxAlignmentStrengthB => 3;

		private void ValidatePosition(bool position, ColumnDetent assoziatedDetent)
		{
			if (!position && ColumnDetent == assoziatedDetent)
			{
				ColumnDetent = ColumnDetent.Off;
			}
		}
		private void ValidateColumnDetent()
		{
			if (ColumnDetent == ColumnDetent.A && !PositionA)
			{
				PositionA = true;
			}
			if (ColumnDetent == ColumnDetent.B && !PositionB)
			{
				PositionB = true;
			}
		}
		public static explicit operator CustomProgramStepTipAlign2Strengths(CustomProgramStepTipAlign obj)
		{
			// The single source strength is copied into both A and B. Initializer assignments run
			// in order, so PositionA and PositionB are already set when ColumnDetent is assigned
			// and checks them.
			return new CustomProgramStepTipAlign2Strengths
			{
				AlignmentStrengthA = obj.AlignmentStrength,
				AlignmentStrengthB = obj.AlignmentStrength,
				Id = obj.Id,
				SortId = obj.SortId,
				PositionA = obj.PositionA,
				PositionB = obj.PositionB,
				ColumnDetent = obj.ColumnDetent,
				CustomProgram = obj.CustomProgram,
			};
		}

		public override string Summary
		{
			get
			{
				// For example, PositionA on with strength 2 and ColumnDetent A, plus PositionB on
				// with strength 3, gives "A 2 (Col) B 3". With neither position on, the text stays
				// "Off".
				var text = "Off";

				if (PositionA)
				{
					ExtendSummary(ref text, "A");
					ExtendSummary(ref text, AlignmentStrengthA.ToString(CultureInfo.InvariantCulture));
					if (ColumnDetent == ColumnDetent.A)
					{
						ExtendSummary(ref text, "(Col)");
					}

				}
				if (PositionB)
				{
					ExtendSummary(ref text, "B");
					ExtendSummary(ref text, AlignmentStrengthB.ToString(CultureInfo.InvariantCulture));
					if (ColumnDetent == ColumnDetent.B)
					{
						ExtendSummary(ref text, "(Col)");
					}

				}

				return text;
			}
		}
		private void ExtendSummary(ref string text, string extendText)
		{
			// The "Off" placeholder is dropped on the first extension, so it never appears next to
			// a position.
			if (text == "Off")
			{
				text = string.Empty;
			}
			if (!string.IsNullOrEmpty(text))
			{
				text += " ";
			}
			text += extendText;
		}
	}
}
