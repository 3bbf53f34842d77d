/*
 * A plugin for the ASSIST PLUS device. It reports fixed dash descriptions, no base unit, no 50 µl
 * support and no connection over Assist, and takes its compatibility from
 * CompatibilityHelperAssistPlus.
 */
namespace GARTATEC.View.Navigation.Pipettor
{
    internal class PipetteTypePluginAssistPlus : PipetteTypePlugin
    {
        public PipetteTypePluginAssistPlus(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
            CompatibilityHelper = new CompatibilityHelperAssistPlus(context, pipettorElement);
        }

        public override string GetVersionString()
        {
            // A generation 1 or 2 pipette has no version until ReadVersion after the connect.
            if (Pipettor.PipetteVersion == null)
            {
                return string.Empty;
            }
            // The minor part is padded to two digits, so version 2.5 shows as "2.05".
            return string.Format("{0}.{1:00}", Pipettor.PipetteVersion.Major, Pipettor.PipetteVersion.Minor);
        }

        public override void RefreshCompatibility()
        {
            // The check must run before IsCompatible is read, so the element gets the fresh
            // result.
            CompatibilityHelper.CheckGartatecCompatibility();

            this.PipettorElement.IsPipetteCompatible = CompatibilityHelper.IsCompatible;
        }

        public override string GenerationDescription
        {
            get { return "-"; }
        }

        public override string DeviceDescription
        {
            get { return "ASSIST PLUS"; }
        }

        public override string VolumeDescription
        {
            get
            {
                return "-";
            }
        }

        public override string ChannelsDescription
        {
            get { return "-"; }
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
