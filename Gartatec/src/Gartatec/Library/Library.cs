/*
 * Base for libraries that own custom programs: it stores the given volume types, holds a name and
 * an image, lets each subclass build its own navigation element, and orders libraries by a fixed
 * rank of their concrete type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BusinessObject;
using BusinessObject.CustomProgram;
using GARTATEC.View.Navigation;

namespace GARTATEC.Library;

public abstract class Library : CustomProgramOwner, IComparer<Library>, IComparable<Library>
{
    #region private member

    private Dictionary<Type, byte> LibraryTypes = new()
        {{typeof(LibraryVision), 0}, {typeof(LibraryMini96), 1}, {typeof(LibraryViaflo96), 2}, {typeof(LibraryStartupPictures), 3}};

    #endregion

    protected Library(int id, IEnumerable<VolumeType> volumeTypes) : base(id)
    {
        AvailableVolumes.AddRange(volumeTypes);
    }

    public string Name { get; set; }
    public Image Image { get; set; }

    public int Compare(Library x, Library y)
    {
        // For example, Viaflo96 (rank 2) against Mini96 (rank 1) returns 1, so Mini96 sorts first;
        // if either type has no rank, the result is 0.
        if (LibraryTypes.TryGetValue(x.GetType(), out var orderX) && LibraryTypes.TryGetValue(y.GetType(), out var orderY))
        {
            if (orderX > orderY) return 1;
            if (orderX < orderY) return -1;
            return 0;
        }

        return 0;
    }

    public int CompareTo(Library other)
    {
        return Compare(this, other);
    }

    public abstract GartatecNavigationElement GetNavigationElement(ApplicationController context);
}
