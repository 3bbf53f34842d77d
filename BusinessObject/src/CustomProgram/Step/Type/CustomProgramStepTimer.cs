/*
 * Defines a delay step whose Delay counts minutes when Unit is true and seconds otherwise. The
 * Delay setter clamps to 1–60 minutes or 0–59 seconds, using the Unit in effect at the time of the
 * set, so Unit should be set before Delay. Changing Unit later does not reclamp an existing Delay.
 */
using System;
using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Type
{
	[CustomProgramStepAction(ActionId.Timer)]
	public class CustomProgramStepTimer : CustomProgramStep
	{
		private const int MIN_SECOND_DELAY = 0;
		private const int MAX_SECOND_DELAY = 59;
		private const int MIN_MINUTE_DELAY = 1;
		private const int MAX_MINUTE_DELAY = 60;

		public int MinDelay
		{
			get
			{
				if (Unit)
				{
					return MIN_MINUTE_DELAY;
				}
				return MIN_SECOND_DELAY;
			}
		}
		public int MaxDelay
		{
			get
			{
				if (Unit)
				{
					return MAX_MINUTE_DELAY;
				}
				return MAX_SECOND_DELAY;
			}
		}

		[Data(true)]
		public bool Unit
		{
			get { return _unit; }
			set
			{
				// The MinDelay and MaxDelay notifications are raised too because both are derived
				// from Unit. There is no equality check, so all six events fire even when Unit
				// does not change.
				RaisePropertyChanging(nameof(Unit));
				RaisePropertyChanging(nameof(MinDelay));
				RaisePropertyChanging(nameof(MaxDelay));
				_unit = value;
				RaisePropertyChanged(nameof(Unit));
				RaisePropertyChanged(nameof(MinDelay));
				RaisePropertyChanged(nameof(MaxDelay));
			}
		}

		private int _delay = 999;
		[Data(true)]
		public int Delay
		{
			get
			{
				// A stored value above 60, such as the initial 999, is replaced by 10 on first
				// read. This replacement raises no change notification.
				if (_delay > MAX_MINUTE_DELAY)
				{
					//Conversion from older version... Delay was set to 999.
					_delay = 10;
				}
				return _delay;
			}
			set
			{
				if (Unit) { MinMaxValidator.ValidateMinMaxValue(ref value, MIN_MINUTE_DELAY, MAX_MINUTE_DELAY); }
				else { MinMaxValidator.ValidateMinMaxValue(ref value, MIN_SECOND_DELAY, MAX_SECOND_DELAY); }
				if (_delay == value)
				{
					return;
				}
				RaisePropertyChanging(nameof(Delay));

				_delay = value;
				RaisePropertyChanged(nameof(Delay));
			}
		}

		public override string Summary => $"{Delay} {(Unit ? "min" : "sec")}";

		private bool _unit;
	}
}
