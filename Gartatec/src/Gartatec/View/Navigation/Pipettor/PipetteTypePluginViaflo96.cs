/*
 * A plugin for the Viaflo 96, which has a control unit and a base unit with separate versions. At
 * first communication it reads custom programs and service history. The element is compatible only
 * when both the main helper and a lazily created base-unit helper agree. Support for 50 µl
 * requires minimum versions on both units.
 */
using System;
using System.Globalization;

namespace GARTATEC.View.Navigation.Pipettor
{
    class PipetteTypePluginViaflo96 : PipetteTypePlugin
    {
        private CompatibilityHelperBaseUnit _compatibilityHelperBaseUnit;

        /// <summary>
        /// Created on first access and reused afterwards, so RefreshCompatibility always checks the
        /// same base-unit helper.
        /// </summary>
        private CompatibilityHelperBaseUnit CompatibilityHelperBaseUnit
        {
            get
            {
                return _compatibilityHelperBaseUnit ?? (_compatibilityHelperBaseUnit = new CompatibilityHelperBaseUnit(Context, PipettorElement));
            } 
        }
        
        public PipetteTypePluginViaflo96(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
            CompatibilityHelper = new CompatibilityHelperViaflo96(context, pipettorElement);
        }

        public override void ExecuteInitialCommunication()
        {
            base.ExecuteInitialCommunication();

            PipettorElement.ReadCustomPrograms();
            // Service history is read only by this plugin's initial step, after the custom
            // programs.
            PipettorElement.ReadServiceHistory();
        }

        public override string GetVersionString()
        {
            // The base-unit part is left out when its version is unknown, e.g. "Control unit 3.05"
            // or "Control unit 3.05 / Base unit 3.12".
            // A generation 1 or 2 pipette has no version until ReadVersion after the connect.
            if (Pipettor.PipetteVersion == null)
            {
                return string.Empty;
            }
            var bu = string.Empty;
            if (Pipettor.BaseUnitVersion != null)
            {
                bu = string.Format(" / Base unit {0}.{1:00}", Pipettor.BaseUnitVersion.Major, Pipettor.BaseUnitVersion.Minor);
            }
            return string.Format("Control unit {0}.{1:00}{2}", Pipettor.PipetteVersion.Major, Pipettor.PipetteVersion.Minor, bu);
        }

        public override void RefreshCompatibility()
        {
            CompatibilityHelper.CheckGartatecCompatibility();
            // Both checks run before either result is read. The element is compatible only if both
            // units pass.
            CompatibilityHelperBaseUnit.CheckGartatecCompatibility();
            
            this.PipettorElement.IsPipetteCompatible = CompatibilityHelper.IsCompatible && CompatibilityHelperBaseUnit.IsCompatible;
        }

        public override string GenerationDescription
        {
            get { return (Pipettor.Type.Generation.ToString(CultureInfo.InvariantCulture)); }
        }

        public override string DeviceDescription
        {
            get { return (Context.LanguageManager[LANGUAGE.TEXT.TEXT_Viaflo96]); }
        }

        public override string VolumeDescription
        {
            get { return ("Multi"); }
        }

        public override string ChannelsDescription
        {
            get { return (Context.LanguageManager[LANGUAGE.TEXT.TEXT_Viaflo96]); }
        }

        public override bool IsConnectedOverAssist
        {
            // Always true for this device type.
            get { return (true); }
        }
        public override bool SupportsBaseUnit
        {
            get { return (true); }
        }

        public override bool Supports50ul
        {
            get
            {
                // Both versions must meet their minimums. Example: control unit 3.05 with base
                // unit 3.11 gives false.
                if (Pipettor.PipetteVersion >= new Version("3.05") && Pipettor.BaseUnitVersion >= new Version("3.12"))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
