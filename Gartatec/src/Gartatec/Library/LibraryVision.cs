using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.Library;

/// <summary>
/// The library of pipette programs (VIAFLO, VOYAGER, with or without ASSIST).
/// </summary>
public class LibraryVision : Library
{
    #region constructor

    public LibraryVision(int id, IEnumerable<VolumeType> volumeTypes) : base(id, volumeTypes)
    {
    }

    #endregion

    /// <summary>
    /// Programs of generation 2 and 3 get every volume of the owner; any other generation gives an
    /// empty list.
    /// </summary>
    public override List<VolumeType> GetDependentVolumeTypes(CustomProgram customProgram)
    {
        var list = new List<VolumeType>();
        foreach (var vol in customProgram.Owner.AvailableVolumes)
            if (customProgram.Generation == CustomProgramGeneration.Generation2 ||
                customProgram.Generation == CustomProgramGeneration.Generation3)
                list.Add(vol);
        // Sorted so the volume order does not depend on the owner's list.
        list.Sort(new VolumeTypeComparer());
        return list;
    }

    public override PipetteId SupportedPipetteId => PipetteId.Pipette;

    public override GartatecNavigationElement GetNavigationElement(ApplicationController context)
    {
        return new LibraryElementCustomPrograms(context, this);
    }
}
