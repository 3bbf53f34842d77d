/*
 * Library for the Viaflo96 pipette that shares the custom-program navigation element with Mini96
 * but accepts programs of two generations when listing dependent volumes.
 */
using System.Collections.Generic;
using BusinessObject;
using BusinessObject.CustomProgram;
using BusinessObject.HelperClasses;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.Library;

public class LibraryViaflo96 : Library
{
    #region contructor

    public LibraryViaflo96(int id, IEnumerable<VolumeType> volumeTypes) : base(id, volumeTypes)
    {
    }

    #endregion

    /// <summary>
    /// Both Viaflo96 and Ixveren96 generation programs get all owner volumes; any other generation
    /// yields an empty list.
    /// </summary>
    public override List<VolumeType> GetDependentVolumeTypes(CustomProgram customProgram)
    {
        var list = new List<VolumeType>();

        // The check depends only on the program, not on vol, so every pass makes the same choice;
        // for example, a Generation2 program whose owner has volumes A and B yields both, sorted
        // by VolumeTypeComparer.
        foreach (var vol in customProgram.Owner.AvailableVolumes)
            if (customProgram.Generation == CustomProgramGeneration.Generation2)
                list.Add(vol);
            else if (customProgram.Generation == CustomProgramGeneration.Generation3)
                list.Add(vol);
        list.Sort(new VolumeTypeComparer());
        return list;
    }

    public override PipetteId SupportedPipetteId => PipetteId.Viaflo96;

    public override GartatecNavigationElement GetNavigationElement(ApplicationController context)
    {
        return new LibraryElementCustomPrograms(context, this);
    }
}
