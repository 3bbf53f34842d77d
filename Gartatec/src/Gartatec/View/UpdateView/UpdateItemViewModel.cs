using System;
using System.Drawing;
using System.Windows.Forms;
using GARTATEC.Download;
using UTILS;
using UTILS.Logging;
using GARTATEC.Properties;

namespace GARTATEC.View.UpdateView
{
    /// <summary>
    /// One entry in the update list: it checks, downloads and reports one item. Subclasses supply
    /// the manager and the text for each outcome.
    /// </summary>
    internal abstract class UpdateItemViewModel : ViewModel
    {
        private UpdateManager _updateManager;

        private Image _image;

        private string _version;

        private bool _downloadButtonVisible;

        private string _downloadButtonText;

        private bool _isUpdateProgressWorking;

        /// <summary>
        /// Always needs to be overridden to create an <see cref="UpdateManager"/> for specific devices or Gartatec.
        /// </summary>
        /// <returns>A new <see cref="UpdateManager"/> for specific devices or Gartatec.</returns>
        protected abstract UpdateManager CreateDownloadManager();

        protected UpdateItemViewModel(ApplicationController context) : base(context)
        {
            DownloadCommand = new RelayCommand(OnDownloadCommandExecuted);
            // LanguageManager can be null here, so the label falls back to empty, which also
            // leaves the button disabled.
            DownloadButtonText = LanguageManager?[LANGUAGE.TEXT.TEXT_Download] ?? string.Empty;
        }

        /// <summary>
        /// <see cref="UpdateManager"/> that does checks for new versions on the webserver.
        /// </summary>
        public UpdateManager UpdateManager
        {
            get
            {
                if (_updateManager == null)
                {
                    // Created on first access and the events are wired once, so every later access
                    // shares the same manager and handlers.
                    _updateManager = CreateDownloadManager();
                    _updateManager.UpdateFound += OnUpdateFound;
                    _updateManager.NoUpdateFound += OnNoUpdateFound;
                    _updateManager.DownloadCompleted += OnDownloadComplete;
                    _updateManager.DownloadError += OnDownloadError;
                }

                return _updateManager;
            }
        }

        /// <summary>
        /// The used image for this entry.
        /// May represent the owner company, base or a device.
        /// </summary>
        public Image Image
        {
            get => _image;

            set => Set(ref _image, value);
        }

        /// <summary>
        /// Client Software name / device name.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Generation of the device.
        /// </summary>
        public string Generation { get; protected set; }

        /// <summary>
        /// Details string
        /// </summary>
        public string Details { get; protected set; }

        /// <summary>
        /// Versionstring that is displayed in the view.
        /// </summary>
        public string Version
        {
            get => _version;
            protected set => Set(ref _version, value);
        }

        /// <summary>
        /// Indicates if the download button should be visible
        /// </summary>
        public bool DownloadButtonVisible
        {
            get => _downloadButtonVisible;

            set => Set(ref _downloadButtonVisible, value);
        }

        /// <summary>
        /// Shows if the download button should be enabled.
        /// Is "false" if no download is available.
        /// </summary>
        public bool DownloadButtonEnabled => DownloadButtonText != "";

        /// <summary>
        /// Label of the download button.
        /// Empty if no download is available.
        /// </summary>
        public string DownloadButtonText
        {
            get => _downloadButtonText;

            set
            {
                // Raises the change for DownloadButtonEnabled too, because it is derived from this
                // property.
                if (Set(ref _downloadButtonText, value))
                    OnPropertyChanged("DownloadButtonEnabled");
            }
        }

        /// <summary>
        /// Sets update progress window and starts update procedure if no update is currently in progress.
        /// </summary>
        public void StartUpdate()
        {
            // Skips a new check while a check or download is still marked as in progress.
            if (IsUpdateProgressWorking)
                return;

            // UpdateProgress already sets the working flag to true; the synchronous send below
            // sets it again on the GUI thread before the check starts.
            // The label, cleared when no update was found or after a download, is set again, so
            // that an update this check finds can be downloaded.
            DownloadButtonText = LanguageManager?[LANGUAGE.TEXT.TEXT_Download] ?? string.Empty;
            UpdateProgress(LanguageManager[LANGUAGE.TEXT.TEXT_SearchingForUpdates], false, true);
            Context.GuiSyncContext.Send(state => IsUpdateProgressWorking = true, null);
            UpdateManager.CheckForUpdate();
        }

        protected virtual void OnNoUpdateFound(object sender, EventArgs e)
        {
            // No update means nothing to download, so the button is disabled by clearing its
            // label.
            DownloadButtonText = "";
        }

        protected virtual void OnUpdateFound(object sender, EventArgs e)
        {
            UpdateProgress("V" + GetFormatedVersion(UpdateManager.ServerVersion), true, false);
        }

        protected virtual void OnDownloadComplete(object sender, DownloadCompletedEventArgs e)
        {
            // After a download the button is disabled so the same update is not fetched twice.
            DownloadButtonText = "";
        }

