/*
 * Declares a parameterless void delegate; inside this namespace it takes precedence over
 * System.Action.
 */
namespace GARTATEC.HelperClasses
{
    using System;
    using System.Windows.Forms;

    public delegate void Action();
}
