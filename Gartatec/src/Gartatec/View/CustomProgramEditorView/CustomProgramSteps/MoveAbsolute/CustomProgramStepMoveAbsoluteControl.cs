/*
 * Edits an absolute move step: two editors hold the step's target X and Z, and two read-only
 * editors show the actual axis position, all limited by the step's min and max values. The
 * constructor wires the bindings and commands, then subscribes to the owning program's property
 * changes. Each change, plus one direct call at construction, decides whether the actual-position
 * panel is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveAbsolute
{
    public partial class CustomProgramStepMoveAbsoluteControl : UserControl
    {
        /// <summary>
        /// View model kept so the change handler can read the connection state after construction.
        /// </summary>
        private CustomProgramStepMoveAbsoluteControlViewModel dataCon;

        public CustomProgramStepMoveAbsoluteControl(CustomProgramStepMoveAbsoluteControlViewModel dataContext)
        {
            InitializeComponent();

            dataCon = dataContext;

            // Current setting.
            diXPosition.DataBindings.Add("Value", dataContext, "Step.PositionX", true, DataSourceUpdateMode.OnPropertyChanged);
            // The limits use DataSourceUpdateMode.Never, so they flow from the step into the
            // editor only and replace the designer's fixed range.
            diXPosition.DataBindings.Add("MinValue", dataContext, "Step.MinPositionX", true, DataSourceUpdateMode.Never);
            diXPosition.DataBindings.Add("MaxValue", dataContext, "Step.MaxPositionX", true, DataSourceUpdateMode.Never);

            diZPosition.DataBindings.Add("Value", dataContext, "Step.PositionZ", true, DataSourceUpdateMode.OnPropertyChanged);
            diZPosition.DataBindings.Add("MinValue", dataContext, "Step.MinPositionZ", true, DataSourceUpdateMode.Never);
            diZPosition.DataBindings.Add("MaxValue", dataContext, "Step.MaxPositionZ", true, DataSourceUpdateMode.Never);
            
            // Actual position.
            diActualXPosition.DataBindings.Add("Value", dataContext, "ActualXPosition", true, DataSourceUpdateMode.OnPropertyChanged);
            // The actual-position editors share the step's limits, so their range matches the
            // target editors.
            diActualXPosition.DataBindings.Add("MaxValue", dataContext, "Step.MaxPositionX", true, DataSourceUpdateMode.Never);
            diActualXPosition.DataBindings.Add("MinValue", dataContext, "Step.MinPositionX", true, DataSourceUpdateMode.Never);

            diActualZPosition.DataBindings.Add("Value", dataContext, "ActualZPosition", true, DataSourceUpdateMode.OnPropertyChanged);
            diActualZPosition.DataBindings.Add("MaxValue", dataContext, "Step.MaxPositionZ", true, DataSourceUpdateMode.Never);
            diActualZPosition.DataBindings.Add("MinValue", dataContext, "Step.MinPositionZ", true, DataSourceUpdateMode.Never);

            // Set commands.
            btnUp.Command = dataContext.CopyActualPositionCommand;
            lblCurrentSetting.Command = dataContext.CurrentSettingLabelCommand;
            lblActualPosition.Command = dataContext.ActualPositionLabelCommand;
            lblSlewingModeEnabled.Command = dataContext.HeadMovingLabelCommand;

            // Subscribe first, then call the handler once directly so the panel's visibility is
            // right before any change arrives. The handler takes EventArgs, so a plain EventArgs
            // can be passed here.
            dataContext.Step.CustomProgram.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
            OnPropertyChanged(dataContext.Step.CustomProgram, new EventArgs());
        }

        public void OnPropertyChanged(object sender, EventArgs e)
        {
            // Program events may be raised off the UI thread, and BeginInvoke re-posts the same
            // call to the control's thread without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(OnPropertyChanged), sender, e);
            }
            else
            {
                BusinessObject.CustomProgram.CustomProgram customProgram = (BusinessObject.CustomProgram.CustomProgram)sender;

                // A null sender leaves the panel's visibility unchanged.
                if (customProgram != null)
                {
                    if (dataCon.IsConnectedOverAssist)
                    {
                        // The panel is shown only when the program's assist version matches the
                        // connected one: Standard pairs with 0 and Plus with 1. For example, a
                        // Plus program with connected version 0 hides it.
                        if ((customProgram.AssistVersion == BusinessObject.CustomProgram.CustomProgramAssistVersion.Standard && (dataCon.ConnectedAssistVersion == 0))
                            || (customProgram.AssistVersion == BusinessObject.CustomProgram.CustomProgramAssistVersion.Plus && (dataCon.ConnectedAssistVersion == 1)))
                        {
                            tlpActualPosition.Visible = true;
                        }
                        else
                        {
                            tlpActualPosition.Visible = false;
                        }
                    }
                    else
                    {
                        // The panel is hidden whenever the view model is not connected over
                        // assist.
                        tlpActualPosition.Visible = false;
                    }
                }
            }
        }
    }
}
