/*
 * Opens the update summary document. Open calls CheckServerVersion with Manual-Version.xml.
 * EvaluateServerVersion loads that XML, picks an UpdateSummary entry, sets the server and local
 * file names under ManualPath and downloads the file. Unreadable XML, missing entries, or no entry
 * old enough are all reported through OnDownloadError.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace GARTATEC.Download
{
  public class UpdateSummaryManager : DownloadManager
  {
    private const string UpdateSummaryVersionXml = "Manual-Version.xml";

    public UpdateSummaryManager(ApplicationController context) : base(SpecialFolder.Manual, UpdateSummaryVersionXml, context)
    {
    }

    public void Open()
    {
      CheckServerVersion();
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
        OnDownloadError(new DownloadExceptionEventArgs(ex));
        return;
      }

      var updateSummaryNodes = doc.GetElementsByTagName("UpdateSummary");
      if (updateSummaryNodes.Count == 0)
      {
        OnDownloadError(new DownloadExceptionEventArgs(new XmlSchemaException("No update summary nodes found!")));
        return;
      }

      var versionApplication = ApplicationController.Version;
      XmlElement downloadUpdateSummaryNode = null;
      foreach (XmlElement updateSummaryNode in updateSummaryNodes)
      {
        // The nodes must be in ascending version order. With entries 1.0 and 2.0 and an
        // application at 1.5, the loop stops at 2.0 and keeps 1.0. A malformed Version attribute
        // throws here.
        if (new Version(updateSummaryNode.GetAttribute("Version")) > versionApplication)
        {
          break;
        }
        downloadUpdateSummaryNode = updateSummaryNode;
      }

      if (downloadUpdateSummaryNode == null)
      {
        OnDownloadError(new DownloadExceptionEventArgs(new XmlSchemaException("No update summary nodes found!")));
        return;
      }
      // The element text is the file name, used both in the server URL and under ManualPath.
      FullFilenameServer = $"{ServerPath}/{downloadUpdateSummaryNode.InnerText}";
      FullFilenameLocal = Path.Combine(ApplicationController.ManualPath, downloadUpdateSummaryNode.InnerText);

      Download(FullFilenameServer);
    }

  }
}
