/*
 * Implementers adjust an X position in place through the ref parameter.
 */
namespace BusinessObject.CustomProgram.Step.StepDataManipulator
{
	public interface IPositionXManipulator
	{
		void CalculatePositionX(ref decimal position);
	}
}
