/*
 * Manual is 0 and Automatic is 1, while All takes -1 and so never clashes with either.
 */
namespace BusinessObject.CustomProgram
{
  public enum CustomProgramMode
  {
    All = -1, // 0xFFFFFFFF
    Manual = 0,
    Automatic = 1,
  }
}
