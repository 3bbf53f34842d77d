/*
 * Three column detent settings with fixed numbers: Off is 0, A is 1, B is 2.
 */
namespace BusinessObject.CustomProgram.Step.Type
{
	public enum ColumnDetent
	{
		Off = 0,
		A = 1,
		B = 2
	}
}
