using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using System.Drawing;
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView
{
    internal class CustomProgramEditorView : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvCustomProgramSteps;
        private LabelX lblProgramName;
        private LabelX lblProgramDescription;
        private GroupPanel grpDetails;
        private TextboxEx txtProgramName;
        private TextBoxX txtProgramDescription;
        private ComboBoxEx cboSteps;
        private ComboItem comboItem12;
        private ComboItem comboItem11;
        private ComboItem comboItem10;
        private ComboItem comboItem9;
        private ComboItem comboItem8;
        private ComboItem comboItem7;
        private ContentPanel pStepContent;
        private ProgressBarX pbTotalVolume;
        private LabelX lblTotalVolume;
        private CheckBoxX ckbTipSpacing;
        private GroupPanel grpCustomProgramEditor;
        private ComboBoxEx cboVolumeType;
        private ButtonX btnCancel;
        private ButtonX btnApply;
        private LabelX lblTotalVolumeDescription;
        private LabelX lblProgramSteps;
        private LabelX lblVolumeRange;
        private GroupPanel grpSteps;
        private LinkButton btnAddStep;
        private LinkButton btnDeleteStep;
        private LinkButton btnMoveStepDown;
        private LinkButton btnMoveStepUp;
        private LinkButton btnCopyStep;
        private HintList ctrlHintList;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private CheckBoxX ckbExtendedVolume;
        private System.Windows.Forms.FlowLayoutPanel flpChangedDate;
        private LabelX lblLastChangedDateText;
        private LabelX lblLastChangedDate;
        private ButtonX btnCheck;
        private LabelX lblTipType;
        private ComboBoxEx cboTipType;
        private LabelX lblExclamation;
        private LabelX lblLiveVolume;
        private ComboBoxEx cboGeneration;
        private ComboBoxEx cboChannels;
        private CheckBoxX ckbAutomaticMode;
        private CheckBoxX ckbAssistPlus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LinkButton btnGenQuest;




        private CustomProgramEditorViewModel DataContext { get; set; }

        public CustomProgramEditorView(CustomProgramEditorViewModel dataContext)
        {
            InitializeComponent();

            DataContext = dataContext;
            DataContext.PropertyChanged += OnDataContextPropertyChanged;
            DataContext.CustomProgram.PropertyChanged += OnDataContextPropertyChanged;


            ApplyStyle(DataContext.Context.MainViewModel.Style);

            InitializeDataGridView();
            InitializeStepCombobox();
            InitializeVolumeBar();

            lblVolumeRange.Command = DataContext.VolumeRangeLabelCommand;

            InitializeVolumeCombobox();

            InitializeChannelsCombobox();
            InitializeGenerationCombobox();
            InitializeTipTypeCombobox();

            flpChangedDate.DataBindings.Add(new Binding("Visible", DataContext, "IsLibrary"));
            lblLastChangedDateText.DataBindings.Add(new Binding("Text", DataContext, "LastChangedDateText"));
            Binding changedDateBinding = new Binding("Text", DataContext, "CustomProgram.LastChangedDate");
            changedDateBinding.Format += (_, args) =>
            {
                args.Value = ((System.DateTime)args.Value).ToLongDateString();
            };

            lblLastChangedDate.DataBindings.Add(changedDateBinding);

            btnApply.Command = DataContext.SaveCommand;
            btnCancel.Command = DataContext.CancelCommand;
            btnCheck.Command = DataContext.CheckCommand;

            btnGenQuest.Command = DataContext.GenHelpCommand;


            lblProgramName.Command = DataContext.ProgramNameLabelCommand;
            lblProgramDescription.Command = DataContext.ProgramDescriptionLabelCommand;
            lblProgramDescription.Visible = DataContext.ProgramDescriptionLabelCommand.Visible;

            lblTipType.Command = DataContext.ChangeTipTypeLabelCommand;
            lblTipType.Visible = DataContext.ChangeTipTypeLabelCommand.Visible;

            txtProgramName.DataBindings.Add(new Binding("Text", DataContext, "CurrentCustomProgramName")
            {
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });
            txtProgramName.AllowedChars = BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            txtProgramName.DataBindings.Add(new Binding("BalloonTipText", DataContext, "AllowedCharsText"));

            txtProgramDescription.DataBindings.Add(new Binding("Text", DataContext, "CustomProgram.Description")
            {
                DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged
            });

            txtProgramDescription.DataBindings.Add("Visible", DataContext, "IsLibrary");

            if (DataContext.CustomProgram.Owner != null
                && !DataContext.CustomProgram.Owner.IsLibrary
                && ((BusinessObject.Pipette)dataContext.CustomProgram.Owner).WriteProtected.CustomPrograms_b)
            {
                txtProgramName.Enabled = false;
                txtProgramDescription.Enabled = false;
            }

            
            ckbExtendedVolume.Command = DataContext.ChangeExtendedVolumeCommand;
            ckbExtendedVolume.Visible = DataContext.ChangeExtendedVolumeCommand.Visible;

            ckbTipSpacing.Command = DataContext.ChangeTipSpacingCommand;
            ckbTipSpacing.Visible = DataContext.ChangeTipSpacingCommand.Visible;

            ckbAssistPlus.Command = DataContext.ChangeAssistPlusCommand;
            ckbAssistPlus.Visible = DataContext.ChangeAssistPlusCommand.Visible;

            if (DataContext.CustomProgram.PipetteId == BusinessObject.PipetteId.Pipette)
            {
                ckbAutomaticMode.Command = DataContext.ChangeAssistCommand;
                ckbAutomaticMode.Visible = DataContext.ChangeAssistCommand.Visible;
            }
            else
            {
                ckbAutomaticMode.Command = DataContext.ChangeModeCommand;
                ckbAutomaticMode.Visible = DataContext.ChangeModeCommand.Visible;
            }
            lblProgramSteps.DataBindings.Add(new Binding("Text", DataContext, "StepsTitleText"));
            btnAddStep.Command = DataContext.AddStepCommand;
            btnDeleteStep.Command = DataContext.RemoveStepCommand;
            btnMoveStepUp.Command = DataContext.MoveStepUpCommand;
            btnMoveStepDown.Command = DataContext.MoveStepDownCommand;
            btnCopyStep.Command = DataContext.CopyStepCommand;

            lblExclamation.Command = DataContext.ExclamationCommand;
            lblLiveVolume.Command = DataContext.LiveVolumeLabelCommand;
            lblTotalVolumeDescription.Command = DataContext.TotalVolumeDescriptionLabelCommand;
            Binding totalVolumeBinding = new Binding("Text", DataContext, "TotalVolume") { FormattingEnabled = true };
            totalVolumeBinding.Format += OnTotalVolumeBindingFormat;
            lblTotalVolume.DataBindings.Add(totalVolumeBinding);

            ctrlHintList.DataBindings.Add(new Binding("Hints", DataContext, "Hints"));
            pStepContent.DataBindings.Add(new Binding("Content", DataContext, "StepControl") { FormattingEnabled = true });

            SetExtendedVolumeToolTip();
            SetTipSpacingToolTip();
            SetExclamationCommandToolTip();
        }


        private void OnTotalVolumeBindingFormat(object sender, ConvertEventArgs convertEventArgs)
        {
            var propertiesBinding = sender as Binding;

            if (propertiesBinding == null)
            {
                return;
            }

            var viewModel = propertiesBinding.DataSource as CustomProgramEditorViewModel;

            if (viewModel == null)
            {
                return;
            }

            convertEventArgs.Value = ((decimal)convertEventArgs.Value).ToString(viewModel.CustomProgram.VolumeType.Accuracy + "ul");
        }

        private void OnDataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ToolTipTextExtendedVolume")
            {
                SetExtendedVolumeToolTip();
            }

            if (e.PropertyName == "ToolTipTextTipSpacing")
            {
                SetTipSpacingToolTip();
            }

            if (e.PropertyName == "ExclamationCommandToolTip")
            {
                SetExclamationCommandToolTip();
            }

            if (e.PropertyName == "IsAssistCustomProgram")
            {
                OndgvCustomProgramStepsRedraw(this, new System.EventArgs());
            }

            if (e.PropertyName == "Generation")
            {
                InitializeVolumeCombobox();
            }
        }

        public void ApplyStyle(GARTATEC.Config.IGartatecConfig style)
        {
            if (DataContext.CustomProgram.Owner.GetType() == typeof(BusinessObject.Pipette))
            {
                grpCustomProgramEditor.Style.BackColor = style.PipettorBackColor1;
                grpCustomProgramEditor.Style.BackColor2 = style.PipettorBackColor2;
                grpCustomProgramEditor.Style.BorderColor = style.PipettorBorderColorActiv;
                grpCustomProgramEditor.Style.BorderWidth = 2;

                grpDetails.Style.BorderColor = style.PipettorBackColor1;
                grpDetails.Style.BorderColor2 = style.PipettorBackColor1;

                grpSteps.Style.BorderColor = style.PipettorBackColor1;
                grpSteps.Style.BorderColor2 = style.PipettorBackColor1;

                dgvCustomProgramSteps.ColumnHeadersDefaultCellStyle.BackColor = style.PipettorBackColor1;
            }
            else
            {
                grpCustomProgramEditor.Style.BackColor = style.LibraryBackColor1;
                grpCustomProgramEditor.Style.BackColor2 = style.LibraryBackColor2;
                grpCustomProgramEditor.Style.BorderColor = style.LibraryBorderColorActiv;
                grpCustomProgramEditor.Style.BorderWidth = 2;

                grpDetails.Style.BorderColor = style.LibraryBackColor1;
                grpDetails.Style.BorderColor2 = style.LibraryBackColor1;

                grpSteps.Style.BorderColor = style.LibraryBackColor1;
                grpSteps.Style.BorderColor2 = style.LibraryBackColor1;

                dgvCustomProgramSteps.ColumnHeadersDefaultCellStyle.BackColor = style.LibraryBackColor1;
            }
        }

        private void InitializeVolumeBar()
        {
            pbTotalVolume.DataBindings.Add(new Binding("Maximum", DataContext, "VolumeBarMaxValue") { DataSourceUpdateMode = DataSourceUpdateMode.Never });
            pbTotalVolume.DataBindings.Add(new Binding("Value", DataContext, "VolumeBarValue") { DataSourceUpdateMode = DataSourceUpdateMode.Never });
            pbTotalVolume.DataBindings.Add(new Binding("Enabled", DataContext, "VolumeBarEnabled") { DataSourceUpdateMode = DataSourceUpdateMode.Never });
        }

        private void InitializeVolumeCombobox()
        {
            cboVolumeType.DisplayMember = "VolumeWithUnit";
            cboVolumeType.ValueMember = "VolumeWithUnit";
            cboVolumeType.DataSource = DataContext.AvailableVolumes;
            cboVolumeType.Command = DataContext.ChangeVolumeCommand;
        }

        private void InitializeTipTypeCombobox()
        {
            cboTipType.DataSource = DataContext.AvailableTipTypes;
            cboTipType.Command = DataContext.ChangeAvailableTipTypesCommand;
            cboTipType.Visible = DataContext.ChangeAvailableTipTypesCommand.Visible;

            if (!DataContext.IsLibrary)
            {
                if (DataContext.CustomProgram.Generation == BusinessObject.CustomProgram.CustomProgramGeneration.Generation2 
                    || DataContext.CustomProgram.Generation == BusinessObject.CustomProgram.CustomProgramGeneration.Generation3)
                {
                    cboTipType.SelectedIndex = (int)((BusinessObject.Pipette)DataContext.CustomProgram.Owner).Type.Tips;
                }
            }

        }

        private void InitializeChannelsCombobox()
        {
            cboChannels.DisplayMember = "Channels";
            cboChannels.ValueMember = "Channels";
            cboChannels.DataSource = DataContext.AvailableChannels;
            cboChannels.Command = DataContext.ChangeChannelsCommand;
            cboChannels.Visible = DataContext.ChangeChannelsCommand.Visible;
        }

        private void InitializeGenerationCombobox()
        {
            cboGeneration.DataSource = DataContext.AvailableGenerations;
            cboGeneration.Command = DataContext.ChangeGenerationCommand;
            cboGeneration.Visible = DataContext.ChangeGenerationCommand.Visible;
        }


        private void InitializeStepCombobox()
        {
            cboSteps.DisplayMember = "ActionText";
            cboSteps.DataSource = DataContext.AvailableSteps;
            cboSteps.Command = DataContext.ChangeStepComboboxCommand;
        }

        private void InitializeDataGridView()
        {
            dgvCustomProgramSteps.AutoGenerateColumns = false;
            dgvCustomProgramSteps.DataSource = DataContext.Steps;
            dgvCustomProgramSteps.Columns.Add(DataContext.NumberColumn);
            dgvCustomProgramSteps.Columns.Add(DataContext.ActionColumn);
            dgvCustomProgramSteps.Columns.Add(DataContext.SummaryColumn);
            dgvCustomProgramSteps.Columns.Add(DataContext.ErrorColumn);

            DataContext.CustomProgram.Validated += OndgvCustomProgramStepsRedraw;
            dgvCustomProgramSteps.CellFormatting += OnCustomProgramStepsDataGridViewCellFormatting;
            dgvCustomProgramSteps.SelectionChanged += OnCustomProgramStepsSelectionChanged;
        }


        private void OndgvCustomProgramStepsRedraw(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler(OndgvCustomProgramStepsRedraw), new object[] { sender, e });
                return;
            }

            dgvCustomProgramSteps.Refresh();
        }

        private void OnCustomProgramStepsSelectionChanged(object sender, System.EventArgs e)
        {
            // Mono raises SelectionChanged while the grid builds its rows; a row selected right
            // then stays in the selection after it is gone and breaks the next ClearSelection. So
            // the row is selected once the grid is done, and only when the grid has its window.
            if (sender != null)
            {
                if (dgvCustomProgramSteps.IsHandleCreated)
                {
                    BeginInvoke(new System.EventHandler(OnCustomProgramStepsSelectionChanged), null, e);
                }
                return;
            }
            if (dgvCustomProgramSteps.Rows.Count > 0 && dgvCustomProgramSteps.SelectedRows.Count == 0)
            {
                BindingSource bindingSource = dgvCustomProgramSteps.DataSource as BindingSource;
                if (bindingSource == null)
                {
                    return;
                }
                if (bindingSource.Position == -1)
                {
                    return;
                }
                foreach (DataGridViewRow dataGridViewRow in dgvCustomProgramSteps.Rows)
                {
                    if (dataGridViewRow.DataBoundItem == DataContext.SelectedStep)
                    {
                        dataGridViewRow.Selected = true;
                    }
                }
            }
        }

        private void OnCustomProgramStepsDataGridViewCellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            var row = dgvCustomProgramSteps.Rows[e.RowIndex];

            var step = row.DataBoundItem as CustomProgramStepWrapper;
            if (step == null)
            {
                return;
            }

            if (step.Step.HasErrors)
            {
                row.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                row.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
            }
            else
            {
                row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                row.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            }
        }

        private void OnDgvCustomProgramStepsKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                this.DataContext.AddStepCommand.Execute();
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                this.DataContext.RemoveStepCommand.Execute();
            }
        }

        private void SetExtendedVolumeToolTip()
        {
            var toolTip = new ToolTip();
            toolTip.SetToolTip(ckbExtendedVolume, DataContext.ToolTipTextExtendedVolume);
        }

        private void SetTipSpacingToolTip()
        {
            var toolTip = new ToolTip();
            toolTip.SetToolTip(ckbTipSpacing, DataContext.ToolTipTextTipSpacing);
        }

        private void SetExclamationCommandToolTip()
        {
            var toolTip = new ToolTip();
            toolTip.SetToolTip(lblExclamation, DataContext.ExclamationCommandToolTip);
        }

        #region Windows Forms Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomProgramEditorView));
            this.lblProgramName = new DevComponents.DotNetBar.LabelX();
            this.dgvCustomProgramSteps = new System.Windows.Forms.DataGridView();
            this.grpDetails = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pStepContent = new GARTATEC.View.HelperClasses.ContentPanel();
            this.cboSteps = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.pbTotalVolume = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblTotalVolume = new DevComponents.DotNetBar.LabelX();
            this.lblProgramDescription = new DevComponents.DotNetBar.LabelX();
            this.txtProgramDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.grpCustomProgramEditor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblVolumeRange = new DevComponents.DotNetBar.LabelX();
            this.cboVolumeType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ckbExtendedVolume = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblTipType = new DevComponents.DotNetBar.LabelX();
            this.cboTipType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblLiveVolume = new DevComponents.DotNetBar.LabelX();
            this.lblExclamation = new DevComponents.DotNetBar.LabelX();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.ckbAssistPlus = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbTipSpacing = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboChannels = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ckbAutomaticMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboGeneration = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnGenQuest = new GARTATEC.View.HelperClasses.LinkButton();
            this.ctrlHintList = new GARTATEC.View.HelperClasses.HintList();
            this.grpSteps = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblTotalVolumeDescription = new DevComponents.DotNetBar.LabelX();
            this.lblProgramSteps = new DevComponents.DotNetBar.LabelX();
            this.btnAddStep = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnDeleteStep = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnMoveStepUp = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnCopyStep = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnMoveStepDown = new GARTATEC.View.HelperClasses.LinkButton();
            this.txtProgramName = new GARTATEC.View.HelperClasses.TextboxEx();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnApply = new DevComponents.DotNetBar.ButtonX();
            this.flpChangedDate = new System.Windows.Forms.FlowLayoutPanel();
            this.lblLastChangedDateText = new DevComponents.DotNetBar.LabelX();
            this.lblLastChangedDate = new DevComponents.DotNetBar.LabelX();
            this.btnCheck = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomProgramSteps)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.grpCustomProgramEditor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.grpSteps.SuspendLayout();
            this.flpChangedDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProgramName
            // 
            this.lblProgramName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgramName.AutoSize = true;
            // 
            // 
            // 
            this.lblProgramName.BackgroundStyle.Class = "";
            this.lblProgramName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgramName.Location = new System.Drawing.Point(161, 3);
            this.lblProgramName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.Size = new System.Drawing.Size(84, 16);
            this.lblProgramName.TabIndex = 2;
            this.lblProgramName.Text = "Program Name";
            // 
            // dgvCustomProgramSteps
            // 
            this.dgvCustomProgramSteps.AllowUserToAddRows = false;
            this.dgvCustomProgramSteps.AllowUserToDeleteRows = false;
            this.dgvCustomProgramSteps.AllowUserToResizeColumns = false;
            this.dgvCustomProgramSteps.AllowUserToResizeRows = false;
            this.dgvCustomProgramSteps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCustomProgramSteps.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCustomProgramSteps.BackgroundColor = System.Drawing.Color.White;
            this.dgvCustomProgramSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCustomProgramSteps.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomProgramSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCustomProgramSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCustomProgramSteps.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCustomProgramSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomProgramSteps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvCustomProgramSteps.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCustomProgramSteps.Location = new System.Drawing.Point(0, 0);
            this.dgvCustomProgramSteps.MinimumSize = new System.Drawing.Size(298, 302);
            this.dgvCustomProgramSteps.MultiSelect = false;
            this.dgvCustomProgramSteps.Name = "dgvCustomProgramSteps";
            this.dgvCustomProgramSteps.ReadOnly = true;
            this.dgvCustomProgramSteps.RowHeadersVisible = false;
            this.dgvCustomProgramSteps.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvCustomProgramSteps.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCustomProgramSteps.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCustomProgramSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCustomProgramSteps.Size = new System.Drawing.Size(298, 302);
            this.dgvCustomProgramSteps.TabIndex = 0;
            this.dgvCustomProgramSteps.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDgvCustomProgramStepsKeyDown);
            // 
            // grpDetails
            // 
            this.grpDetails.BackColor = System.Drawing.Color.White;
            this.grpDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpDetails.Controls.Add(this.pStepContent);
            this.grpDetails.Location = new System.Drawing.Point(21, 257);
            this.grpDetails.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(207, 170);
            // 
            // 
            // 
            this.grpDetails.Style.BackColor = System.Drawing.Color.Transparent;
            this.grpDetails.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.grpDetails.Style.BackColorGradientAngle = 90;
            this.grpDetails.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDetails.Style.BorderBottomWidth = 1;
            this.grpDetails.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpDetails.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDetails.Style.BorderLeftWidth = 1;
            this.grpDetails.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDetails.Style.BorderRightWidth = 1;
            this.grpDetails.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpDetails.Style.BorderTopWidth = 1;
            this.grpDetails.Style.Class = "";
            this.grpDetails.Style.CornerDiameter = 4;
            this.grpDetails.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDetails.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpDetails.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpDetails.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpDetails.StyleMouseDown.Class = "";
            this.grpDetails.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpDetails.StyleMouseOver.Class = "";
            this.grpDetails.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpDetails.TabIndex = 4;
            // 
            // pStepContent
            // 
            this.pStepContent.BackColor = System.Drawing.Color.White;
            this.pStepContent.Content = null;
            this.pStepContent.ContentDock = System.Windows.Forms.DockStyle.Fill;
            this.pStepContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pStepContent.Location = new System.Drawing.Point(0, 0);
            this.pStepContent.Name = "pStepContent";
            this.pStepContent.Size = new System.Drawing.Size(205, 168);
            this.pStepContent.TabIndex = 15;
            // 
            // cboSteps
            // 
            this.cboSteps.DisplayMember = "Text";
            this.cboSteps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSteps.DropDownHeight = 200;
            this.cboSteps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSteps.DropDownWidth = 205;
            this.cboSteps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboSteps.FormattingEnabled = true;
            this.cboSteps.IntegralHeight = false;
            this.cboSteps.ItemHeight = 15;
            this.cboSteps.Location = new System.Drawing.Point(22, 233);
            this.cboSteps.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.cboSteps.Name = "cboSteps";
            this.cboSteps.Size = new System.Drawing.Size(205, 21);
            this.cboSteps.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboSteps.TabIndex = 14;
            // 
            // pbTotalVolume
            // 
            this.pbTotalVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.pbTotalVolume.BackgroundStyle.Class = "";
            this.pbTotalVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbTotalVolume.Location = new System.Drawing.Point(572, 125);
            this.pbTotalVolume.Margin = new System.Windows.Forms.Padding(20, 10, 20, 3);
            this.pbTotalVolume.Name = "pbTotalVolume";
            this.pbTotalVolume.Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.pbTotalVolume.Size = new System.Drawing.Size(44, 305);
            this.pbTotalVolume.TabIndex = 16;
            this.pbTotalVolume.TextVisible = true;
            // 
            // lblTotalVolume
            // 
            this.lblTotalVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblTotalVolume.BackgroundStyle.Class = "";
            this.lblTotalVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalVolume.Location = new System.Drawing.Point(572, 436);
            this.lblTotalVolume.Name = "lblTotalVolume";
            this.lblTotalVolume.Size = new System.Drawing.Size(44, 15);
            this.lblTotalVolume.TabIndex = 18;
            this.lblTotalVolume.Text = "0.00 µl";
            this.lblTotalVolume.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblProgramDescription
            // 
            this.lblProgramDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgramDescription.AutoSize = true;
            // 
            // 
            // 
            this.lblProgramDescription.BackgroundStyle.Class = "";
            this.lblProgramDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgramDescription.Location = new System.Drawing.Point(182, 45);
            this.lblProgramDescription.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.lblProgramDescription.Name = "lblProgramDescription";
            this.lblProgramDescription.Size = new System.Drawing.Size(63, 16);
            this.lblProgramDescription.TabIndex = 3;
            this.lblProgramDescription.Text = "Description";
            // 
            // txtProgramDescription
            // 
            this.txtProgramDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtProgramDescription.Border.Class = "TextBoxBorder";
            this.txtProgramDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtProgramDescription.Location = new System.Drawing.Point(250, 43);
            this.txtProgramDescription.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.txtProgramDescription.MinimumSize = new System.Drawing.Size(300, 50);
            this.txtProgramDescription.Multiline = true;
            this.txtProgramDescription.Name = "txtProgramDescription";
            this.txtProgramDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProgramDescription.Size = new System.Drawing.Size(300, 56);
            this.txtProgramDescription.TabIndex = 5;
            // 
            // grpCustomProgramEditor
            // 
            this.grpCustomProgramEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCustomProgramEditor.BackColor = System.Drawing.Color.Transparent;
            this.grpCustomProgramEditor.CanvasColor = System.Drawing.Color.Transparent;
            this.grpCustomProgramEditor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCustomProgramEditor.Controls.Add(this.tableLayoutPanel1);
            this.grpCustomProgramEditor.Controls.Add(this.lblLiveVolume);
            this.grpCustomProgramEditor.Controls.Add(this.lblExclamation);
            this.grpCustomProgramEditor.Controls.Add(this.tlpOptions);
            this.grpCustomProgramEditor.Controls.Add(this.ctrlHintList);
            this.grpCustomProgramEditor.Controls.Add(this.grpSteps);
            this.grpCustomProgramEditor.Controls.Add(this.lblTotalVolumeDescription);
            this.grpCustomProgramEditor.Controls.Add(this.lblProgramSteps);
            this.grpCustomProgramEditor.Controls.Add(this.btnAddStep);
            this.grpCustomProgramEditor.Controls.Add(this.btnDeleteStep);
            this.grpCustomProgramEditor.Controls.Add(this.btnMoveStepUp);
            this.grpCustomProgramEditor.Controls.Add(this.btnCopyStep);
            this.grpCustomProgramEditor.Controls.Add(this.btnMoveStepDown);
            this.grpCustomProgramEditor.Controls.Add(this.grpDetails);
            this.grpCustomProgramEditor.Controls.Add(this.cboSteps);
            this.grpCustomProgramEditor.Controls.Add(this.txtProgramDescription);
            this.grpCustomProgramEditor.Controls.Add(this.txtProgramName);
            this.grpCustomProgramEditor.Controls.Add(this.lblTotalVolume);
            this.grpCustomProgramEditor.Controls.Add(this.pbTotalVolume);
            this.grpCustomProgramEditor.Location = new System.Drawing.Point(10, 10);
            this.grpCustomProgramEditor.Margin = new System.Windows.Forms.Padding(10);
            this.grpCustomProgramEditor.MinimumSize = new System.Drawing.Size(718, 490);
            this.grpCustomProgramEditor.Name = "grpCustomProgramEditor";
            this.grpCustomProgramEditor.Size = new System.Drawing.Size(718, 490);
            // 
            // 
            // 
            this.grpCustomProgramEditor.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpCustomProgramEditor.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpCustomProgramEditor.Style.BackColorGradientAngle = 90;
            this.grpCustomProgramEditor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustomProgramEditor.Style.BorderBottomWidth = 2;
            this.grpCustomProgramEditor.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            this.grpCustomProgramEditor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustomProgramEditor.Style.BorderLeftWidth = 2;
            this.grpCustomProgramEditor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustomProgramEditor.Style.BorderRightWidth = 2;
            this.grpCustomProgramEditor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustomProgramEditor.Style.BorderTopWidth = 2;
            this.grpCustomProgramEditor.Style.Class = "";
            this.grpCustomProgramEditor.Style.CornerDiameter = 4;
            this.grpCustomProgramEditor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCustomProgramEditor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCustomProgramEditor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCustomProgramEditor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpCustomProgramEditor.StyleMouseDown.Class = "";
            this.grpCustomProgramEditor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpCustomProgramEditor.StyleMouseOver.Class = "";
            this.grpCustomProgramEditor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCustomProgramEditor.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblVolumeRange, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboVolumeType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ckbExtendedVolume, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTipType, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblProgramName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblProgramDescription, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboTipType, 1, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.61905F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.38095F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(245, 88);
            this.tableLayoutPanel1.TabIndex = 26;
            // 
            // lblVolumeRange
            // 
            this.lblVolumeRange.AutoSize = true;
            // 
            // 
            // 
            this.lblVolumeRange.BackgroundStyle.Class = "";
            this.lblVolumeRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVolumeRange.Location = new System.Drawing.Point(3, 3);
            this.lblVolumeRange.Name = "lblVolumeRange";
            this.lblVolumeRange.Size = new System.Drawing.Size(77, 16);
            this.lblVolumeRange.TabIndex = 0;
            this.lblVolumeRange.Text = "Volume range";
            // 
            // cboVolumeType
            // 
            this.cboVolumeType.DisplayMember = "Text";
            this.cboVolumeType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboVolumeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVolumeType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboVolumeType.FormattingEnabled = true;
            this.cboVolumeType.ItemHeight = 15;
            this.cboVolumeType.Location = new System.Drawing.Point(3, 23);
            this.cboVolumeType.Name = "cboVolumeType";
            this.cboVolumeType.Size = new System.Drawing.Size(77, 21);
            this.cboVolumeType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboVolumeType.TabIndex = 1;
            // 
            // ckbExtendedVolume
            // 
            this.ckbExtendedVolume.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckbExtendedVolume.AutoSize = true;
            // 
            // 
            // 
            this.ckbExtendedVolume.BackgroundStyle.Class = "";
            this.ckbExtendedVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbExtendedVolume.Location = new System.Drawing.Point(0, 45);
            this.ckbExtendedVolume.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ckbExtendedVolume.Name = "ckbExtendedVolume";
            this.ckbExtendedVolume.Size = new System.Drawing.Size(117, 16);
            this.ckbExtendedVolume.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbExtendedVolume.TabIndex = 6;
            this.ckbExtendedVolume.Text = "Extended Volume";
            // 
            // lblTipType
            // 
            this.lblTipType.AutoSize = true;
            // 
            // 
            // 
            this.lblTipType.BackgroundStyle.Class = "";
            this.lblTipType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTipType.Location = new System.Drawing.Point(3, 66);
            this.lblTipType.Name = "lblTipType";
            this.lblTipType.TabIndex = 22;
            this.lblTipType.Text = "Tip type";
            this.lblTipType.Visible = false;
            // 
            // cboTipType
            // 
            this.cboTipType.DisplayMember = "Text";
            this.cboTipType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTipType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipType.Enabled = false;
            this.cboTipType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboTipType.FormattingEnabled = true;
            this.cboTipType.ItemHeight = 15;
            this.cboTipType.Location = new System.Drawing.Point(123, 66);
            this.cboTipType.Name = "cboTipType";
            this.cboTipType.Size = new System.Drawing.Size(117, 21);
            this.cboTipType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboTipType.TabIndex = 21;
            this.cboTipType.Visible = false;
            // 
            // lblLiveVolume
            // 
            this.lblLiveVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblLiveVolume.BackgroundStyle.Class = "";
            this.lblLiveVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLiveVolume.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLiveVolume.Location = new System.Drawing.Point(621, 233);
            this.lblLiveVolume.Name = "lblLiveVolume";
            this.lblLiveVolume.Size = new System.Drawing.Size(75, 102);
            this.lblLiveVolume.TabIndex = 25;
            this.lblLiveVolume.Text = "Live volume indicator unavailable. Use Check function.";
            this.lblLiveVolume.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblLiveVolume.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblLiveVolume.WordWrap = true;
            // 
            // lblExclamation
            // 
            this.lblExclamation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblExclamation.BackgroundStyle.Class = "";
            this.lblExclamation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblExclamation.Image = ((System.Drawing.Image)(resources.GetObject("lblExclamation.Image")));
            this.lblExclamation.Location = new System.Drawing.Point(645, 211);
            this.lblExclamation.Name = "lblExclamation";
            this.lblExclamation.Size = new System.Drawing.Size(22, 23);
            this.lblExclamation.TabIndex = 24;
            // 
            // tlpOptions
            // 
            this.tlpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOptions.AutoSize = true;
            this.tlpOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpOptions.Controls.Add(this.ckbAssistPlus, 0, 3);
            this.tlpOptions.Controls.Add(this.ckbTipSpacing, 0, 1);
            this.tlpOptions.Controls.Add(this.cboChannels, 1, 1);
            this.tlpOptions.Controls.Add(this.ckbAutomaticMode, 0, 2);
            this.tlpOptions.Controls.Add(this.cboGeneration, 0, 4);
            this.tlpOptions.Controls.Add(this.btnGenQuest, 2, 4);
            this.tlpOptions.Location = new System.Drawing.Point(561, 18);
            this.tlpOptions.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 5;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.Size = new System.Drawing.Size(137, 96);
            this.tlpOptions.TabIndex = 20;
            // 
            // ckbAssistPlus
            // 
            this.ckbAssistPlus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckbAssistPlus.AutoSize = true;
            // 
            // 
            // 
            this.ckbAssistPlus.BackgroundStyle.Class = "";
            this.ckbAssistPlus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpOptions.SetColumnSpan(this.ckbAssistPlus, 3);
            this.ckbAssistPlus.Location = new System.Drawing.Point(0, 52);
            this.ckbAssistPlus.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ckbAssistPlus.Name = "ckbAssistPlus";
            this.ckbAssistPlus.Size = new System.Drawing.Size(100, 16);
            this.ckbAssistPlus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbAssistPlus.TabIndex = 28;
            this.ckbAssistPlus.Text = "ASSIST PLUS";
            // 
            // ckbTipSpacing
            // 
            this.ckbTipSpacing.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckbTipSpacing.AutoSize = true;
            // 
            // 
            // 
            this.ckbTipSpacing.BackgroundStyle.Class = "";
            this.ckbTipSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbTipSpacing.Location = new System.Drawing.Point(0, 5);
            this.ckbTipSpacing.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ckbTipSpacing.Name = "ckbTipSpacing";
            this.ckbTipSpacing.Size = new System.Drawing.Size(67, 16);
            this.ckbTipSpacing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbTipSpacing.TabIndex = 7;
            this.ckbTipSpacing.Text = "Voyager";
            // 
            // cboChannels
            // 
            this.tlpOptions.SetColumnSpan(this.cboChannels, 2);
            this.cboChannels.DisplayMember = "Text";
            this.cboChannels.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChannels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboChannels.FormatString = "0 ch";
            this.cboChannels.FormattingEnabled = true;
            this.cboChannels.ItemHeight = 15;
            this.cboChannels.Location = new System.Drawing.Point(73, 3);
            this.cboChannels.Name = "cboChannels";
            this.cboChannels.Size = new System.Drawing.Size(57, 21);
            this.cboChannels.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboChannels.TabIndex = 8;
            // 
            // ckbAutomaticMode
            // 
            this.ckbAutomaticMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckbAutomaticMode.AutoSize = true;
            // 
            // 
            // 
            this.ckbAutomaticMode.BackgroundStyle.Class = "";
            this.ckbAutomaticMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpOptions.SetColumnSpan(this.ckbAutomaticMode, 2);
            this.ckbAutomaticMode.Location = new System.Drawing.Point(0, 30);
            this.ckbAutomaticMode.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ckbAutomaticMode.Name = "ckbAutomaticMode";
            this.ckbAutomaticMode.Size = new System.Drawing.Size(57, 16);
            this.ckbAutomaticMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbAutomaticMode.TabIndex = 24;
            this.ckbAutomaticMode.Text = "AutoM";
            // 
            // cboGeneration
            // 
            this.cboGeneration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpOptions.SetColumnSpan(this.cboGeneration, 2);
            this.cboGeneration.DisplayMember = "Text";
            this.cboGeneration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGeneration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGeneration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboGeneration.FormatString = "0 ch";
            this.cboGeneration.FormattingEnabled = true;
            this.cboGeneration.ItemHeight = 15;
            this.cboGeneration.Location = new System.Drawing.Point(3, 72);
            this.cboGeneration.Name = "cboGeneration";
            this.cboGeneration.Size = new System.Drawing.Size(108, 21);
            this.cboGeneration.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboGeneration.TabIndex = 27;
            // 
            // btnGenQuest
            // 
            this.btnGenQuest.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGenQuest.AutoSize = true;
            this.btnGenQuest.Image = global::GARTATEC.Properties.Resources.Question_Icon;
            this.btnGenQuest.ImageSize = new System.Drawing.Size(16, 16);
            this.btnGenQuest.Location = new System.Drawing.Point(114, 74);
            this.btnGenQuest.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnGenQuest.Name = "btnGenQuest";
            this.btnGenQuest.Size = new System.Drawing.Size(18, 16);
            this.btnGenQuest.TabIndex = 29;
            // 
            // ctrlHintList
            // 
            this.ctrlHintList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlHintList.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ctrlHintList.Location = new System.Drawing.Point(22, 435);
            this.ctrlHintList.Name = "ctrlHintList";
            this.ctrlHintList.Size = new System.Drawing.Size(530, 40);
            this.ctrlHintList.TabIndex = 19;
            this.ctrlHintList.WrapContents = false;
            // 
            // grpSteps
            // 
            this.grpSteps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSteps.BackColor = System.Drawing.Color.White;
            this.grpSteps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpSteps.Controls.Add(this.dgvCustomProgramSteps);
            this.grpSteps.Location = new System.Drawing.Point(250, 124);
            this.grpSteps.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.grpSteps.MinimumSize = new System.Drawing.Size(300, 304);
            this.grpSteps.Name = "grpSteps";
            this.grpSteps.Size = new System.Drawing.Size(300, 304);
            // 
            // 
            // 
            this.grpSteps.Style.BackColor = System.Drawing.Color.Transparent;
            this.grpSteps.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.grpSteps.Style.BackColorGradientAngle = 90;
            this.grpSteps.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSteps.Style.BorderBottomWidth = 1;
            this.grpSteps.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpSteps.Style.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpSteps.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSteps.Style.BorderLeftWidth = 1;
            this.grpSteps.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSteps.Style.BorderRightWidth = 1;
            this.grpSteps.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSteps.Style.BorderTopWidth = 1;
            this.grpSteps.Style.Class = "";
            this.grpSteps.Style.CornerDiameter = 4;
            this.grpSteps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSteps.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSteps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSteps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSteps.StyleMouseDown.Class = "";
            this.grpSteps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSteps.StyleMouseOver.Class = "";
            this.grpSteps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSteps.TabIndex = 16;
            // 
            // lblTotalVolumeDescription
            // 
            this.lblTotalVolumeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblTotalVolumeDescription.BackgroundStyle.Class = "";
            this.lblTotalVolumeDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalVolumeDescription.Location = new System.Drawing.Point(621, 328);
            this.lblTotalVolumeDescription.Name = "lblTotalVolumeDescription";
            this.lblTotalVolumeDescription.Size = new System.Drawing.Size(77, 102);
            this.lblTotalVolumeDescription.TabIndex = 17;
            this.lblTotalVolumeDescription.Text = "Total liquid volume up to and including this step.";
            this.lblTotalVolumeDescription.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblTotalVolumeDescription.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblTotalVolumeDescription.WordWrap = true;
            // 
            // lblProgramSteps
            // 
            this.lblProgramSteps.AutoSize = true;
            // 
            // 
            // 
            this.lblProgramSteps.BackgroundStyle.Class = "";
            this.lblProgramSteps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgramSteps.Location = new System.Drawing.Point(250, 105);
            this.lblProgramSteps.Name = "lblProgramSteps";
            this.lblProgramSteps.Size = new System.Drawing.Size(81, 16);
            this.lblProgramSteps.TabIndex = 15;
            this.lblProgramSteps.Text = "Program steps";
            // 
            // btnAddStep
            // 
            this.btnAddStep.AutoSize = true;
            this.btnAddStep.Image = global::GARTATEC.Images.Resources.Add_16x16;
            this.btnAddStep.ImageSize = new System.Drawing.Size(16, 16);
            this.btnAddStep.Location = new System.Drawing.Point(22, 130);
            this.btnAddStep.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnAddStep.Name = "btnAddStep";
            this.btnAddStep.Size = new System.Drawing.Size(73, 16);
            this.btnAddStep.TabIndex = 9;
            this.btnAddStep.Text = "Add Step";
            // 
            // btnDeleteStep
            // 
            this.btnDeleteStep.AutoSize = true;
            this.btnDeleteStep.Image = global::GARTATEC.Images.Resources.Remove_16x16;
            this.btnDeleteStep.ImageSize = new System.Drawing.Size(16, 16);
            this.btnDeleteStep.Location = new System.Drawing.Point(22, 150);
            this.btnDeleteStep.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnDeleteStep.Name = "btnDeleteStep";
            this.btnDeleteStep.Size = new System.Drawing.Size(87, 16);
            this.btnDeleteStep.TabIndex = 10;
            this.btnDeleteStep.Text = "Delete Step";
            // 
            // btnMoveStepUp
            // 
            this.btnMoveStepUp.AutoSize = true;
            this.btnMoveStepUp.Image = global::GARTATEC.Images.Resources.Up_16x16;
            this.btnMoveStepUp.ImageSize = new System.Drawing.Size(16, 16);
            this.btnMoveStepUp.Location = new System.Drawing.Point(22, 190);
            this.btnMoveStepUp.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnMoveStepUp.Name = "btnMoveStepUp";
            this.btnMoveStepUp.Size = new System.Drawing.Size(101, 16);
            this.btnMoveStepUp.TabIndex = 12;
            this.btnMoveStepUp.Text = "Move Step Up";
            // 
            // btnCopyStep
            // 
            this.btnCopyStep.AutoSize = true;
            this.btnCopyStep.Image = global::GARTATEC.Images.Resources.Copy_16x16;
            this.btnCopyStep.ImageSize = new System.Drawing.Size(16, 16);
            this.btnCopyStep.Location = new System.Drawing.Point(22, 170);
            this.btnCopyStep.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnCopyStep.Name = "btnCopyStep";
            this.btnCopyStep.Size = new System.Drawing.Size(80, 16);
            this.btnCopyStep.TabIndex = 11;
            this.btnCopyStep.Text = "Copy Step";
            // 
            // btnMoveStepDown
            // 
            this.btnMoveStepDown.AutoSize = true;
            this.btnMoveStepDown.Image = global::GARTATEC.Images.Resources.Down_16x16;
            this.btnMoveStepDown.ImageSize = new System.Drawing.Size(16, 16);
            this.btnMoveStepDown.Location = new System.Drawing.Point(22, 210);
            this.btnMoveStepDown.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnMoveStepDown.Name = "btnMoveStepDown";
            this.btnMoveStepDown.Size = new System.Drawing.Size(117, 16);
            this.btnMoveStepDown.TabIndex = 13;
            this.btnMoveStepDown.Text = "Move Step Down";
            // 
            // txtProgramName
            // 
            // 
            // 
            // 
            this.txtProgramName.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtProgramName.AlwaysUpper = true;
            this.txtProgramName.BalloonTipText = null;
            this.txtProgramName.Border.Class = "TextBoxBorder";
            this.txtProgramName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtProgramName.Location = new System.Drawing.Point(250, 18);
            this.txtProgramName.Margin = new System.Windows.Forms.Padding(250, 20, 25, 3);
            this.txtProgramName.MaxLength = 15;
            this.txtProgramName.Name = "txtProgramName";
            this.txtProgramName.Size = new System.Drawing.Size(300, 21);
            this.txtProgramName.TabIndex = 4;
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "Spacing";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "Prompt";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "Purge";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "Mix";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "Dispense";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "Aspirate";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(652, 505);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnApply.Location = new System.Drawing.Point(557, 505);
            this.btnApply.Margin = new System.Windows.Forms.Padding(10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            // 
            // flpChangedDate
            // 
            this.flpChangedDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flpChangedDate.Controls.Add(this.lblLastChangedDateText);
            this.flpChangedDate.Controls.Add(this.lblLastChangedDate);
            this.flpChangedDate.Location = new System.Drawing.Point(10, 505);
            this.flpChangedDate.Name = "flpChangedDate";
            this.flpChangedDate.Size = new System.Drawing.Size(441, 24);
            this.flpChangedDate.TabIndex = 3;
            // 
            // lblLastChangedDateText
            // 
            this.lblLastChangedDateText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastChangedDateText.AutoSize = true;
            // 
            // 
            // 
            this.lblLastChangedDateText.BackgroundStyle.Class = "";
            this.lblLastChangedDateText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastChangedDateText.Location = new System.Drawing.Point(3, 3);
            this.lblLastChangedDateText.Name = "lblLastChangedDateText";
            this.lblLastChangedDateText.Size = new System.Drawing.Size(105, 16);
            this.lblLastChangedDateText.TabIndex = 0;
            this.lblLastChangedDateText.Text = "Last changed date:";
            // 
            // lblLastChangedDate
            // 
            this.lblLastChangedDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLastChangedDate.AutoSize = true;
            // 
            // 
            // 
            this.lblLastChangedDate.BackgroundStyle.Class = "";
            this.lblLastChangedDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastChangedDate.Location = new System.Drawing.Point(114, 3);
            this.lblLastChangedDate.Name = "lblLastChangedDate";
            this.lblLastChangedDate.Size = new System.Drawing.Size(89, 16);
            this.lblLastChangedDate.TabIndex = 1;
            this.lblLastChangedDate.Text = "1. January 2012";
            // 
            // btnCheck
            // 
            this.btnCheck.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCheck.Location = new System.Drawing.Point(464, 505);
            this.btnCheck.Margin = new System.Windows.Forms.Padding(10);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Text = "Check";
            // 
            // CustomProgramEditorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.flpChangedDate);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpCustomProgramEditor);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(738, 541);
            this.Name = "CustomProgramEditorView";
            this.Size = new System.Drawing.Size(738, 541);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomProgramSteps)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpCustomProgramEditor.ResumeLayout(false);
            this.grpCustomProgramEditor.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.grpSteps.ResumeLayout(false);
            this.flpChangedDate.ResumeLayout(false);
            this.flpChangedDate.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
