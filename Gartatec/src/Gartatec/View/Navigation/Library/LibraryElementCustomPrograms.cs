/*
 * Wraps one library as a navigation entry for its custom programs, giving the library a localized
 * two-line display name and a bound navigation control. The workspace is a library view model
 * built on first use, whose child view starts as the custom program list. Opening the editor swaps
 * that child for an editor view model on the current program, and closing it swaps the list back.
 * Static helpers build grid columns, each bound by property name to the listed items.
 */
using System;
using System.Windows.Forms;
using BusinessObject.CustomProgram;
using GARTATEC.HelperClasses;
using GARTATEC.View.CustomProgramEditorView;
using GARTATEC.View.LibraryCustomProgramView;
using GARTATEC.View.LibraryView;

namespace GARTATEC.View.Navigation.Library
{
    public class LibraryElementCustomPrograms : LibraryElement, ICustomProgramEditorProvider
    {
        private LibraryCustomProgramViewModel _customProgramViewModel;
        private IViewModel _workspaceViewModel;

        public CustomProgramOwnerWrapper CustomPrograms { get; private set; }
        /// <summary>
        /// Reads the library back from the wrapper's owner object; the cast relies on that owner
        /// being a Library, as the constructor builds the wrapper from one.
        /// </summary>
        public GARTATEC.Library.Library Library => (GARTATEC.Library.Library)CustomPrograms.OwnerObject;

        private LibraryCustomProgramViewModel CustomProgramViewModel
        {
            get
            {
                // Created on first use and kept, so closing the editor brings back this same list
                // instance rather than a new one.
                if (_customProgramViewModel == null)
                {
                    _customProgramViewModel = new LibraryCustomProgramViewModel(this, Context);
                }
                return _customProgramViewModel;
            }
        }

        private LibraryViewModel LibraryWorkspace => (LibraryViewModel)WorkspaceViewModel;

        public LibraryElementCustomPrograms(ApplicationController context, GARTATEC.Library.Library library)
            : base(context)
        {
            CustomPrograms = new CustomProgramOwnerWrapper(Context, library);
            // The name becomes a localized heading, a line break, then either the language
            // manager's text for the number the name parses to, or the name unchanged. For
            // example, a name "12" gives the heading plus the text for 12, while "Tips" gives the
            // heading plus "Tips".
            string prefix = $"{Context.LanguageManager[Catalog.ID._215]}{Environment.NewLine}";
            if (int.TryParse(library.Name, out int id))
            {
                prefix += Context.LanguageManager[id];
            }
            else
            {
                prefix += library.Name;
            }
            // Writes into the library object itself, and the navigation control binds its title to
            // this Name, so the title shows the rewritten text.
            library.Name = prefix;
        }

        /// <summary>
        /// Builds a text column bound by property name, with cells aligned top-left and no
        /// wrapping, and by default automatic sorting and no auto-sizing.
        /// </summary>
        private static DataGridViewColumn getNewColumn(string dataPropertyName, DataGridViewAutoSizeColumnMode sizemode = DataGridViewAutoSizeColumnMode.None,
        DataGridViewColumnSortMode sortmode = DataGridViewColumnSortMode.Automatic)
        {            
            return new DataGridViewTextBoxColumn()
            {
                DataPropertyName = dataPropertyName,
                AutoSizeMode = sizemode,
                SortMode = sortmode,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.TopLeft, WrapMode = DataGridViewTriState.False }
            };
        }

        public static DataGridViewColumn GetNewNameColumn()
        {
            return getNewColumn("Name");
        }

        public static DataGridViewColumn GetNewVolumeColumn()
        {
            return getNewColumn("VolumeTypeWithUnit");
        }

        public static DataGridViewColumn GetNewGenerationColumn()
        {
            return getNewColumn("GenerationString");
        }

        public static DataGridViewColumn GetNewConstraintColumn()
        {
            return getNewColumn("Constraints");
        }

        public static DataGridViewColumn GetNewDescriptionColumn()
        {
            return getNewColumn("Description");
        }

        public static DataGridViewColumn GetNewIsAssistColumn()
        {
            // Unlike the text columns, this one shows an image property, centred in the cell, and
            // fills the remaining width.
            return new DataGridViewImageColumn()
            {
                DataPropertyName = "IsAssistCstProgIcon",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Automatic,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter }
            };
        }

        public static DataGridViewColumn GetNewSortIdColumn()
        {
            return getNewColumn("SortId");
        }

        protected override System.Windows.Forms.Control CreateNavigationControl()
        {
            return new LibraryControlView(Library, ApplicationController.Configuration);
        }

        #region IMasterDetailProvider Members

        public override IViewModel WorkspaceViewModel
        {
            get
            {
                if (_workspaceViewModel == null)
                {
                    // Built once with the list view model as its starting child; the editor
                    // methods later replace only that child.
                    _workspaceViewModel = new LibraryViewModel(this, Context) { ChildViewModel = CustomProgramViewModel };
                }
                return _workspaceViewModel;
            }
        }

        #endregion

        #region ICustomProgramEditorProvider Members

        public bool IsEditorOpen { get; private set; }

        public void OpenCustomProgramEditor()
        {
            // Repeated opens do nothing, so an open editor is never replaced. The current item is
            // passed with an as-cast, so a current item that is not a CustomProgram arrives as
            // null.
            if (IsEditorOpen) return;

            IsEditorOpen = true;
            LibraryWorkspace.ChildViewModel =
                new CustomProgramEditorViewModel(CustomPrograms.Current as CustomProgram, this, Context);
        }

        public void CloseCustomProgramEditor()
        {
            // Closing when nothing is open does nothing; otherwise the cached list view model
            // becomes the child again.
            if (!IsEditorOpen) return;

            IsEditorOpen = false;
            LibraryWorkspace.ChildViewModel = CustomProgramViewModel;
        }

        #endregion
    }
}
