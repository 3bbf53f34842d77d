/*
 * Supplies the Intramag variant of the pipette compatibility check: the current version is parsed
 * from the pipette element's version text, while the required version is 0.0, the message is empty
 * and switching views does nothing.
 */
using System;
using GARTATEC;
using GARTATEC.View.Navigation.Pipettor;

namespace Gartatec.View.Navigation.Pipettor
{
    internal class CompatibilityHelperIntramag : CompatibilityHelper
    {
        public CompatibilityHelperIntramag(ApplicationController context, PipetteElement pipetteElement) : base(context, pipetteElement)
        {
        }


        protected override Version CurrentVersion
        {
            // Version(string) throws if the text is null or not in major.minor[.build[.revision]]
            // form.
            get { return new Version(PipetteElement.Version); }
        }

        protected override Version RequiredVersion
        {
            get { return new Version(); }
        }

        protected override string Message
        {
            get { return string.Empty; }
        }

        protected override void SwitchToCompatibilityView()
        {
        }
    }
}
