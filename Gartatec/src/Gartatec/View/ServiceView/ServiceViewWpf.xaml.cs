/*
 * Code-behind for the service view that turns button clicks and mouse hovers into calls on other
 * objects. A click on the batch-mode button only raises an event, so subscribers do the actual UI
 * switch. Each hover handler casts DataContext to ServiceViewModel and asks it to show help text
 * for one firmware type. The leave handler returns the text to its default.
 */
using System.Windows;
using System.Windows.Input;

namespace GARTATEC.View.ServiceView
{
    /// <summary>
    /// Interaction logic for ServiceViewWpf.xaml
    /// </summary>
    public partial class ServiceViewWpf
    {
        #region -------------------- Init

        /// <summary>
        /// Raised with no arguments by the batch-mode click, and only if something has subscribed.
        /// </summary>
        public event SwitchUIMode SwitchUIModeEvent;

        public ServiceViewWpf()
        {
            InitializeComponent();
        }

        #endregion

        #region -------------------- Methods

        private void BatchMode_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional call makes a click with no subscriber do nothing.
            SwitchUIModeEvent?.Invoke();
        }

        /// <summary>
        /// The hover handlers expect DataContext to hold a ServiceViewModel. This one selects the
        /// Pipettor help text.
        /// </summary>
        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.Pipettor);
        }

        /// <summary>
        /// Undoes a hover handler's change by asking the view model for its default help text.
        /// </summary>
        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).DefaultHelptext();
        }

        private void Button_Mini96Hovered(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.Mini96);
        }

        private void Button_AssistHovered(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.AssistEmbedded);
        }

        private void Button_V96BuHover(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.ViaFlo96Base);
        }

        private void Button_V96CuHover(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.ViaFlo96Control);
        }

        private void Button_IntramagHovered(object sender, MouseEventArgs e)
        {
            (DataContext as ServiceViewModel).ChangeHelptext(BusinessObject.FirmwareFileIdTyp.Intramag);
        }

        #endregion
    }
}
