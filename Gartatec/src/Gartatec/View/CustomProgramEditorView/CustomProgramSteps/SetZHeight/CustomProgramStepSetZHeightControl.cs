/*
 * Hosts the editor for one set-Z-height step. Data bindings carry the target height and its limits
 * between the editor and the view model. Each button, radio and label gets one of the view model's
 * commands, so clicks run code there.
 */
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.SetZHeight {
    public partial class CustomProgramStepSetZHeightControl : System.Windows.Forms.UserControl {
        private CustomProgramStepSetZHeightControlViewModel dataCon;
        public CustomProgramStepSetZHeightControl(CustomProgramStepSetZHeightControlViewModel dataContext) {
            InitializeComponent();

            this.dataCon = dataContext;

            // This is a two-way binding. It writes to Step.ZHeight on every change of the editor,
            // not only when focus leaves the field.
            this.diDistance.DataBindings.Add(new System.Windows.Forms.Binding("Value", dataContext, "Step.ZHeight") { FormattingEnabled = true, DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });
            // The step's limits replace the designer's 0 to 192.5 range. With update mode Never,
            // the editor only reads them and never writes them back.
            this.diDistance.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", dataContext, "Step.MinZHeight") { FormattingEnabled = true, DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never });
            this.diDistance.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", dataContext, "Step.MaxZHeight") { FormattingEnabled = true, DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never });
            this.diActualHeight.DataBindings.Add(new System.Windows.Forms.Binding("Text", dataContext, "ActualZHeight"));

            lblZHeightPos.Command = dataContext.ZHeightPosCommand;
            btnUp.Command = dataContext.CopyActualPositionCommand;
            rbtnA.Command = dataContext.ACommand;
            rbtnB.Command = dataContext.BCommand;

            this.lblCurrentSetting.Command = dataContext.CurrentSettingLabelCommand;
            this.lblActualHeight.Command = dataContext.ActualHeightLabelCommand;
            this.lblSlewingModeEnabled.Command = dataContext.HeadMovingLabelCommand;
            this.lblClearValue.Command = dataContext.ResetValueCommand;

            // Runs the visibility check once at construction, so the actual-position panel starts
            // in the right state.
            this.OnPropertyChanged(dataContext.Step.CustomProgram, new System.EventArgs());
        }

        private void OnClearValueMarkupLinkClick(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e) {
            DevComponents.DotNetBar.LabelX label = sender as DevComponents.DotNetBar.LabelX;

            if (label == null) {
                return;
            }

            // For lblClearValue this is ResetValueCommand, so clicking its 0.0mm link sets the
            // step's Z height to 0.
            if (label.Command != null) {
                label.Command.Execute(label);
            }
        }

        private void OnPropertyChanged(object sender, System.EventArgs e) {
            // Re-posts itself to the UI thread when called from another thread, because the
            // panel's Visible may only be changed there.
            if (this.InvokeRequired) {
                this.BeginInvoke(new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged), new object[] { sender, e });
                return;
            }

            if (dataCon.IsConnectedOverAssist) {
                this.tlpActualPosition.Visible = true;
            } else {
                this.tlpActualPosition.Visible = false;
            }
        }
    }
}
