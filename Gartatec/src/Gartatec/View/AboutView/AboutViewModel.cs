namespace GARTATEC.View.AboutView
{
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    /// <summary>
    /// The About page: product name, version and copyright of the program, shown by the WPF view
    /// AboutViewWpf.
    /// </summary>
    public class AboutViewModel : ViewModel
    {
        public AboutViewModel(ApplicationController context)
            : base(context)
        {
        }

        public string ProductName => ApplicationController.ApplicationName;

        public string Version => ApplicationController.VersionString;

        public string Copyright => ApplicationController.Configuration.Copyright;

        protected override Control CreateView()
        {
            return new ElementHost { Dock = DockStyle.Fill, Child = new Gartatec.View.AboutView.AboutViewWpf { DataContext = this } };
        }
    }
}
