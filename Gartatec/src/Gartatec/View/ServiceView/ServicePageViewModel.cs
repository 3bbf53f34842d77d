/*
 * Declares ExitBatchMode, a parameterless delegate type with no return value.
 */
namespace GARTATEC.View.ServiceView
{
    public delegate void ExitBatchMode();
}
