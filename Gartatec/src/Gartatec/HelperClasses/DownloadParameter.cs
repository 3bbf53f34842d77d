/*
 * Holds the state of a single download that is handed to a callback: the server file name, the
 * resulting stream and a success flag. DownloadSuccessfully starts as false.
 * RaiseDownloadCompleteEvent is fixed at construction and defaults to true.
 */
using System.IO;

namespace GARTATEC.HelperClasses
{
    public class DownloadParameter
    {
        public bool RaiseDownloadCompleteEvent { get; private set; }
        public bool DownloadSuccessfully { get; set; }
        public DownloadCallback Callback { get; set; }

        public string ServerFileFullName { get; set; }
        public Stream FileStream { get; set; }

        public DownloadParameter(string serverFileFullName, bool raiseDownloadCompleteEvent = true)
        {
            RaiseDownloadCompleteEvent = raiseDownloadCompleteEvent;
            DownloadSuccessfully = false;
            ServerFileFullName = serverFileFullName;
        }

        /// <summary>
        /// The callback receives this same parameter object, so it can read the stream and the
        /// success flag.
        /// </summary>
        public delegate void DownloadCallback(DownloadParameter parameter);
    }
}
