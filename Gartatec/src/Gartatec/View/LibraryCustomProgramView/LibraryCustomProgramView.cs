/*
 * Shows one custom-program library: its image and name bound one way from the view model, a grid
 * of its custom programs with columns supplied by the view model, and buttons tied to the view
 * model's commands. Each grid selection change is copied into the view model. Insert, Delete and a
 * double-click on a data row run the add, remove and edit commands, but only while those commands
 * are enabled. The constructor applies the style, bindings and commands before setting up the
 * grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BusinessObject.CustomProgram;
using GARTATEC.Config;

namespace GARTATEC.View.LibraryCustomProgramView
{
    /// <summary>
    /// The programs of one custom-program library with the commands that work on them.
    /// </summary>
    internal partial class LibraryCustomProgramView : UserControl
    {
        private LibraryCustomProgramViewModel DataContext { get; set; }

        public LibraryCustomProgramView(LibraryCustomProgramViewModel dataContext)
        {
            // The designer controls must exist before the style, bindings and commands below reach
            // them.
            InitializeComponent();

            DataContext = dataContext;
            ApplyStyle(DataContext.Context.MainViewModel.Style);

            // DataSourceUpdateMode.Never keeps these bindings display-only, so nothing on the
            // control writes back into the library.
            picbLibrary.DataBindings.Add("Image", DataContext, "LibraryElement.Library.Image", false, DataSourceUpdateMode.Never);
            lblLibrary.DataBindings.Add("Text", DataContext, "LibraryElement.Library.Name", false, DataSourceUpdateMode.Never);

            // Each button runs the view model's command directly, and no click handlers are added
            // here.
            btnAdd.Command = DataContext.AddCustomProgramCommand;
            btnCopy.Command = DataContext.CopyCustomProgramCommand;
            btnRemove.Command = DataContext.RemoveCustomProgramCommand;
            btnEdit.Command = DataContext.EditCustomProgramCommand;
            btnImport.Command = DataContext.ImportCommand;
            btnExport.Command = DataContext.ExportCommand;
            btnConvert.Command = DataContext.ConvertCommand;

            InitializeDataGridView();
        }

        private void InitializeDataGridView()
        {
            // Columns come from the view model, so automatic generation is switched off first.
            dgvLibrary.AutoGenerateColumns = false;
            // Because automatic generation is off, this assignment creates no columns; only the
            // six added next appear.
            dgvLibrary.DataSource = DataContext.LibraryElement.CustomPrograms;
            dgvLibrary.Columns.AddRange(DataContext.LibraryNameColumn, DataContext.LibraryVolumeColumn,
                DataContext.LibraryGenerationColumn, DataContext.LibraryConstraintColumn,
                DataContext.LibraryIsAssistColumn, DataContext.LibraryDescriptionColumn);
            // The handler is a static member of PipetteElement, so the IsAssist cells are
            // formatted the same way as elsewhere.
            dgvLibrary.CellFormatting += Navigation.Pipettor.PipetteElement.OnIsAssistCellFormatting;
            dgvLibrary.SelectionChanged += OnLibraryCustomProgramsSelectionChanged;
            dgvLibrary.KeyDown += OnLibraryCustomProgramsKeyDown;
        }

        /// <summary>
        /// The selection is handed to the view model as a new list on each change, so that it
        /// updates its commands.
        /// </summary>
        private void OnLibraryCustomProgramsSelectionChanged(object sender, System.EventArgs e)
        {
            // A fresh list is built on each change, so clearing the selection hands over an empty
            // list rather than null.
            var selected = new List<CustomProgram>();

            foreach (DataGridViewRow row in dgvLibrary.SelectedRows)
            {
                selected.Add((CustomProgram)row.DataBoundItem);
            }

            DataContext.SelectedCustomPrograms = selected;
        }

        private void OnLibraryCustomProgramsKeyDown(object sender, KeyEventArgs e)
        {
            // The two checks are independent, and each is skipped while its command is disabled.
            if (e.KeyCode == Keys.Insert && DataContext.AddCustomProgramCommand.Enabled)
            {
                DataContext.AddCustomProgramCommand.Execute();
            }

            if (e.KeyCode == Keys.Delete && DataContext.RemoveCustomProgramCommand.Enabled)
            {
                DataContext.RemoveCustomProgramCommand.Execute();
            }
        }

        private void OnLibraryCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so double-clicking a column header never starts
            // an edit.
            if (e.RowIndex == -1 || !DataContext.EditCustomProgramCommand.Enabled)
            {
                return;
            }

            DataContext.EditCustomProgramCommand.Execute();
        }

        /// <summary>
        /// Overrides the designer colours with the configured style.
        /// </summary>
        private void ApplyStyle(IGartatecConfig style)
        {
            grpLibrary.Style.BackColor = style.LibraryBackColor1;
            grpLibrary.Style.BackColor2 = style.LibraryBackColor2;
            grpLibrary.Style.BorderColor = style.LibraryBorderColorActiv;
            // The border width is fixed here and does not come from the style.
            grpLibrary.Style.BorderWidth = 2;

            // The inner group takes the outer group's two back colours in reverse order.
            grpLibraryDataGridView.Style.BackColor = style.LibraryBackColor2;
            grpLibraryDataGridView.Style.BackColor2 = style.LibraryBackColor1;

            dgvLibrary.ColumnHeadersDefaultCellStyle.BackColor = style.LibraryBackColor1;
        }
    }
}
