/*
 * A driver check that looks up one fixed uninstall registry key name.
 */
namespace GARTATEC.Download.Helper
{
  internal class DfuDriver : DriverInstalled
  {
    public override string DriverUuid => "A43CBC39BDCF1EEAE05539960E7B6ABEB661CCE4";
  }
}
