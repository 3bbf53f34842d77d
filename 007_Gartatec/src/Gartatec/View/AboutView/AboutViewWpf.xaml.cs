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
            // Loads the markup from AboutViewWpf.xaml, which holds only an empty Grid.
            InitializeComponent();
        }
    }
}
