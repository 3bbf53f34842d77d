/*
 * Binds one native function from ftd2xx.dll, which writes its version into the uint passed by
 * reference.
 */
namespace GARTATEC.Download.Helper
{
    using System.Runtime.InteropServices;


    internal static class FTD2DXX
    {
        [DllImport("ftd2xx.dll")]
        public static extern int FT_GetLibraryVersion(ref uint version);
    }
}
