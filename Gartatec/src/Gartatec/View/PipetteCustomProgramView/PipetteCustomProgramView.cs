/*
 * A user control that shows two grids side by side: the custom programs on a pipettor and those in
 * a library. The constructor wires everything to the view model passed in. It subscribes to
 * property changes, applies the style, builds the grid columns, binds images and labels, and hands
 * the view model's commands to the buttons and labels. Selection changes in either grid push the
 * selected CustomProgram objects back to the view model. Key presses and double-clicks run the
 * same commands as the buttons. InitializeComponent must run first, and DataContext must be set
 * before ApplyStyle and InitializeDataGridView, because both read controls and view-model data.
 */
using BusinessObject.CustomProgram;
using DevComponents.DotNetBar;
using GARTATEC.Config;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARTATEC.View.PipetteCustomProgramView
{
    internal partial class PipetteCustomProgramView : UserControl
    {
        /// <summary>
        /// Set once in the constructor; every handler below reads its commands and data from it.
        /// </summary>
        private PipetteCustomProgramViewModel DataContext { get; set; }

        public PipetteCustomProgramView(PipetteCustomProgramViewModel dataContext)
        {
            InitializeComponent();

            DataContext = dataContext;
            DataContext.PropertyChanged += OnDataContextPropertyChanged;
            // The pipettor's change events go to the same handler as the view model's. A tool-tip
            // property raised by either source refreshes the matching tool tip, because the
            // handler only compares property names.
            DataContext.PipettorElement.Pipettor.PropertyChanged += OnDataContextPropertyChanged;

            ApplyStyle(DataContext.Context.MainViewModel.Style);

            InitializeDataGridView();

            // The image binding is added only when the pipettor type already has an image at
            // construction time; otherwise the picture box is left unbound.
            if (DataContext.PipettorElement.Pipettor.Type.Image != null)
            {
                // DataSourceUpdateMode.Never makes the binding one-way, so the picture box never
                // writes back into the model.
                picbModelImage.DataBindings.Add("Image", DataContext, "PipettorElement.Pipettor.Type.Image", false, DataSourceUpdateMode.Never);
            }

            lblLibrary.Command = DataContext.LibraryLabelCommand;
            // A pipette type without a library (D-ONE, Intramag) has no LibraryElement to bind to.
            if (DataContext.LibraryElement != null)
            {
                picbLibrary.DataBindings.Add("Image", DataContext, "LibraryElement.Library.Image");
                lblLibrary.DataBindings.Add("Text", DataContext, "LibraryElement.Library.Name");
            }

            lblProtected.Command = DataContext.ProtectedLabelCommand;

            btnDownload.Command = DataContext.DownloadCustomProgramCommand;
            btnUpload.Command = DataContext.UploadCustomProgramCommand;

            btnMoveUp.Command = DataContext.MoveUpCustomProgramCommand;
            btnMoveDown.Command = DataContext.MoveDownCustomProgramCommand;
            btnAdd.Command = DataContext.AddCustomProgramCommand;
            btnRemove.Command = DataContext.RemoveCustomProgramCommand;
            btnCopy.Command = DataContext.CopyCustomProgramCommand;
            btnEdit.Command = DataContext.EditCustomProgramCommand;

            btnToLibrary.Command = DataContext.ToLibraryCommand;
            btnToPipettor.Command = DataContext.ToPipettorCommand;

            // These set the tool tips with their initial texts. Later changes arrive through
            // OnDataContextPropertyChanged.
            SetToLibraryToolTip();
            SetToPipettorToolTip();
            SetWriteProtectToolTip();
        }

        private void OnDataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The checks are independent, so at most one of them matches a given event. Any other
            // property name is ignored.
            if (e.PropertyName == nameof(PipetteCustomProgramViewModel.ToolTipTextToLibrary))
            {
                SetToLibraryToolTip();
            }

            if (e.PropertyName == nameof(PipetteCustomProgramViewModel.ToolTipTextToPipettor))
            {
                SetToPipettorToolTip();
            }

            if (e.PropertyName == nameof(PipetteCustomProgramViewModel.ToolTipTextWriteProtected))
            {
                SetWriteProtectToolTip();
            }
        }

        private void InitializeDataGridView()
        {
            // Automatic columns are switched off before the DataSource is set, so the grid shows
            // only the columns the view model supplies and none built from CustomProgram's
            // properties.
            dgvLibrary.AutoGenerateColumns = false;
            dgvLibrary.DataSource = DataContext.LibraryCustomPrograms;
            dgvLibrary.Columns.Add(DataContext.LibraryNameColumn);

            // The library gets a volume column only for a Viaflo96 pipettor.
            if (DataContext.PipettorElement.Pipettor.IsViaflo96)
            {
                dgvLibrary.Columns.Add(DataContext.LibraryVolumeColumn);
            }

            dgvLibrary.Columns.Add(DataContext.LibraryDescriptionColumn);
            dgvLibrary.SelectionChanged += OnLibraryCustomProgramsSelectionChanged;

            dgvPipettor.AutoGenerateColumns = false;
            dgvPipettor.DataSource = DataContext.PipettorElement.CustomPrograms;
            dgvPipettor.Columns.Add(DataContext.PipettorNameColumn);

            // The assist column appears only when the pipettor is neither a Viaflo96 nor a Mini96
            // and its type generation is 2 or 3. For example, a generation 1 pipettor shows just
            // the name column, while a Viaflo96 shows name and volume.
            if ( DataContext.PipettorElement.Pipettor.IsViaflo96 == false &&
                 DataContext.PipettorElement.Pipettor.IsMini96 == false)
            {
                if (DataContext.PipettorElement.Pipettor.Type.Generation == 2 ||
                    DataContext.PipettorElement.Pipettor.Type.Generation == 3)
                {
                    dgvPipettor.Columns.Add(DataContext.PipettorIsAssistCustomProgramColumn);
                }
            }

            if (DataContext.PipettorElement.Pipettor.IsViaflo96)
            {
                dgvPipettor.Columns.Add(DataContext.PipettorVolumeColumn);
            }

            dgvPipettor.SelectionChanged += OnPipettorCustomProgramsSelectionChanged;
            // The formatting handler lives in the navigation's pipette element and is shared with
            // other grids rather than defined here.
            dgvPipettor.CellFormatting += Navigation.Pipettor.PipetteElement.OnIsAssistCellFormatting;
            dgvPipettor.KeyDown += OnPipettorCustomProgramKeyDown;
        }

        private void OnPipettorCustomProgramKeyDown(object sender, KeyEventArgs e)
        {
            // While custom programs are write-protected, Insert and Delete do nothing. Otherwise
            // they run the same add and remove commands as the buttons.
            if (!DataContext.PipettorElement.Pipettor.WriteProtected.CustomPrograms_b)
            {
                if (e.KeyCode == Keys.Insert)
                {
                    DataContext.AddCustomProgramCommand.Execute();
                }

                if (e.KeyCode == Keys.Delete)
                {
                    DataContext.RemoveCustomProgramCommand.Execute();
                }
            }
        }

        private void OnPipettorCustomProgramsSelectionChanged(object sender, System.EventArgs e)
        {
            // A new list is built on every selection change and assigned whole, so the view model
            // receives an empty list when nothing is selected.
            List<CustomProgram> selected = new List<CustomProgram>();

            foreach (DataGridViewRow row in dgvPipettor.SelectedRows)
            {
                // Each row is bound to a CustomProgram from the data source, so the cast takes the
                // bound object itself.
                selected.Add((CustomProgram)row.DataBoundItem);
            }

            DataContext.PipettorSelectedCustomPrograms = selected;
        }

        private void OnLibraryCustomProgramsSelectionChanged(object sender, System.EventArgs e)
        {
            List<CustomProgram> selected = new List<CustomProgram>();

            foreach (DataGridViewRow row in dgvLibrary.SelectedRows)
            {
                selected.Add((CustomProgram)row.DataBoundItem);
            }

            DataContext.LibrarySelectedCustomPrograms = selected;
        }

        /// <summary>
        /// Replaces the designer's colors with the configured ones. The inner grid panels use the
        /// two back colors in reverse order to the outer panels, so their gradients run the other
        /// way.
        /// </summary>
        public void ApplyStyle(IGartatecConfig style)
        {
            // Pipettor
            grpPipettor.Style.BackColor = style.PipettorBackColor1;
            grpPipettor.Style.BackColor2 = style.PipettorBackColor2;
            grpPipettor.Style.BorderColor = style.PipettorBorderColorActiv;
            grpPipettor.Style.BorderWidth = 2;

            grpPipettorDataGridView.Style.BackColor = style.PipettorBackColor2;
            grpPipettorDataGridView.Style.BackColor2 = style.PipettorBackColor1;

            dgvPipettor.ColumnHeadersDefaultCellStyle.BackColor = style.PipettorBackColor1;

            // Library
            grpLibrary.Style.BackColor = style.LibraryBackColor1;
            grpLibrary.Style.BackColor2 = style.LibraryBackColor2;
            grpLibrary.Style.BorderColor = style.LibraryBorderColorActiv;
            grpLibrary.Style.BorderWidth = 2;

            grpLibraryDataGridView.Style.BackColor = style.LibraryBackColor2;
            grpLibraryDataGridView.Style.BackColor2 = style.LibraryBackColor1;

            dgvLibrary.ColumnHeadersDefaultCellStyle.BackColor = style.LibraryBackColor1;
        }

        private void SetToLibraryToolTip()
        {
            // Each call creates a new ToolTip instance for the button.
            new ToolTip().SetToolTip(btnToLibrary, DataContext.ToolTipTextToLibrary);
        }

        private void SetToPipettorToolTip()
        {
            new ToolTip().SetToolTip(btnToPipettor, DataContext.ToolTipTextToPipettor);
        }

        private void SetWriteProtectToolTip()
        {
            new ToolTip().SetToolTip(lblProtected, DataContext.ToolTipTextWriteProtected);
        }

        private void OnPipettorCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header, so double-clicking a header does not open the
            // editor.
            if (e.RowIndex == -1)
            {
                return;
            }

            DataContext.EditCustomProgramCommand.Execute();
        }

        private void OnLibraryCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A library double-click copies the program to the pipettor only when the command is
            // enabled and a data row, not the header, was clicked.
            if (!DataContext.ToPipettorCommand.Enabled || e.RowIndex == -1)
            {
                return;
            }

            DataContext.ToPipettorCommand.Execute();
        }
    }
}