        protected virtual void OnDownloadError(object sender, DownloadExceptionEventArgs e)
        {
            Context.EventManager.LogException(e.Exception, EventManager.Event.HandledException);
            // The sender and file name are logged so the failing entry and file can be found in
            // the log.
            Logger.Instance().Write(LogLevel.Error, string.Format("Updater: {0} / {1} ({2})", sender, e.Exception.Message, e.Filename));
        }

        /// <summary>
        /// The update is in progress.
        /// </summary>
        public bool IsUpdateProgressWorking
        {
            get => _isUpdateProgressWorking;
            set => Set(ref _isUpdateProgressWorking, value);
        }

        /// <summary>
        /// Sets the progressbar and a title.
        /// </summary>
        /// <param name="text">Title of the progressbar.</param>
        /// <param name="installVisible">Indicates if the download button should be visible.</param>
        /// <param name="progressWorking">Indicates if the progress bar is working, result may be unknown.</param>
        protected void UpdateProgress(string text, bool installVisible, bool progressWorking)
        {
            Version = text;
            DownloadButtonVisible = installVisible;
            // Setting this to false also allows StartUpdate to run again.
            IsUpdateProgressWorking = progressWorking;
        }

        /// <summary>
        /// Returns the given <see cref="System.Version"/> as a String in the form "[major].[minor]" or "[major].[minor].[build]" depending on the saved <see cref="Settings.Test"/>.
        /// </summary>
        /// <param name="ver">Version that will be formatted.</param>
        /// <returns>Formatted version string.</returns>
        internal string GetFormatedVersion(Version ver)
        {
            return GetFormatedVersion(ver, Settings.Default.Test);
        }

        /// <summary>
        /// Returns the given <see cref="System.Version"/> as a String in the form "[major].[minor]" or "[major].[minor].[build]" as specified.
        /// </summary>
        /// <param name="ver">Version that will be formatted.</param>
        /// <param name="showBuild">Indicates if the build of the version should be shown too.</param>
        /// <returns>Formatted version string.</returns>
        internal string GetFormatedVersion(Version ver, bool showBuild)
        {
            // Minor is padded to two digits: Version 2.5.3 gives "2.05", or "2.05.03" with the
            // build shown.
            string formatedVersion = string.Format("{0}.{1:D2}", ver.Major, ver.Minor);

            if (showBuild)
            {
                // A Version built without a build part has Build -1, which is shown as ".00".
                formatedVersion += (ver.Build != -1) ? string.Format(".{0:D2}", ver.Build) : ".00";
            }

            return formatedVersion;
        }

        #region DownloadCommand

        public RelayCommand DownloadCommand { get; }

        /// <summary>
        /// Called when the user chose to download a new version.
        /// Update progress is instantly changed and the download is started.
        /// </summary>
        /// <param name="sender">Invoking object.</param>
        protected virtual void OnDownloadCommandExecuted(object sender)
        {
            // Marked as working before the download starts, so StartUpdate returns early while the
            // download runs.
            IsUpdateProgressWorking = true;
            UpdateProgress(LanguageManager[LANGUAGE.TEXT.TEXT_DownloadingNewVersionPleaseWait], false, true);
            UpdateManager.Download();
        }

        #endregion

        /// <summary>
        /// The entry's row in UpdateView, under its columns: name and details, generation, and the
        /// version with the download button.
        /// </summary>
        protected override Control CreateView()
        {
            var row = new TableLayoutPanel { ColumnCount = 3, RowCount = 1, Size = new Size(613, 30) };
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 199));
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 244));
            row.Controls.Add(new Label { Text = (Name + " " + Details).Trim(), AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            row.Controls.Add(new Label { Text = Generation, AutoSize = true, Anchor = AnchorStyles.Left }, 1, 0);

            var version = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
            version.DataBindings.Add("Text", this, "Version", false, DataSourceUpdateMode.Never);
            var download = new View.HelperClasses.LinkButton { AutoSize = true, Anchor = AnchorStyles.Left };
            download.DataBindings.Add("Text", this, "DownloadButtonText", false, DataSourceUpdateMode.Never);
            download.DataBindings.Add("Visible", this, "DownloadButtonVisible", false, DataSourceUpdateMode.Never);
            download.DataBindings.Add("Enabled", this, "DownloadButtonEnabled", false, DataSourceUpdateMode.Never);
            download.Click += (sender, e) => DownloadCommand.Execute(null);
            var cell = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Left, WrapContents = false };
            cell.Controls.Add(version);
            cell.Controls.Add(download);
            row.Controls.Add(cell, 2, 0);
            return row;
        }

        public override void Activate()
        {
            // Without a connection no check is started and the button is disabled, so the check
            // runs again only on the next activation.
            if (Utils.Networking.InternetConnectionAvailable())
            {
                StartUpdate();
            }
            else
            {
                Version = LanguageManager[LANGUAGE.TEXT.TEXT_NoInternetConnectionAvailable];
                DownloadButtonText = "";
            }
        }
    }
}
