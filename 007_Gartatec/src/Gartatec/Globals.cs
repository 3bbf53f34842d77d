using System;
using System.Linq;
using System.Windows.Forms;

namespace GARTATEC
{
    static class Globals
    {
        /// <summary>
        /// A dash in the product version marks a beta build.
        /// </summary>
        public static bool IsBeta()
        {
            return Application.ProductVersion.Contains("-");
        }
    }
}
