/*
 * Declares callback signatures for reporting percentage progress with a message, numbered errors
 * and success.
 */
namespace Gartatec.FirmwareUpdate
{
    public delegate void ProgressChanged(int progressInPercent, string msg);
    public delegate void Error(object sender, int errorNr, string msg);
    public delegate void Success(object sender);
}
