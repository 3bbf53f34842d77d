#region Using directives.

using System;
using System.Windows.Forms;
using GARTATEC.Images;

#endregion

namespace GARTATEC.View
{
    /// <summary>
    /// Represents the splash screen shown while the application starts.
    /// </summary>
    public partial class SplashScreen : Form
    {
        /// <summary>
        /// Creates and shows the splash screen with the application name and version.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
            picbSplashScreen.Image = Resources.SplashScreen;
            lblVersion.Text = String.Format("{0} Version {1}", ApplicationController.ApplicationName, ApplicationController.VersionString);
            // Show is called here, so creating the splash screen is enough to display it; DoEvents
            // lets it paint before the caller continues its blocking start-up work.
            Show();
            Application.DoEvents();
        }
    }
}
