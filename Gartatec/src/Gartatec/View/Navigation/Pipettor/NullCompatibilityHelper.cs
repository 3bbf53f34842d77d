/*
 * Reports every pipette it is given as incompatible, with both versions at 0.0 and a message
 * saying the device is unknown and asking for an upgrade of GARTATEC.
 */
using System;
using GARTATEC;
using GARTATEC.View.Navigation.Pipettor;

namespace Gartatec.View.Navigation.Pipettor
{
    internal class NullCompatibilityHelper : CompatibilityHelper
    {
        public NullCompatibilityHelper(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
        {
        }

        /// <summary>
        /// Overrides the base check outright, so the version properties below are not consulted
        /// here and the result is false whatever the pipette element holds.
        /// </summary>
        public override bool CheckPipetteCompatibility()
        {
            return false;
        }

        protected override Version CurrentVersion
        {
            get { return new Version(); }
        }
        
        protected override Version RequiredVersion
        {
            get { return new Version(); }
        }

        protected override string Message
        {
            get { return "Unknown device. Please upgrade GARTATEC."; }
        }

        protected override void SwitchToCompatibilityView()
        {
        }
    }
}
