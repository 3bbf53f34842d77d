/*
 * Code-behind for a WPF user control whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace GARTATEC.View.UpdateView
{
    public partial class UpdateViewWpf : UserControl
    {
        public UpdateViewWpf()
        {
            InitializeComponent();
        }
    }
}
