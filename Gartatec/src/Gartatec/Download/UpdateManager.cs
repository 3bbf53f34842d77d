/*
 * Abstract base for download managers that check a server for a newer program version.
 * CheckForUpdate only starts CheckServerVersion. The results are reported through UpdateFound and
 * NoUpdateFound, which the protected On methods post to the GUI synchronization context.
 */
using System;

namespace GARTATEC.Download
{
  internal abstract class UpdateManager : DownloadManager
  {
    private Version _latestLocalVersion;

    #region Constructor

    protected UpdateManager(string serverUrl, string versionFilename, ApplicationController context)
      : base(serverUrl, versionFilename, context)
    {
    }

    protected UpdateManager(SpecialFolder folder, string versionFilename, ApplicationController context)
      : base(folder, versionFilename, context)
    {
    }

    #endregion

    #region Properties
    public Version LatestLocalVersion
    {
      get
      {
        // When no version was ever set, the property returns a Version of 0.0 instead of null.
        if (_latestLocalVersion == null)
        {
          _latestLocalVersion = new Version();
        }
        return _latestLocalVersion;
      }
      set { _latestLocalVersion = value; }
    }
    #endregion

    #region Events

    public event EventHandler NoUpdateFound;
    protected virtual void OnNoUpdateFound(EventArgs e)
    {
      // The handler is copied before the null check and used in the posted delegate, so an
      // unsubscribe in between cannot leave a null delegate to call.
      var handler = NoUpdateFound;
      if (handler != null)
      {
        this.Context.GuiSyncContext.Post(delegate (object a) { handler(this, e); }, null);
      }
    }

    public event EventHandler UpdateFound;
    protected virtual void OnUpdateFound(EventArgs e)
    {
      var handler = UpdateFound;
      if (handler != null)
      {
        this.Context.GuiSyncContext.Post(delegate (object a) { handler(this, e); }, null);
      }
    }

    #endregion

    #region Public

    public void CheckForUpdate()
    {
      CheckServerVersion();
    }
    #endregion
  }
}
