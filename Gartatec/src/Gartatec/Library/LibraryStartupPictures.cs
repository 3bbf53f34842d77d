/*
 * Library for the standard pipette that shows startup pictures instead of custom programs and
 * loads them lazily from the application's image folder.
 */
using System.Collections.Generic;
using BusinessObject;
using GARTATEC.HelperClasses;
using GARTATEC.View.Navigation;
using GARTATEC.View.Navigation.Library;

namespace GARTATEC.Library;

public class LibraryStartupPictures : Library
{
    #region private member

    private StartupPictureCollection _images;

    #endregion

    #region constructor

    public LibraryStartupPictures(int id, IEnumerable<VolumeType> volumeTypes)
        : base(id, volumeTypes)
    {
    }

    #endregion

    public StartupPictureCollection Images
    {
        get
        {
            // The collection is built on first access only, and later reads reuse it, so a changed
            // ImagePath is not picked up.
            _images ??= new StartupPictureCollection(ApplicationController.ImagePath);
            return _images;
        }
    }

    public override PipetteId SupportedPipetteId => PipetteId.Pipette;

    public override GartatecNavigationElement GetNavigationElement(ApplicationController context)
    {
        return new LibraryElementStartupPictures(context, this);
    }
}
