namespace GARTATEC.View.PipetteCustomProgramView
{
    partial class PipetteCustomProgramView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpPipettor = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblProtected = new DevComponents.DotNetBar.LabelX();
            this.picbModelImage = new System.Windows.Forms.PictureBox();
            this.grpPipettorDataGridView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dgvPipettor = new System.Windows.Forms.DataGridView();
            this.btnUpload = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnDownload = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnRemove = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnCopy = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnEdit = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnAdd = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnMoveUp = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnMoveDown = new GARTATEC.View.HelperClasses.LinkButton();
            this.dgvLibrary = new System.Windows.Forms.DataGridView();
            this.grpLibrary = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.picbLibrary = new System.Windows.Forms.PictureBox();
            this.grpLibraryDataGridView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLibrary = new DevComponents.DotNetBar.LabelX();
            this.btnToLibrary = new DevComponents.DotNetBar.ButtonX();
            this.btnToPipettor = new DevComponents.DotNetBar.ButtonX();
            this.grpPipettor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbModelImage)).BeginInit();
            this.grpPipettorDataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPipettor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).BeginInit();
            this.grpLibrary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).BeginInit();
            this.grpLibraryDataGridView.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPipettor
            // 
            this.grpPipettor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpPipettor.BackColor = System.Drawing.Color.White;
            this.grpPipettor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPipettor.Controls.Add(this.lblProtected);
            this.grpPipettor.Controls.Add(this.picbModelImage);
            this.grpPipettor.Controls.Add(this.grpPipettorDataGridView);
            this.grpPipettor.Controls.Add(this.btnUpload);
            this.grpPipettor.Controls.Add(this.btnDownload);
            this.grpPipettor.Controls.Add(this.btnRemove);
            this.grpPipettor.Controls.Add(this.btnCopy);
            this.grpPipettor.Controls.Add(this.btnEdit);
            this.grpPipettor.Controls.Add(this.btnAdd);
            this.grpPipettor.Controls.Add(this.btnMoveUp);
            this.grpPipettor.Controls.Add(this.btnMoveDown);
            this.grpPipettor.Location = new System.Drawing.Point(10, 10);
            this.grpPipettor.Margin = new System.Windows.Forms.Padding(10);
            this.grpPipettor.MinimumSize = new System.Drawing.Size(356, 515);
            this.grpPipettor.Name = "grpPipettor";
            this.grpPipettor.Size = new System.Drawing.Size(356, 515);
            // 
            // 
            // 
            this.grpPipettor.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            this.grpPipettor.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.grpPipettor.Style.BackColorGradientAngle = 90;
            this.grpPipettor.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettor.Style.BorderBottomWidth = 2;
            this.grpPipettor.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(142)))));
            this.grpPipettor.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettor.Style.BorderLeftWidth = 2;
            this.grpPipettor.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettor.Style.BorderRightWidth = 2;
            this.grpPipettor.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettor.Style.BorderTopWidth = 2;
            this.grpPipettor.Style.Class = "";
            this.grpPipettor.Style.CornerDiameter = 4;
            this.grpPipettor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPipettor.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPipettor.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpPipettor.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPipettor.StyleMouseDown.Class = "";
            this.grpPipettor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPipettor.StyleMouseOver.Class = "";
            this.grpPipettor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPipettor.TabIndex = 2;
            // 
            // lblProtected
            // 
            this.lblProtected.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProtected.BackgroundStyle.Class = "";
            this.lblProtected.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProtected.Location = new System.Drawing.Point(20, 24);
            this.lblProtected.Name = "lblProtected";
            this.lblProtected.Size = new System.Drawing.Size(16, 16);
            this.lblProtected.TabIndex = 34;
            // 
            // picbModelImage
            // 
            this.picbModelImage.BackColor = System.Drawing.Color.Transparent;
            this.picbModelImage.Location = new System.Drawing.Point(127, 10);
            this.picbModelImage.Margin = new System.Windows.Forms.Padding(10, 10, 0, 10);
            this.picbModelImage.Name = "picbModelImage";
            this.picbModelImage.Size = new System.Drawing.Size(40, 43);
            this.picbModelImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbModelImage.TabIndex = 32;
            this.picbModelImage.TabStop = false;
            // 
            // grpPipettorDataGridView
            // 
            this.grpPipettorDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPipettorDataGridView.AutoSize = true;
            this.grpPipettorDataGridView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPipettorDataGridView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPipettorDataGridView.Controls.Add(this.dgvPipettor);
            this.grpPipettorDataGridView.Location = new System.Drawing.Point(127, 60);
            this.grpPipettorDataGridView.Margin = new System.Windows.Forms.Padding(143, 60, 20, 20);
            this.grpPipettorDataGridView.Name = "grpPipettorDataGridView";
            this.grpPipettorDataGridView.Size = new System.Drawing.Size(203, 402);
            // 
            // 
            // 
            this.grpPipettorDataGridView.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPipettorDataGridView.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPipettorDataGridView.Style.BackColorGradientAngle = 90;
            this.grpPipettorDataGridView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettorDataGridView.Style.BorderBottomWidth = 1;
            this.grpPipettorDataGridView.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPipettorDataGridView.Style.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            this.grpPipettorDataGridView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettorDataGridView.Style.BorderLeftWidth = 1;
            this.grpPipettorDataGridView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettorDataGridView.Style.BorderRightWidth = 1;
            this.grpPipettorDataGridView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPipettorDataGridView.Style.BorderTopWidth = 1;
            this.grpPipettorDataGridView.Style.Class = "";
            this.grpPipettorDataGridView.Style.CornerDiameter = 4;
            this.grpPipettorDataGridView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPipettorDataGridView.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPipettorDataGridView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpPipettorDataGridView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPipettorDataGridView.StyleMouseDown.Class = "";
            this.grpPipettorDataGridView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPipettorDataGridView.StyleMouseOver.Class = "";
            this.grpPipettorDataGridView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPipettorDataGridView.TabIndex = 31;
            // 
            // dgvPipettor
            // 
            this.dgvPipettor.AllowUserToAddRows = false;
            this.dgvPipettor.AllowUserToDeleteRows = false;
            this.dgvPipettor.AllowUserToResizeColumns = false;
            this.dgvPipettor.AllowUserToResizeRows = false;
            this.dgvPipettor.BackgroundColor = System.Drawing.Color.White;
            this.dgvPipettor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPipettor.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPipettor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPipettor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPipettor.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPipettor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPipettor.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvPipettor.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvPipettor.Location = new System.Drawing.Point(0, 0);
            this.dgvPipettor.Margin = new System.Windows.Forms.Padding(1);
            this.dgvPipettor.Name = "dgvPipettor";
            this.dgvPipettor.ReadOnly = true;
            this.dgvPipettor.RowHeadersVisible = false;
            this.dgvPipettor.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPipettor.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPipettor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPipettor.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPipettor.Size = new System.Drawing.Size(201, 400);
            this.dgvPipettor.TabIndex = 14;
            this.dgvPipettor.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPipettorCellDoubleClick);
            // 
            // btnUpload
            // 
            this.btnUpload.AutoSize = true;
            this.btnUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnUpload.Font = new System.Drawing.Font("Arial", 9F);
            this.btnUpload.Image = global::GARTATEC.Images.Resources.Upload_16x16;
            this.btnUpload.ImageSize = new System.Drawing.Size(16, 16);
            this.btnUpload.Location = new System.Drawing.Point(167, 24);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(110, 16);
            this.btnUpload.TabIndex = 24;
            this.btnUpload.Text = "Write to pipettor";
            // 
            // btnDownload
            // 
            this.btnDownload.AutoSize = true;
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDownload.Image = global::GARTATEC.Images.Resources.Refresh_16x16;
            this.btnDownload.ImageSize = new System.Drawing.Size(16, 16);
            this.btnDownload.Location = new System.Drawing.Point(20, 235);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(0, 20, 3, 3);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(77, 16);
            this.btnDownload.TabIndex = 23;
            this.btnDownload.Text = "Download";
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = true;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.Font = new System.Drawing.Font("Arial", 9F);
            this.btnRemove.Image = global::GARTATEC.Images.Resources.Remove_16x16;
            this.btnRemove.ImageSize = new System.Drawing.Size(16, 16);
            this.btnRemove.Location = new System.Drawing.Point(20, 108);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(69, 16);
            this.btnRemove.TabIndex = 22;
            this.btnRemove.Text = "Remove";
            // 
            // btnCopy
            // 
            this.btnCopy.AutoSize = true;
            this.btnCopy.BackColor = System.Drawing.Color.Transparent;
            this.btnCopy.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCopy.Image = global::GARTATEC.Images.Resources.Copy_16x16;
            this.btnCopy.ImageSize = new System.Drawing.Size(16, 16);
            this.btnCopy.Location = new System.Drawing.Point(20, 130);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(51, 16);
            this.btnCopy.TabIndex = 21;
            this.btnCopy.Text = "Copy";
            // 
            // btnEdit
            // 
            this.btnEdit.AutoSize = true;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 9F);
            this.btnEdit.Image = global::GARTATEC.Images.Resources.Edit_16x16;
            this.btnEdit.ImageSize = new System.Drawing.Size(16, 16);
            this.btnEdit.Location = new System.Drawing.Point(20, 196);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(44, 16);
            this.btnEdit.TabIndex = 19;
            this.btnEdit.Text = "Edit";
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 9F);
            this.btnAdd.Image = global::GARTATEC.Images.Resources.Add_16x16;
            this.btnAdd.ImageSize = new System.Drawing.Size(16, 16);
            this.btnAdd.Location = new System.Drawing.Point(20, 86);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(44, 16);
            this.btnAdd.TabIndex = 17;
            this.btnAdd.Text = "Add";
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.AutoSize = true;
            this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.Font = new System.Drawing.Font("Arial", 9F);
            this.btnMoveUp.Image = global::GARTATEC.Images.Resources.Up_16x16;
            this.btnMoveUp.ImageSize = new System.Drawing.Size(16, 16);
            this.btnMoveUp.Location = new System.Drawing.Point(20, 152);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(72, 16);
            this.btnMoveUp.TabIndex = 8;
            this.btnMoveUp.Text = "Move Up";
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.AutoSize = true;
            this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.Font = new System.Drawing.Font("Arial", 9F);
            this.btnMoveDown.Image = global::GARTATEC.Images.Resources.Down_16x16;
            this.btnMoveDown.ImageSize = new System.Drawing.Size(16, 16);
            this.btnMoveDown.Location = new System.Drawing.Point(20, 174);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(88, 16);
            this.btnMoveDown.TabIndex = 9;
            this.btnMoveDown.Text = "Move Down";
            // 
            // dgvLibrary
            // 
            this.dgvLibrary.AllowUserToAddRows = false;
            this.dgvLibrary.AllowUserToDeleteRows = false;
            this.dgvLibrary.AllowUserToResizeColumns = false;
            this.dgvLibrary.AllowUserToResizeRows = false;
            this.dgvLibrary.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLibrary.BackgroundColor = System.Drawing.Color.White;
            this.dgvLibrary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLibrary.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLibrary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLibrary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLibrary.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLibrary.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvLibrary.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvLibrary.Location = new System.Drawing.Point(0, 0);
            this.dgvLibrary.Margin = new System.Windows.Forms.Padding(1);
            this.dgvLibrary.Name = "dgvLibrary";
            this.dgvLibrary.ReadOnly = true;
            this.dgvLibrary.RowHeadersVisible = false;
            this.dgvLibrary.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvLibrary.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvLibrary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvLibrary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLibrary.Size = new System.Drawing.Size(259, 400);
            this.dgvLibrary.TabIndex = 15;
            this.dgvLibrary.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnLibraryCellDoubleClick);
            // 
            // grpLibrary
            // 
            this.grpLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLibrary.BackColor = System.Drawing.Color.White;
            this.grpLibrary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpLibrary.Controls.Add(this.picbLibrary);
            this.grpLibrary.Controls.Add(this.grpLibraryDataGridView);
            this.grpLibrary.Controls.Add(this.lblLibrary);
            this.grpLibrary.Location = new System.Drawing.Point(421, 10);
            this.grpLibrary.Margin = new System.Windows.Forms.Padding(10);
            this.grpLibrary.MinimumSize = new System.Drawing.Size(307, 515);
            this.grpLibrary.Name = "grpLibrary";
            this.grpLibrary.Size = new System.Drawing.Size(307, 515);
            // 
            // 
            // 
            this.grpLibrary.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpLibrary.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(240)))));
            this.grpLibrary.Style.BackColorGradientAngle = 90;
            this.grpLibrary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibrary.Style.BorderBottomWidth = 2;
            this.grpLibrary.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            this.grpLibrary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibrary.Style.BorderLeftWidth = 2;
            this.grpLibrary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibrary.Style.BorderRightWidth = 2;
            this.grpLibrary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibrary.Style.BorderTopWidth = 2;
            this.grpLibrary.Style.Class = "";
            this.grpLibrary.Style.CornerDiameter = 4;
            this.grpLibrary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpLibrary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLibrary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpLibrary.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpLibrary.StyleMouseDown.Class = "";
            this.grpLibrary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpLibrary.StyleMouseOver.Class = "";
            this.grpLibrary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibrary.TabIndex = 16;
            // 
            // picbLibrary
            // 
            this.picbLibrary.BackColor = System.Drawing.Color.Transparent;
            this.picbLibrary.Image = global::GARTATEC.Images.Resources.Library_32x32;
            this.picbLibrary.Location = new System.Drawing.Point(20, 13);
            this.picbLibrary.Name = "picbLibrary";
            this.picbLibrary.Size = new System.Drawing.Size(32, 32);
            this.picbLibrary.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbLibrary.TabIndex = 34;
            this.picbLibrary.TabStop = false;
            // 
            // grpLibraryDataGridView
            // 
            this.grpLibraryDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLibraryDataGridView.AutoSize = true;
            this.grpLibraryDataGridView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpLibraryDataGridView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpLibraryDataGridView.Controls.Add(this.dgvLibrary);
            this.grpLibraryDataGridView.Location = new System.Drawing.Point(20, 60);
            this.grpLibraryDataGridView.Margin = new System.Windows.Forms.Padding(20, 60, 20, 20);
            this.grpLibraryDataGridView.Name = "grpLibraryDataGridView";
            this.grpLibraryDataGridView.Size = new System.Drawing.Size(261, 402);
            // 
            // 
            // 
            this.grpLibraryDataGridView.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpLibraryDataGridView.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpLibraryDataGridView.Style.BackColorGradientAngle = 90;
            this.grpLibraryDataGridView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibraryDataGridView.Style.BorderBottomWidth = 1;
            this.grpLibraryDataGridView.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpLibraryDataGridView.Style.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpLibraryDataGridView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibraryDataGridView.Style.BorderLeftWidth = 1;
            this.grpLibraryDataGridView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibraryDataGridView.Style.BorderRightWidth = 1;
            this.grpLibraryDataGridView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpLibraryDataGridView.Style.BorderTopWidth = 1;
            this.grpLibraryDataGridView.Style.Class = "";
            this.grpLibraryDataGridView.Style.CornerDiameter = 4;
            this.grpLibraryDataGridView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibraryDataGridView.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpLibraryDataGridView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpLibraryDataGridView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpLibraryDataGridView.StyleMouseDown.Class = "";
            this.grpLibraryDataGridView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpLibraryDataGridView.StyleMouseOver.Class = "";
            this.grpLibraryDataGridView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibraryDataGridView.TabIndex = 30;
            // 
            // lblLibrary
            // 
            this.lblLibrary.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblLibrary.BackgroundStyle.Class = "";
            this.lblLibrary.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLibrary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLibrary.Location = new System.Drawing.Point(60, 5);
            this.lblLibrary.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblLibrary.Name = "lblLibrary";
            this.lblLibrary.Size = new System.Drawing.Size(221, 48);
            this.lblLibrary.TabIndex = 33;
            this.lblLibrary.Text = "Library";
            // 
            // btnToLibrary
            // 
            this.btnToLibrary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnToLibrary.BackColor = System.Drawing.Color.Transparent;
            this.btnToLibrary.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnToLibrary.Image = global::GARTATEC.Images.Resources.Right_16x16;
            this.btnToLibrary.Location = new System.Drawing.Point(381, 95);
            this.btnToLibrary.Margin = new System.Windows.Forms.Padding(5, 10, 5, 3);
            this.btnToLibrary.Name = "btnToLibrary";
            this.btnToLibrary.Size = new System.Drawing.Size(25, 25);
            this.btnToLibrary.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnToLibrary.TabIndex = 2;
            // 
            // btnToPipettor
            // 
            this.btnToPipettor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnToPipettor.BackColor = System.Drawing.Color.Transparent;
            this.btnToPipettor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnToPipettor.Image = global::GARTATEC.Images.Resources.Left_16x16;
            this.btnToPipettor.Location = new System.Drawing.Point(381, 133);
            this.btnToPipettor.Margin = new System.Windows.Forms.Padding(5, 10, 5, 3);
            this.btnToPipettor.Name = "btnToPipettor";
            this.btnToPipettor.Size = new System.Drawing.Size(25, 25);
            this.btnToPipettor.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnToPipettor.TabIndex = 3;
            // 
            // PipetteCustomProgramView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpLibrary);
            this.Controls.Add(this.grpPipettor);
            this.Controls.Add(this.btnToLibrary);
            this.Controls.Add(this.btnToPipettor);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(738, 541);
            this.Name = "PipetteCustomProgramView";
            this.Size = new System.Drawing.Size(738, 541);
            this.grpPipettor.ResumeLayout(false);
            this.grpPipettor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbModelImage)).EndInit();
            this.grpPipettorDataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPipettor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).EndInit();
            this.grpLibrary.ResumeLayout(false);
            this.grpLibrary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).EndInit();
            this.grpLibraryDataGridView.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel grpPipettor;
        private DevComponents.DotNetBar.ButtonX btnToLibrary;
        private DevComponents.DotNetBar.ButtonX btnToPipettor;
        private HelperClasses.LinkButton btnMoveUp;
        private HelperClasses.LinkButton btnMoveDown;
        private System.Windows.Forms.DataGridView dgvPipettor;
        private System.Windows.Forms.DataGridView dgvLibrary;
        private HelperClasses.LinkButton btnEdit;
        private HelperClasses.LinkButton btnAdd;
        private HelperClasses.LinkButton btnCopy;
        private HelperClasses.LinkButton btnRemove;
        private HelperClasses.LinkButton btnUpload;
        private HelperClasses.LinkButton btnDownload;
        private DevComponents.DotNetBar.Controls.GroupPanel grpLibrary;
        private DevComponents.DotNetBar.Controls.GroupPanel grpLibraryDataGridView;
        private DevComponents.DotNetBar.Controls.GroupPanel grpPipettorDataGridView;
        private System.Windows.Forms.PictureBox picbModelImage;
        private DevComponents.DotNetBar.LabelX lblLibrary;
        private System.Windows.Forms.PictureBox picbLibrary;
        private DevComponents.DotNetBar.LabelX lblProtected;
    }
}
