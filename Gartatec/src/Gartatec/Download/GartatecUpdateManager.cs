using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace GARTATEC.Download
{
  /// <summary>
  /// Looks for a newer GARTATEC on the download server and installs it. The server's version file
  /// (Gartatec-Version.xml) holds a GartatecUpdateInfo: the version and the file names of the full
  /// setup and of the update setup, which lie beside it.
  /// </summary>
  internal class GartatecUpdateManager : UpdateManager
  {
    private const string VersionFilename = "Gartatec-Version.xml";

    public GartatecUpdateManager(SpecialFolder folder, ApplicationController context)
      : base(folder, VersionFilename, context)
    {
    }

    /// <summary>
    /// Reports an update when the server's version is newer than the running program; the update
    /// setup is downloaded into the update folder, or the full setup when the server names none.
    /// </summary>
    protected override void EvaluateServerVersion(Stream fileStream)
    {
      GartatecUpdateInfo info;
      try
      {
        info = GartatecUpdateInfo.Load(fileStream);
        ServerVersion = info.Version;
      }
      catch (Exception ex)
      {
        OnDownloadError(new DownloadExceptionEventArgs(ex, VersionFullFilenameServer));
        return;
      }

      var setup = string.IsNullOrEmpty(info.UpdateExecutable) ? info.FullSetupExecutable : info.UpdateExecutable;
      FullFilenameServer = $"{ServerPath}/{setup}";
      FullFilenameLocal = Path.Combine(ApplicationController.UpdatePath, setup);
      LatestLocalVersion = CurrentApplicationVersion;

      if (ServerVersion > CurrentApplicationVersion)
      {
        OnUpdateFound(EventArgs.Empty);
      }
      else
      {
        OnNoUpdateFound(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Starts the downloaded setup (a Windows setup) and closes the program, so that the setup can
    /// replace its files.
    /// </summary>
    public void Install()
    {
      Process.Start(FullFilenameLocal);
      Application.Exit();
    }
  }
}
