/*
 * Represents the application's own entry in the update list, checking and downloading through a
 * GartatecUpdateManager. After a download it installs only once the user confirms that the
 * application will close.
 */
using System;
using System.Windows.Forms;
using GARTATEC.Download;
using UTILS.Logging;

namespace GARTATEC.View.UpdateView
{ 
    internal class UpdateItemGartatecViewModel : UpdateItemViewModel
    {
        public UpdateItemGartatecViewModel(ApplicationController context) : base(context)
        {
            // Sets Name now, so it is filled before the view is built; the View getter calls
            // SetLanguage again and on each language change.
            SetLanguage();
        }

        protected override UpdateManager CreateDownloadManager()
        {
            return new GartatecUpdateManager(DownloadManager.SpecialFolder.Application, Context);
        }

        public override void SetLanguage()
        {
            base.SetLanguage();

            Name = LanguageManager[LANGUAGE.TEXT.TEXT_GARTATEC];
        }

        protected override void OnNoUpdateFound(object sender, EventArgs e)
        {
            base.OnNoUpdateFound(sender, e);
            // Shows the running version string as it is, not through GetFormatedVersion.
            UpdateProgress("V" + ApplicationController.VersionString, true, false);
        }

        protected override void OnUpdateFound(object sender, EventArgs e)
        {
            // Unlike the base implementation, the server version is shown unformatted here.
            UpdateProgress("V" + UpdateManager.ServerVersion, true, false);
        }

        protected override void OnDownloadComplete(object sender, DownloadCompletedEventArgs e)
        {
            base.OnDownloadComplete(sender, e);
            OnUpdateFound(this, new EventArgs());

            // Answering No leaves the server version displayed and skips Install; the cast holds
            // because CreateDownloadManager returns a GartatecUpdateManager.
            if (Context.Show(String.Format(LanguageManager[LANGUAGE.TEXT.TEXT_InstallingTheNewVersionWillClose0Continue], ApplicationController.ApplicationName), ApplicationController.ApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;
            UpdateProgress(String.Format(LanguageManager[LANGUAGE.TEXT.TEXT_InstallingNewVersion0WillBeClosed], ApplicationController.ApplicationName), false, true);
            ((GartatecUpdateManager) UpdateManager).Install();
        }

        protected override void OnDownloadError(object sender, DownloadExceptionEventArgs e)
        {
            base.OnDownloadError(sender, e);

            UpdateProgress(String.Format(LanguageManager[LANGUAGE.TEXT.TEXT_AnErrorOccurredDuringTheDownloadPleaseTryAgain], ApplicationController.ApplicationName), false, false);
        }
    }
}
