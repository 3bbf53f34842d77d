/*
 * Behaves like the Vision plugin except for its volume text, which joins the smallest volume
 * type's minimum with the next type's volume and unit.
 */
using System.Linq;

namespace GARTATEC.View.Navigation.Pipettor
{
    internal class PipetteTypePluginDOne : PipetteTypePluginVision
    {
        public PipetteTypePluginDOne(PipetteElement pipettorElement, ApplicationController context)
            : base(pipettorElement, context)
        {
        }

        public override string VolumeDescription
        {
            get
            {
                // The ?. operators only guard null entries. The list still needs at least two
                // items, or the indexing throws.
                var volumes = Pipettor.Type.VolumeTypes.OrderBy(v => v.Volume).ToList();
                return volumes[0]?.Min + "-" + (volumes[1]?.VolumeWithUnit ?? "-");
            }
        }
    }
}
