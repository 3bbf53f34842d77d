/*
 * Represents one firmware entry of the update list. The base class builds the
 * FirmwareUpdateManager on first use of UpdateManager and routes its check and download events to
 * these overrides. Each override calls UpdateProgress to set the version text, the button
 * visibility and the progress state.
 */
using System;
using System.Windows.Forms;
using GARTATEC.Download;
using UTILS.Logging;

namespace GARTATEC.View.UpdateView
{ 
    internal class UpdateItemFirmwareViewModel : UpdateItemViewModel
    {
        private readonly int _firmwareId;
        private readonly bool _isBaseUnit;

        public UpdateItemFirmwareViewModel(ApplicationController context, string pipetteTypeName, string generation, string specText, int firmwareId, bool isbaseUnit = false) : base(context)
        {
            Name = pipetteTypeName;
            Generation = generation;
            Details = specText;
            _firmwareId = firmwareId;
            _isBaseUnit = isbaseUnit;
        }

        protected override UpdateManager CreateDownloadManager()
        {
            return new FirmwareUpdateManager(_firmwareId, _isBaseUnit, Context);
        }

        protected override void OnNoUpdateFound(object sender, EventArgs e)
        {
            base.OnNoUpdateFound(sender, e);
            // The base call has already emptied the button label, which disables the button. A
            // local version of 0.0 counts as none, so 1.5 shows "V1.05" (minor padded to two
            // digits) and 0.0 shows "-".
            if (UpdateManager.LatestLocalVersion.Major != 0 || UpdateManager.LatestLocalVersion.Minor != 0)
            {
                UpdateProgress("V" + GetFormatedVersion(UpdateManager.LatestLocalVersion), true, false);
            }
            else
            {
                UpdateProgress("-", true, false);
            }
        }

        protected override void OnUpdateFound(object sender, EventArgs e)
        {
            UpdateProgress("V" + GetFormatedVersion(UpdateManager.ServerVersion), true, false);
        }

        /// <summary>
        /// The base call empties the button label, so the server version shown afterwards comes
        /// with a visible but disabled button.
        /// </summary>
        protected override void OnDownloadComplete(object sender, DownloadCompletedEventArgs e)
        {
            base.OnDownloadComplete(sender, e);

            OnUpdateFound(this, new EventArgs());
        }

        protected override void OnDownloadError(object sender, DownloadExceptionEventArgs e)
        {
            base.OnDownloadError(sender, e);

            UpdateProgress(String.Format(LanguageManager[LANGUAGE.TEXT.TEXT_AnErrorOccurredDuringTheDownloadPleaseTryAgain], ApplicationController.ApplicationName), false, false);
        }
    }
}
