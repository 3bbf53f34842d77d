/*
 * Implementers adjust a volume in place through the ref parameter.
 */
namespace BusinessObject.CustomProgram.Step.StepDataManipulator
{
	public interface IVolumeManipulator
	{
		void CalculateVolume(ref decimal volume);
	}
}
