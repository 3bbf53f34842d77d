/*
 * Lists exception dialog buttons as bit flags, so one value can combine several buttons.
 */
namespace GARTATEC.View.HelperClasses
{
    using System;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    using Ionic.Zip;
    using DevComponents.DotNetBar;

    using LANGUAGE;


    using GARTATEC.Database;

    [Flags]
    internal enum ExceptionDialogButtons
    {
        /// <summary>
        /// Because None is zero, HasFlag(None) returns true for any value; Ok | Exit gives 5.
        /// </summary>
        None = 0,
        Ok = 1,
        Ignore = 2,
        Exit = 4
    }
}
