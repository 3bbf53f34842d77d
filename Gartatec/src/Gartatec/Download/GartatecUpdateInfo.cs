/*
 * A JSON-serializable description of an available update: its version, stored as a string, and the
 * names of the setup and update executables.
 */
using Newtonsoft.Json;
using System;
using GARTATEC.Utils;

namespace GARTATEC.Download
{
  internal class GartatecUpdateInfo : Serializable<GartatecUpdateInfo>
  {
    public string VersionString { get; set; }

    /// <summary>
    /// Parses VersionString on every read, so a null or malformed string throws here.
    /// </summary>
    [JsonIgnore]
    public Version Version { get { return new Version(this.VersionString); } set { this.VersionString = value.ToString(); } }

    public string FullSetupExecutable { get; set; }

    public string UpdateExecutable { get; set; }
  }
}
