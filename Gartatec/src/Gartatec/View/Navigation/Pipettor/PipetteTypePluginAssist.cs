namespace GARTATEC.View.Navigation.Pipettor
{
    /// <summary>
    /// Plugin for the VIAFLO ASSIST: as the ASSIST PLUS's (no generation, volume or channel data, the
    /// same firmware check), under its own name.
    /// </summary>
    internal class PipetteTypePluginAssist : PipetteTypePluginAssistPlus
    {
        public PipetteTypePluginAssist(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
        }

        public override string DeviceDescription
        {
            get { return LanguageManager[LANGUAGE.TEXT.TEXT_VIAFLOASSIST]; }
        }
    }
}
