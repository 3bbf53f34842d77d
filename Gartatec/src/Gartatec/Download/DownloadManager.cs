/*
 * Fetches files over HTTP with WebClient and reports every outcome as an event. CheckServerVersion
 * downloads the version file and passes it to the subclass's EvaluateServerVersion; Download
 * fetches FullFilenameServer and writes it to FullFilenameLocal. Both run their network work on a
 * background thread. DownloadCompleted and DownloadError are posted to Context.GuiSyncContext, so
 * handlers run there and not on the worker thread. The constructors set only ServerPath, Context
 * and the version-file URL, so subclasses must set FullFilenameServer and FullFilenameLocal before
 * Download is called.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using GARTATEC.HelperClasses;
using GARTATEC.Utils;

namespace GARTATEC.Download
{
    public abstract class DownloadManager
    {
        public enum SpecialFolder
        {
            Application = 0,
            Firmware = 1,
            Infopage = 2,
            Manual = 3
        }

        protected ApplicationController Context { get; set; }
        protected string FullFilenameServer { get; set; }
        protected string FullFilenameLocal { get; set; }
        protected string VersionFullFilenameServer { get; set; }
        protected string ServerPath { get; set; }

        protected virtual string DownloadDirectory
        {
            get { return null; }
        }

        public event EventHandler<DownloadCompletedEventArgs> DownloadCompleted;
        /// <summary>
        /// Post queues the handler call and returns at once, so the worker thread never waits for
        /// GUI handlers. With no subscriber, the event is dropped.
        /// </summary>
        protected virtual void OnDownloadCompleted(DownloadCompletedEventArgs e)
        {
            if (DownloadCompleted != null)
            {
                Context.GuiSyncContext.Post(delegate
                    {
                        DownloadCompleted(this, e);
                    }, null);
            }
        }

        public event EventHandler<DownloadExceptionEventArgs> DownloadError;
        protected virtual void OnDownloadError(DownloadExceptionEventArgs e)
        {
            if (DownloadError != null)
            {
                Context.GuiSyncContext.Post(delegate
                    {
                        DownloadError(this, e);
                    }, null);
            }
        }

        /// <summary>
        /// Builds the server folder by trimming trailing slashes from the configured update URI and
        /// appending the lower-cased enum name. For example, a URI ending in "/updates/" with
        /// SpecialFolder.Firmware gives ".../updates/firmware".
        /// </summary>
        protected DownloadManager(SpecialFolder folder, string versionFilename, ApplicationController context)
            : this(string.Format("{0}/{1}",
                                 ApplicationController.Configuration.GartatecUpdateUri.ToString().TrimEnd(new [] { '/' }),
                                 folder.ToString().ToLower()),
                    versionFilename,
                    context)
        {
        }

        protected DownloadManager(string serverUrl, string versionFilename, ApplicationController context)
        {
            ServerPath = serverUrl;
            Context = context;

            // Both sides are trimmed so that exactly one slash joins them. For example,
            // "srv/firmware/" and "/version.xml" give "srv/firmware/version.xml".
            this.VersionFullFilenameServer = string.Format("{0}/{1}",
                                                     serverUrl.TrimEnd(new [] { '/' }), 
                                                     versionFilename.TrimStart(new [] { '/' }));
        }

        protected virtual Version CurrentApplicationVersion
        {
            get
            {
                return ApplicationController.Version;
            }
        }

        /// <summary>
        /// The setter is protected, so only a subclass can set this value, typically while
        /// evaluating the version file.
        /// </summary>
        public Version ServerVersion { get; protected set; }

        public bool HasInternetConnection
        {
            get
            {
                return Networking.InternetConnectionAvailable();
            }
        }

        /// <summary>
        /// Receives the downloaded version file as an in-memory stream positioned at its start. It
        /// runs on the background thread and is called only when the download succeeded.
        /// </summary>
        protected abstract void EvaluateServerVersion(Stream fileStream);

        public void CheckServerVersion()
        {
            // Without a connection, the method raises an error event with the file name "Unknown"
            // and never starts a thread.
            if (this.HasInternetConnection == false)
            {
                OnDownloadError(new DownloadExceptionEventArgs(new Exception("No internet connection available!")));
                return;
            }

            // without a random time the program crashes because the webbrowser of the infopage also tries to download something
            Thread.Sleep(new Random().Next(1, 200));

            var version = new Thread(CheckServerVersionAsync);
            // A background thread does not keep the process alive when the application exits
            // during a download.
            version.IsBackground = true;
            version.Start();
        }

        private void CheckServerVersionAsync()
        {
            // A null result means Download has already raised DownloadError, so nothing else needs
            // reporting here.
            Stream stream = this.Download(VersionFullFilenameServer);
            if (stream != null)
                EvaluateServerVersion(stream);
        }

        public void Download()
        {
            var download = new Thread(DownloadAsync);
            download.IsBackground = true;

            download.Start();
        }

        private void DownloadAsync()
        {
            // Only an IOException from writing the file is reported, and it is reported with the
            // local file name. DownloadCompleted follows only after the file has been fully
            // written.
            Stream stream = this.Download(FullFilenameServer);
            if (stream != null)
            {
                try
                {
                    CreateFileFromStream(stream, FullFilenameLocal);
                }
                catch (IOException e)
                {
                    OnDownloadError(new DownloadExceptionEventArgs(e, FullFilenameLocal));
                    return;
                }
                OnDownloadCompleted(new DownloadCompletedEventArgs(FullFilenameLocal));
            }  
        }

        /// <summary>
        /// Loads the whole response into memory with DownloadData. Any exception, whether from the
        /// network, an invalid URL or the server, becomes a DownloadError event and a null return,
        /// so callers only need to check for null.
        /// </summary>
        protected Stream Download(string serverFullFilename)
        {
            try
            {
                using (var client = new WebClient())
                {
                    var stream = new MemoryStream(client.DownloadData(serverFullFilename));

                    return stream;
                }
            }
            catch (Exception e)
            {
                OnDownloadError(new DownloadExceptionEventArgs(e, serverFullFilename));
                return null;
            }
        }

        protected void CreateFileFromStream(Stream sourceStream, string filename)
        {
            Stream stream = null;
            try
            {
                // FileMode.Create overwrites an existing file of the same name.
                stream = new FileStream(filename, FileMode.Create);
                // The buffer is sized from Length, so the source must be a stream that knows its
                // length, such as the MemoryStream that Download returns.
                var bytes = new byte[sourceStream.Length];
                sourceStream.Read(bytes, 0, bytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                // This method takes ownership of the source stream: it closes both streams even
                // when the write fails.
                sourceStream.Close();
                if(stream != null)
                    stream.Close();
            }
        }
    }
}
