/*
 * Binds a Z-move step's editor controls to its view model and shows the actual-position panel only
 * when the live connection matches the program's assist version. The constructor wires bindings
 * and commands, subscribes to the program's PropertyChanged, then calls the handler once so
 * visibility is set before any change is raised.
 */
using BusinessObject.CustomProgram;
using System;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveZ
{
    public partial class CustomProgramStepMoveZControl : UserControl
    {
        private CustomProgramStepMoveZControlViewModel dataCon;

        public CustomProgramStepMoveZControl(CustomProgramStepMoveZControlViewModel dataContext)
        {
            InitializeComponent();

            dataCon = dataContext;
            // Value writes edits back on each change, while the Never-mode limit bindings only
            // pull, replacing the designer's 0 to 192.5 range with the step's own limits.
            diZPosition.DataBindings.Add(new Binding("Value", dataContext, "Step.PositionZ", true, DataSourceUpdateMode.OnPropertyChanged, null) { FormattingEnabled = true });
            diZPosition.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinPositionZ", true, DataSourceUpdateMode.Never, null) { FormattingEnabled = true });
            diZPosition.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxPositionZ", true, DataSourceUpdateMode.Never, null) { FormattingEnabled = true });

            diActualZPosition.DataBindings.Add(new Binding("Value", dataContext, "ActualZPosition", true, DataSourceUpdateMode.OnPropertyChanged, null) { FormattingEnabled = true });
            diActualZPosition.DataBindings.Add(new Binding("MaxValue", dataContext, "Step.MaxPositionZ", true, DataSourceUpdateMode.Never, null) { FormattingEnabled = true });
            diActualZPosition.DataBindings.Add(new Binding("MinValue", dataContext, "Step.MinPositionZ", true, DataSourceUpdateMode.Never, null) { FormattingEnabled = true });
            btnUp.Command = dataContext.CopyActualPositionCommand;
            lblCurrentSetting.Command = dataContext.CurrentSettingLabelCommand;
            lblActualPosition.Command = dataContext.ActualPositionLabelCommand;
            lblSlewingModeEnabled.Command = dataContext.HeadMovingLabelCommand;

            dataCon.Step.CustomProgram.PropertyChanged += OnPropertyChanged;
            // A plain EventArgs is passed, which the handler accepts because it only inspects the
            // sender.
            OnPropertyChanged(dataCon.Step.CustomProgram, new EventArgs());

        }

        public void OnPropertyChanged(object sender, EventArgs e)
        {
            // Events may arrive off the UI thread; BeginInvoke queues the call and returns without
            // waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged), sender, e);
                return;
            }

            if (sender is CustomProgram cp)
            {
                // Standard needs ConnectedAssistVersion 0 and Plus needs 1, so Plus with version 0
                // hides the panel; a sender that is not a CustomProgram leaves visibility
                // unchanged.
                if (dataCon.IsConnectedOverAssist && ((cp.AssistVersion == CustomProgramAssistVersion.Standard && dataCon.ConnectedAssistVersion == 0)
                    || (cp.AssistVersion == CustomProgramAssistVersion.Plus && dataCon.ConnectedAssistVersion == 1))
                    )
                {
                    tlpActualPosition.Visible = true;
                }
                else
                {
                    tlpActualPosition.Visible = false;
                }
            }
            
        }
    }
}
