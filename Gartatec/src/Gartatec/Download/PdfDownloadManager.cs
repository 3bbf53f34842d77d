/*
 * Opens a PDF manual, choosing which file to use from a version XML of Pdf elements.
 * EvaluateServerVersion picks the matching entry, sets the server and local paths from its text,
 * and calls Download. When a download completes, the local file is opened, or another download
 * starts if it is still absent. On any download error, the default manual is opened instead, and
 * open results are raised as events posted to the GUI synchronization context.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace GARTATEC.Download
{
  internal class PdfDownloadManager : DownloadManager
  {
    private readonly string _defaultResourceName;

    public event EventHandler<DownloadExceptionEventArgs> OpenFailed;
    protected virtual void OnOpenFailed(DownloadExceptionEventArgs e)
    {
      if (OpenFailed != null)
      {
        // Post queues the handler on the GUI context, so subscribers run there rather than on the
        // calling thread.
        this.Context.GuiSyncContext.Post(delegate (object a) { OpenFailed(this, e); }, null);
      }
    }

    public event EventHandler OpenComplete;
    protected virtual void OnOpenComplete(EventArgs e)
    {
      if (OpenComplete != null)
      {
        this.Context.GuiSyncContext.Post(delegate (object a) { OpenComplete(this, e); }, null);
      }
    }

    #region Constructor

    public PdfDownloadManager(string versionXml, string defaultResourceName, ApplicationController context)
      : base(DownloadManager.SpecialFolder.Manual, versionXml, context)
    {
      _defaultResourceName = defaultResourceName;
    }
    #endregion
    #region Protected

    protected override void OnDownloadCompleted(DownloadCompletedEventArgs e)
    {
      base.OnDownloadCompleted(e);
      // Starts another download instead of opening when the file is not yet on disk.
      if (!File.Exists(FullFilenameLocal))
      {
        Download();
        return;
      }
      OpenPdfInternal(FullFilenameLocal);
    }

    protected override void OnDownloadError(DownloadExceptionEventArgs e)
    {
      base.OnDownloadError(e);
      // Any download error, including a bad version XML, falls back to the default manual.
      OpenDefaultManual();
    }

    #endregion

    #region Public

    public void OpenPdf()
    {
      CheckServerVersion();
    }

    #endregion

    #region Private
    private void OpenPdfInternal(string fileFullName)
    {
      try
      {
        Process.Start(fileFullName);
        OnOpenComplete(EventArgs.Empty);
      }
      catch (Exception e)
      {
        OnOpenFailed(new DownloadExceptionEventArgs(e));
      }
    }

    private void OpenDefaultManual()
    {
      var fullFileName = Path.Combine(ApplicationController.ManualPath, _defaultResourceName);
      if (string.IsNullOrEmpty(fullFileName))
      {
        return;
      }
      OpenPdfInternal(fullFileName);
    }

    protected override void EvaluateServerVersion(Stream fileStream)
    {
      var doc = new XmlDocument();
      try
      {
        doc.Load(fileStream);
      }
      catch (Exception ex)
      {
        // An unreadable XML goes through OnDownloadError, so the default manual opens.
        OnDownloadError(new DownloadExceptionEventArgs(ex));
        return;
      }

      var manualNodes = doc.GetElementsByTagName("Pdf");
      if (manualNodes.Count == 0)
      {
        OnDownloadError(new DownloadExceptionEventArgs(new XmlSchemaException("No manual nodes found!")));
        return;
      }

      var versionApplication = ApplicationController.Version;
      XmlElement downloadManualNode = null;
      foreach (XmlElement manualNode in manualNodes)
      {
        // Entries are read in document order, and the loop stops at the first one newer than the
        // application. With entries 1.0, 2.0, 3.0 and application 2.5, the 2.0 entry is chosen.
        if (new Version(manualNode.GetAttribute("Version")) > versionApplication)
        {
          break;
        }
        downloadManualNode = manualNode;
      }

      // Still null when the first Pdf entry is already newer than the application.
      if (downloadManualNode == null)
      {
        OnDownloadError(new DownloadExceptionEventArgs(new XmlSchemaException("No manual nodes found!")));
        return;
      }
      FullFilenameServer = $"{ServerPath}/{downloadManualNode.InnerText}";
      FullFilenameLocal = Path.Combine(ApplicationController.ManualPath, downloadManualNode.InnerText);

      Download();
    }
    #endregion
  }
}
