using System.Windows.Forms;

namespace GARTATEC
{
    /// <summary>
    /// Only while Gartatec.csproj is staged: the one member of the program's ApplicationController
    /// (src/Gartatec/ApplicationController.cs, not yet compiled) that the hardware interface uses,
    /// through DfuToolDriver. Deleted when the whole program compiles.
    /// </summary>
    public class ApplicationController
    {
        public static string DfuToolPath
        {
            get { return Application.StartupPath + "\\DfuTool\\DFUCmd.exe"; }
        }
    }
}
