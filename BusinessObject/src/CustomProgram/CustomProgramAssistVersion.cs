/*
 * Standard is 1 and Plus is 2, so the default value 0 has no name.
 */
namespace BusinessObject.CustomProgram
{
  public enum CustomProgramAssistVersion
  {
    Standard = 1,
    Plus = 2,
  }
}
