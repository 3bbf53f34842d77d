/*
 * Carries the exception from a failed download to DownloadError handlers, together with the file
 * it concerns. The one-argument constructor fills Filename with the literal text "Unknown", so
 * Filename is never left unset.
 */
using System;

namespace GARTATEC.Download
{
    public class DownloadExceptionEventArgs : EventArgs
    {    
        public Exception Exception { get; private set; }
        public string Filename { get; private set; }

        public DownloadExceptionEventArgs(Exception exception)
        {
            Exception = exception;
            Filename = "Unknown";
        }
        
        public DownloadExceptionEventArgs(Exception exception, string filename)
        {
            Exception = exception;
            Filename = filename;
        }
    }
}
