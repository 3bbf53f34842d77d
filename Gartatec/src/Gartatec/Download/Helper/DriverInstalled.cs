/*
 * Base class for checking whether a driver is installed. Subclasses supply the subkey name.
 * IsInstalled looks for that name under the machine's Uninstall key, first in the 32-bit and then
 * in the 64-bit registry view. When the key is found, Name and Version are filled from DisplayName
 * and DisplayVersion and the method returns true.
 */
using System;
using Microsoft.Win32;
using UTILS.Logging;

namespace GARTATEC.Download.Helper
{
  internal abstract class DriverInstalled
  {
    private const string UninstallKeys = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

    public abstract string DriverUuid { get; }
    public string Version { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// These starting values mark that no registry entry has been read yet, and IsInstalled
    /// compares against exactly this pair.
    /// </summary>
    public DriverInstalled()
    {
      Name = "";
      Version = "n.A";
    }

    public virtual bool IsInstalled()
    {
      using (var uninstallKey32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
      {
        using (var k = uninstallKey32.OpenSubKey($"{UninstallKeys}\\{DriverUuid}"))
        {
          if ((k != null))
          {
            // RegistryKey.GetValue returns null for a missing value, so Name or Version can end up
            // null while the method still returns true.
            Name = (string)k.GetValue("DisplayName");
            Version = (string)k.GetValue("DisplayVersion");
            Logger.Instance().Write(LogLevel.Info, GetType().Name + ": " + "Found installed driver " + Name + "/v" + Version);
            return true;
          }
        }
      }

      // The 64-bit view is searched only while Name and Version still hold their starting values.
      if ((Name == "") && (Version == "n.A"))
      {
        using (var uninstallKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        {
          using (var k = uninstallKey64.OpenSubKey($"{UninstallKeys}\\{DriverUuid}"))
          {
            if ((k != null))
            {
              Name = (string)k.GetValue("DisplayName");
              Version = (string)k.GetValue("DisplayVersion");
              Logger.Instance().Write(LogLevel.Info, GetType().Name + ": " + "Found installed driver " + Name + "/v" + Version);
              return true;
            }
          }
        }
      }

      Logger.Instance().Write(LogLevel.Info, GetType().Name + ": " + "Did not found an expected driver " + DriverUuid + " under " + UninstallKeys);
      return false;
    }
  }
}
