/*
 * Enumerates browser-style navigation commands that a content view can receive.
 */
namespace GARTATEC.View.HtmlContentView
{
    using System.Security.Permissions;
    using System.Windows.Forms;
    using GARTATEC.Config;
    using GARTATEC.HelperClasses;

    public enum NavigationRequest
    {
        /// <summary>
        /// Values are explicit and run from 0 to 6, so an unset field reads as Navigate.
        /// </summary>
        Navigate = 0,
        Stop = 1,
        GoBack = 2,
        GoForward = 3,
        GoHome = 4,
        GoSearch = 5,
        Refresh = 6
    }
}
