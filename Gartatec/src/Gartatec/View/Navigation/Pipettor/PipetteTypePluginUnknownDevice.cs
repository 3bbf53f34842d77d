/*
 * A fallback plugin for pipette ids with no dedicated case. The version and every description
 * return the same localized error text. It uses NullCompatibilityHelper and always marks the
 * element incompatible.
 */
using Gartatec.View.Navigation.Pipettor;

namespace GARTATEC.View.Navigation.Pipettor
{
    class PipetteTypePluginUnknownDevice : PipetteTypePlugin
    {
        private readonly string _defaultText;

        public PipetteTypePluginUnknownDevice(PipetteElement pipettorElement, ApplicationController context) : base(pipettorElement, context)
        {
            // Looked up once in the constructor, so the text stays in the language that was active
            // at creation.
            _defaultText = LanguageManager[LANGUAGE.TEXT.TEXT_ErrorUnknownDevice_1];
            CompatibilityHelper = new NullCompatibilityHelper(context, pipettorElement);
        }

        public override string GetVersionString()
        {
            return _defaultText;
        }

        public override void RefreshCompatibility()
        {
            // The helper is never consulted. The element is set incompatible on every refresh.
            this.PipettorElement.IsPipetteCompatible = false;
        }
        public override string GenerationDescription
        {
            get { return _defaultText; }
        }
        public override string DeviceDescription
        {
            get { return _defaultText; }
        }
        public override string VolumeDescription
        {
            get { return _defaultText; }
        }
        public override string ChannelsDescription
        {
            get { return _defaultText; }
        }
        public override bool IsConnectedOverAssist
        {
            get { return false; }
        }
        public override bool SupportsBaseUnit
        {
            get { return false; }
        }
        public override bool Supports50ul
        {
            get { return false; }
        }
    }
}
