/*
 * Defines the tab positions of the pipette view and two custom program kinds.
 */
namespace GARTATEC.View.PipetteView
{
    using LANGUAGE;
    using BusinessObject;

    using GARTATEC.View.Navigation;

    internal enum TabControls
    {
        /// <summary>
        /// Later members take consecutive values, so Firmware is 4.
        /// </summary>
        Information = 0,
        ProgramOrganizer,
        StartupPicture,
        ServiceHistory,
        Firmware
    }
    public enum eCustomProgramType
    {
        /// <summary>
        /// Values start at 1, so a default zero matches neither kind.
        /// </summary>
        ElectronicPipettes = 1,
        ASSIST = 2
    }
}
