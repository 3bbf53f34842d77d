/*
 * Wires the library tab control to its view model, which supplies the tab's command, the edit
 * panel's content and a veto on tab changes.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using GARTATEC.Config;

namespace GARTATEC.View.LibraryView
{
    public partial class LibraryView : UserControl
    {
        private LibraryViewModel DataContext { get; set; }

        public LibraryView(LibraryViewModel dataContext)
        {
            // Must run first, because it creates the tabs and panels configured below.
            this.InitializeComponent();

            this.DataContext = dataContext;
            this.ApplyStyle(this.DataContext.Context.MainViewModel.Style);

            this.tabLibrary.Command = this.DataContext.TabEditLibraryCommand;
            // The panel content is replaced on each ChildControl change notification.
            this.pEditLibrary.DataBindings.Add("Content", this.DataContext, "ChildControl", false, DataSourceUpdateMode.OnPropertyChanged);

            // The switch is cancelled when the child view model cannot deactivate.
            this.tabcLibrary.SelectedTabChanging += this.DataContext.OnSelectedTabChanging;
        }

        private void ApplyStyle(IGartatecConfig style)
        {
            // Replaces the designer's text colour for both selected states.
            this.tabLibrary.TabColor.Default.Selected.Text = style.LibraryBorderColorActiv;
            this.tabLibrary.TabColor.Default.SelectedMouseOver.Text = style.LibraryBorderColorActiv;
        }
    }
}
