/*
 * Exposes whether a custom program editor is open, plus operations to open and close it.
 */
namespace GARTATEC.View.Navigation
{
    public interface ICustomProgramEditorProvider
    {
        bool IsEditorOpen { get; }

        void OpenCustomProgramEditor();

        void CloseCustomProgramEditor();
    }
}
