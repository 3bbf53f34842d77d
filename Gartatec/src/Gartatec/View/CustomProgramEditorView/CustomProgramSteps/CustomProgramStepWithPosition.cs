/*
 * Base for step view models that follow live position reports from a pipette element connected
 * over Assist. Activate subscribes to PositionChanged and turns on slewing mode and position
 * events. Deactivate unsubscribes and turns position events off, and the finalizer unsubscribes as
 * a last resort. Uncritical and critical error reports are shown to the user in a warning box.
 * Every other report goes to the subclass's OnPositionChanged overload.
 */
using BusinessObject;
using DevComponents.DotNetBar;
using LANGUAGE;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Pipettor;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps
{
    public abstract class CustomProgramStepWithPosition : CustomProgramStepViewModel
    {
        /// <summary>
        /// Null when the wrapper's owner is not a PipetteElement; IsConnectedOverAssist is then
        /// false, so Activate never subscribes.
        /// </summary>
        private readonly PipetteElement _device;

        protected CustomProgramStepWithPosition(CustomProgramStepWrapper wrapper) : base(wrapper)
        {
            _device = wrapper.Owner as PipetteElement;
        }
        
        ~CustomProgramStepWithPosition()
        {
            if (_device != null)
                _device.PositionChanged -= OnPositionChanged;
        }

        private void OnPositionChanged(object sender, Viaflo96PositionChangedEventArgs e)
        {
            Viaflo96Position position = e.Position;

            switch (position.Viaflo96ErrorType)
            {
                case Viaflo96ErrorType.Uncritical:
                {
                    string message =
                        "";
                    // Evoflo pipettors get the message without the automatic homing sentence.
                    if (_device.Pipettor.Type.PipetteId != PipetteId.Evoflo)
                    {
                        message = string.Format(
                            _device.Context.LanguageManager[TEXT.TEXT_UncriticalErrorOccured] +
                            " (Error #: {0})\r\n" +
                            _device.Context.LanguageManager[TEXT.TEXT_AutomaticHomingWillBeExecuted],
                            position.ErrorCode);
                    }
                    else
                    {
                        message = string.Format(
                            _device.Context.LanguageManager[TEXT.TEXT_UncriticalErrorOccured] +
                            " (Error #: {0})",
                            position.ErrorCode);
                    }

                    MessageBoxEx.Show(_device.Context.MainForm,
                        message,
                        ApplicationController.ApplicationName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);

                    // Reached only after the user closes the modal box, so the error is reset once
                    // it has been acknowledged.
                    _device.ResetUncriticalError(true);
                    break;
                }
                case Viaflo96ErrorType.Critical:
                    // Position events are switched off before the box is shown and stay off until
                    // Activate turns them on again.
                    _device.PositionChangedEventEnabled = false;

                    MessageBoxEx.Show(_device.Context.MainForm,
                        string.Format(_device.Context.LanguageManager[TEXT.TEXT_CriticalErrorOccured] +
                                      " (Error#: {0})",
                            position.ErrorCode),
                        ApplicationController.ApplicationName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);

                    break;
                default:
                    // Ordinary reports go to the abstract overload, which takes the position
                    // alone.
                    OnPositionChanged(position);
                    break;
            }
        }

        protected abstract void OnPositionChanged(Viaflo96Position position);

        public int ConnectedAssistVersion => _device.HardwareInterface.AssistVersion;
        
        /// <summary>
        /// Requires a device, a live connection and an Assist link; any one missing makes it false.
        /// </summary>
        public bool IsConnectedOverAssist => _device != null && _device.IsConnected && _device.IsConnectedOverAssist;


        public override void Activate()
        {
            if (IsConnectedOverAssist)
            {
                // The handler is attached and slewing mode enabled only for an Assist connection;
                // otherwise the step stays passive.
                _device.PositionChanged += OnPositionChanged;
                _device.SlewingModeEnabled = true;
                _device.PositionChangedEventEnabled = true;
            }
        }

        public override void Deactivate(ref bool cancel)
        {
            // The handler and the position polling are always switched off; slewing mode, whose
            // setter needs the device, only while connected over Assist.
            if (_device != null)
            {
                _device.PositionChanged -= OnPositionChanged;
                _device.PositionChangedEventEnabled = false;
            }
            if (IsConnectedOverAssist)
            {
                _device.SlewingModeEnabled = false;
            }
        }
    }
}
