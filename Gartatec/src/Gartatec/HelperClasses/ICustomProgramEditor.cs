/*
 * Contract for a component that opens and closes a custom program editor.
 */
namespace GARTATEC.HelperClasses
{
    public interface ICustomProgramEditor
    {
        void OpenCustomProgramEditor();

        void CloseCustomProgramEditor();
    }
}
