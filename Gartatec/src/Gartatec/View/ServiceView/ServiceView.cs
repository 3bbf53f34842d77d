/*
 * WinForms control that fills itself with an ElementHost and first shows the WPF service view,
 * whose child is later swapped for the batch view.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace GARTATEC.View.ServiceView
{
    public partial class ServiceView : UserControl
    {
        internal ServiceView(ServiceViewModel dataContext)
        {
            this.InitializeComponent();
            this.DataContext = dataContext;
            this.WpfHost = new ElementHost { Dock = DockStyle.Fill };
            this.Controls.Add(this.WpfHost);
            this.CreateServiceView();
        }
    }
}
