using System;
using System.IO;
using System.Xml;
using GARTATEC.HelperClasses;

namespace GARTATEC.Download
{
  /// <summary>
  /// Looks for a newer firmware of one device (its firmware id, control or base unit) on the
  /// download server and downloads it into the firmware folder. The server's version file
  /// (Firmware-Version.xml) lists each firmware file beside it as
  /// &lt;Firmware Id="4" BaseUnit="false" Version="5.2.0"&gt;Pipette_5.2.0.vdl&lt;/Firmware&gt;.
  /// </summary>
  internal class FirmwareUpdateManager : UpdateManager
  {
    private const string VersionFilename = "Firmware-Version.xml";

    /// <summary>
    /// The items check in parallel threads; reading the local files one at a time keeps them from
    /// sharing the temporary folder that FirmwareFile extracts into.
    /// </summary>
    private static readonly object LocalFilesLock = new object();

    private readonly int _firmwareId;
    private readonly bool _isBaseUnit;

    public FirmwareUpdateManager(int firmwareId, bool isBaseUnit, ApplicationController context)
      : base(SpecialFolder.Firmware, VersionFilename, context)
    {
      _firmwareId = firmwareId;
      _isBaseUnit = isBaseUnit;
    }

    /// <summary>
    /// The newest firmware of this device on the server is an update when it is newer than the
    /// newest one already downloaded (LatestLocalVersion, 0.0 when there is none).
    /// </summary>
    protected override void EvaluateServerVersion(Stream fileStream)
    {
      XmlElement newest = null;
      try
      {
        var doc = new XmlDocument();
        doc.Load(fileStream);
        foreach (XmlElement node in doc.GetElementsByTagName("Firmware"))
        {
          if (int.Parse(node.GetAttribute("Id")) == _firmwareId
              && (node.GetAttribute("BaseUnit") == "true") == _isBaseUnit
              && (newest == null || new Version(node.GetAttribute("Version")) > new Version(newest.GetAttribute("Version"))))
          {
            newest = node;
          }
        }
      }
      catch (Exception ex)
      {
        OnDownloadError(new DownloadExceptionEventArgs(ex, VersionFullFilenameServer));
        return;
      }

      LatestLocalVersion = GetLatestLocalVersion();
      if (newest == null)
      {
        OnNoUpdateFound(EventArgs.Empty);
        return;
      }

      ServerVersion = new Version(newest.GetAttribute("Version"));
      FullFilenameServer = $"{ServerPath}/{newest.InnerText}";
      FullFilenameLocal = Path.Combine(ApplicationController.FirmwarePath, newest.InnerText);

      if (ServerVersion > LatestLocalVersion)
      {
        OnUpdateFound(EventArgs.Empty);
      }
      else
      {
        OnNoUpdateFound(EventArgs.Empty);
      }
    }

    private Version GetLatestLocalVersion()
    {
      var latest = new Version();
      lock (LocalFilesLock)
      {
        foreach (var filename in Directory.GetFiles(ApplicationController.FirmwarePath, "*." + FirmwareFile.FirmwareFileExtension))
        {
          var firmware = FirmwareFile.ExtractFile(filename);
          if (firmware.State == FirmwareFile.ErrorStatus.NoError && firmware.FirmwareId == _firmwareId
              && firmware.IsBaseUnit == _isBaseUnit && firmware.FirmwareVersion > latest)
          {
            latest = firmware.FirmwareVersion;
          }
        }
      }
      return latest;
    }
  }
}
