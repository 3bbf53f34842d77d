using System.Windows.Controls;

namespace Gartatec.View.AboutView
{
    /// <summary>
    /// Interaction logic for AboutViewWpf.xaml
    /// </summary>
    public partial class AboutViewWpf : UserControl
    {
        public AboutViewWpf()
        {
            // Loads the markup from AboutViewWpf.xaml: the product name, version and copyright.
            InitializeComponent();
        }
    }
}
