/*
 * Step data with a settable X position, marked Data(true), and read-only minimum and maximum
 * bounds.
 */
namespace BusinessObject.CustomProgram.Step.StepData
{
	public interface ICustomProgramStepPositionXData
	{
		[Data(true)]
		decimal PositionX { get; set; }
		decimal MinPositionX { get; }
		decimal MaxPositionX { get; }
	}
}
