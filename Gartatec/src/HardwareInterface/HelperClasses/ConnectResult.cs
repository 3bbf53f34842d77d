/*
 * Holds the device details collected while connecting, such as serial number, volume, channels and
 * required version.
 */
using BusinessObject;

namespace HardwareInterface.HelperClasses
{
  internal class ConnectResult
  {
    public string SerialNumber { get; set; }
    public decimal Volume { get; set; }
    public bool MultiChannel { get; set; }
    public int Channels { get; set; }
    public PipetteId PipetteId { get; set; }
    public System.Version RequiredGartatecVersion { get; set; }
  }
}
