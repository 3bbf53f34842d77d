using System.Net.NetworkInformation;

namespace GARTATEC.Utils
{
    /// <summary>
    /// Tells whether the computer is on a network, before anything is downloaded.
    /// </summary>
    public static class Networking
    {
        public static bool InternetConnectionAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
