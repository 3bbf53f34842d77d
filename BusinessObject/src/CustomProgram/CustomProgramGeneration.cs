/*
 * Three program generations numbered 1 to 3; a default-initialized value is 0, which has no name.
 */
namespace BusinessObject.CustomProgram
{
    public enum CustomProgramGeneration
    {
        Generation1 = 1,
        Generation2 = 2,
        Generation3 = 3
    }
}
