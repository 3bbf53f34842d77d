/*
 * Implementers adjust a Z position in place through the ref parameter.
 */
namespace BusinessObject.CustomProgram.Step.StepDataManipulator
{
	public interface IPositionZManipulator
	{
		void CalculatePositionZ(ref decimal position);
	}
}
