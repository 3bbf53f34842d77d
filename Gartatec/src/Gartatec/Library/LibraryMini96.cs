/*
 * Library for the Mini96 pipette that lists custom programs through the shared custom-program
 * navigation element and picks a program's dependent volume types from its generation.
 */
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.Library;

public class LibraryMini96 : Library
{
    #region contsructor

    public LibraryMini96(int id, IEnumerable<VolumeType> volumeTypes) : base(id, volumeTypes)
    {
    }

    #endregion

    /// <summary>
    /// Every volume of the owner is returned for programs of the Ixveren96 generation; any other
    /// generation gives an empty list.
    /// </summary>
    public override List<VolumeType> GetDependentVolumeTypes(CustomProgram customProgram)
    {
        var list = new List<VolumeType>();
        // The volumes come from the program's owner, not from this library, and the generation
        // test ignores vol, so the list is either the owner's full set or empty before it is
        // sorted.
        foreach (var vol in customProgram.Owner.AvailableVolumes)
            if (customProgram.Generation == CustomProgramGeneration.Generation3)
                list.Add(vol);
        list.Sort(new VolumeTypeComparer());
        return list;
    }

    public override PipetteId SupportedPipetteId => PipetteId.Mini96;

    public override GartatecNavigationElement GetNavigationElement(ApplicationController context)
    {
        return new LibraryElementCustomPrograms(context, this);
    }
}
