namespace GARTATEC.View.Navigation.Pipettor
{
    /// <summary>
    /// Plugin for the VIAFLO ASSIST. It has no generation, volume or channel data, so those fields
    /// show "-"; its firmware is checked like the ASSIST PLUS's.
    /// </summary>
    internal class PipetteTypePluginAssist : PipetteTypePlugin
    {
        public PipetteTypePluginAssist(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
            CompatibilityHelper = new CompatibilityHelperAssistPlus(context, pipettorElement);
        }

        /// <summary>
        /// Formats the version as major plus a two-digit minor, e.g. 2.5 is shown as "2.05".
        /// </summary>
        public override string GetVersionString()
        {
            return string.Format("{0}.{1:00}", Pipettor.PipetteVersion.Major, Pipettor.PipetteVersion.Minor);
        }

        public override void RefreshCompatibility()
        {
            CompatibilityHelper.CheckGartatecCompatibility();

            this.PipettorElement.IsPipetteCompatible = CompatibilityHelper.IsCompatible;
        }

        public override string GenerationDescription
        {
            get { return "-"; }
        }

        public override string DeviceDescription
        {
            get { return LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLOASSIST]; }
        }

        public override string VolumeDescription
        {
            get { return "-"; }
        }

        public override string ChannelsDescription
        {
            get { return "-"; }
        }

        public override bool IsConnectedOverAssist
        {
            get { return false; }
        }
    }
}
