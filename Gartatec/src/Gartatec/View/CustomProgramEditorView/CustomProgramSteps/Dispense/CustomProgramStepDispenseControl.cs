/*
 * Builds the editing panel for a liquid-handling step by binding its labels, volume slider, speed
 * box and tracking box to the view model and its step. The constructor wires every binding, then
 * subscribes to the step's custom program and calls the change handler once so the tracking fields
 * start in the right visibility state. Later program changes arrive through that same handler,
 * which may be raised off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BusinessObject;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Dispense
{
    internal partial class CustomProgramStepDispenseControl : UserControl
    {
        public CustomProgramStepDispenseControl(CustomProgramStepDispenseControlViewModel dataContext)
        {
            InitializeComponent();

            // Label texts are bound without a data source update mode because they only display
            // the localized strings set by the view model.
            lblVolume.DataBindings.Add("Text", dataContext, "VolumeText");
            volumeControl.DataBindings.Add("StepFineText", dataContext, "StepFineText", true);
            volumeControl.DataBindings.Add("StepCoarseText", dataContext, "StepCoarseText", true);
            lblSpeed.DataBindings.Add("Text", dataContext, "SpeedText");
            volumeControl.DataBindings.Add("Value", dataContext, "Step.Volume", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
            volumeControl.DataBindings.Add("MinValue", dataContext, "Step.CustomProgram.MinVolume", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
            volumeControl.DataBindings.Add("MaxValue", dataContext, "Step.CustomProgram.MaxVolume", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
            volumeControl.DataBindings.Add("StepFine", dataContext, "Step.CustomProgram.VolumeType.StepFine", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
            volumeControl.DataBindings.Add("StepCoarse", dataContext, "Step.CustomProgram.VolumeType.StepCoarse", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
            volumeControl.DataBindings.Add("Accuracy", dataContext, "Step.CustomProgram.VolumeType.Accuracy", true,
                                          DataSourceUpdateMode.OnPropertyChanged);
       
            iiSpeed.DataBindings.Add("Value", dataContext, "Step.Speed", true, DataSourceUpdateMode.OnPropertyChanged);

            // Speed limits use DataSourceUpdateMode.Never so they only flow from the step into the
            // box, taking the place of the 1 to 10 range set in the designer.
            iiSpeed.DataBindings.Add("MinValue", dataContext, "Step.MinSpeed", true, DataSourceUpdateMode.Never);
            iiSpeed.DataBindings.Add("MaxValue", dataContext, "Step.MaxSpeed", true, DataSourceUpdateMode.Never);

            diTracking.DataBindings.Add("Value", dataContext, "Step.Tracking", true, DataSourceUpdateMode.OnPropertyChanged);
            diTracking.DataBindings.Add("MaxValue", dataContext, "Step.MaxTracking", true, DataSourceUpdateMode.OnPropertyChanged);
            diTracking.DataBindings.Add("MinValue", dataContext, "Step.MinTracking", true, DataSourceUpdateMode.OnPropertyChanged);

            // The handler reads no property name, so any change on the program re-evaluates
            // tracking visibility.
            dataContext.Step.CustomProgram.PropertyChanged += OnPropertyChanged;

            // The event only fires on later changes, so without this call the tracking fields
            // would stay hidden as set in the designer.
            OnPropertyChanged(dataContext.Step.CustomProgram, new EventArgs());
        }

        public void OnPropertyChanged(object sender, EventArgs e)
        {
            // Visibility must be set on the UI thread, so calls from other threads are queued with
            // BeginInvoke and this call returns.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(OnPropertyChanged),
                            new object[] { sender, e });
                return;
            }

            var customProgram = sender as BusinessObject.CustomProgram.CustomProgram;
            // Senders of any other type are ignored and leave visibility unchanged.
            if (customProgram == null)
            {
                return;
            }

            // Tracking is shown only for an assist program on PipetteId.Pipette; for example, an
            // assist program on any other pipette hides both fields.
            diTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == PipetteId.Pipette;
            lblTracking.Visible = customProgram.IsAssistCustomProgram && customProgram.PipetteId == PipetteId.Pipette;
        }

    }
}
