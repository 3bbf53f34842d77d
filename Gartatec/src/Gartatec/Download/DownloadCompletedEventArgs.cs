/*
 * Carries the local path of a finished download to DownloadCompleted handlers; the path is set
 * once in the constructor and is read-only afterwards.
 */
using System;

namespace GARTATEC.Download
{
    public class DownloadCompletedEventArgs : EventArgs
    {   
        public string FullFilename { get; private set; }

        public DownloadCompletedEventArgs(string fullFilename)
        {
            FullFilename = fullFilename;
        }
    }
}
