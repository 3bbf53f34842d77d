/*
 * Declares SwitchUIMode, a parameterless delegate type with no return value.
 */
namespace GARTATEC.View.ServiceView
{
    using System.Windows.Forms;

    using GARTATEC.View.PipetteView;

    public delegate void SwitchUIMode();
}
