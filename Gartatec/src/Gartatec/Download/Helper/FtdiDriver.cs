/*
 * Checks for the driver by asking its native library for a version instead of reading the
 * registry. A status of 0 counts as installed, and any exception counts as not installed.
 */
using System;
using UTILS.Logging;

namespace GARTATEC.Download.Helper
{
  internal class FtdiDriver : DriverInstalled
  {
    public override string DriverUuid => "";

    public override bool IsInstalled()
    {
      try
      {
        uint value = 0;
        var status = FTD2DXX.FT_GetLibraryVersion(ref value);

        if (status == 0)
        {
          // The packed value holds one byte per part, highest byte first: 0x01020304 becomes
          // 1.2.3.4.
          var driverVersion = new Version((int)((value & 0xFF000000) >> 24), (int)((value & 0x00FF0000) >> 16), (int)((value & 0x0000FF00) >> 8), (int)(value & 0x000000FF));
          Version = driverVersion.ToString();
          Logger.Instance().Write(LogLevel.Info, GetType().Name + ": " + "Found driver v" + Version);
          return true;
        }
      }
      catch
      {
        Logger.Instance().Write(LogLevel.Info, GetType().Name + ": " + "Did not found any installed driver");
        return false;
      }

      return false;
    }
  }
}
