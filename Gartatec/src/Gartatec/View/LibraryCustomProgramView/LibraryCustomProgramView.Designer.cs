namespace GARTATEC.View.LibraryCustomProgramView
{
    partial class LibraryCustomProgramView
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
            this.grpLibrary = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.picbLibrary = new System.Windows.Forms.PictureBox();
            this.lblLibrary = new DevComponents.DotNetBar.LabelX();
            this.btnAdd = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnCopy = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnRemove = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnEdit = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnImport = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnExport = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnConvert = new GARTATEC.View.HelperClasses.LinkButton();
            this.grpLibraryDataGridView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dgvLibrary = new System.Windows.Forms.DataGridView();
            this.grpLibrary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).BeginInit();
            this.grpLibraryDataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLibrary
            // 
            this.grpLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLibrary.BackColor = System.Drawing.Color.White;
            this.grpLibrary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpLibrary.Controls.Add(this.picbLibrary);
            this.grpLibrary.Controls.Add(this.lblLibrary);
            this.grpLibrary.Controls.Add(this.btnAdd);
            this.grpLibrary.Controls.Add(this.btnCopy);
            this.grpLibrary.Controls.Add(this.btnRemove);
            this.grpLibrary.Controls.Add(this.btnEdit);
            this.grpLibrary.Controls.Add(this.btnImport);
            this.grpLibrary.Controls.Add(this.btnExport);
            this.grpLibrary.Controls.Add(this.btnConvert);
            this.grpLibrary.Controls.Add(this.grpLibraryDataGridView);
            this.grpLibrary.Location = new System.Drawing.Point(10, 10);
            this.grpLibrary.Margin = new System.Windows.Forms.Padding(10);
            this.grpLibrary.MinimumSize = new System.Drawing.Size(718, 515);
            this.grpLibrary.Name = "grpLibrary";
            this.grpLibrary.Size = new System.Drawing.Size(718, 515);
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
            this.grpLibrary.StyleMouseDown.Class = "";
            this.grpLibrary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibrary.StyleMouseOver.Class = "";
            this.grpLibrary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibrary.TabIndex = 0;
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
            // lblLibrary
            // 
            this.lblLibrary.BackColor = System.Drawing.Color.Transparent;
            this.lblLibrary.BackgroundStyle.Class = "";
            this.lblLibrary.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLibrary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLibrary.Location = new System.Drawing.Point(60, 5);
            this.lblLibrary.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblLibrary.Name = "lblLibrary";
            this.lblLibrary.Size = new System.Drawing.Size(400, 48);
            this.lblLibrary.TabIndex = 33;
            this.lblLibrary.Text = "Library";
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
            this.btnAdd.Size = new System.Drawing.Size(42, 16);
            this.btnAdd.TabIndex = 20;
            this.btnAdd.Text = "Add";
            // 
            // btnCopy
            // 
            this.btnCopy.AutoSize = true;
            this.btnCopy.BackColor = System.Drawing.Color.Transparent;
            this.btnCopy.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCopy.Image = global::GARTATEC.Images.Resources.Copy_16x16;
            this.btnCopy.ImageSize = new System.Drawing.Size(16, 16);
            this.btnCopy.Location = new System.Drawing.Point(20, 108);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(48, 16);
            this.btnCopy.TabIndex = 21;
            this.btnCopy.Text = "Copy";
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = true;
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            this.btnRemove.Font = new System.Drawing.Font("Arial", 9F);
            this.btnRemove.Image = global::GARTATEC.Images.Resources.Remove_16x16;
            this.btnRemove.ImageSize = new System.Drawing.Size(16, 16);
            this.btnRemove.Location = new System.Drawing.Point(20, 130);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(64, 16);
            this.btnRemove.TabIndex = 22;
            this.btnRemove.Text = "Remove";
            // 
            // btnEdit
            // 
            this.btnEdit.AutoSize = true;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 9F);
            this.btnEdit.ImageSize = new System.Drawing.Size(16, 16);
            this.btnEdit.Location = new System.Drawing.Point(20, 152);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 16);
            this.btnEdit.TabIndex = 23;
            this.btnEdit.Text = "Edit";
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = true;
            this.btnImport.BackColor = System.Drawing.Color.Transparent;
            this.btnImport.Font = new System.Drawing.Font("Arial", 9F);
            this.btnImport.Image = global::GARTATEC.Images.Resources.Import_16x16;
            this.btnImport.ImageSize = new System.Drawing.Size(16, 16);
            this.btnImport.Location = new System.Drawing.Point(20, 194);
            this.btnImport.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(58, 16);
            this.btnImport.TabIndex = 24;
            this.btnImport.Text = "Import";
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.Font = new System.Drawing.Font("Arial", 9F);
            this.btnExport.Image = global::GARTATEC.Images.Resources.Export_16x16;
            this.btnExport.ImageSize = new System.Drawing.Size(16, 16);
            this.btnExport.Location = new System.Drawing.Point(20, 216);
            this.btnExport.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(58, 16);
            this.btnExport.TabIndex = 25;
            this.btnExport.Text = "Export";
            // 
            // btnConvert
            // 
            this.btnConvert.AutoSize = true;
            this.btnConvert.BackColor = System.Drawing.Color.Transparent;
            this.btnConvert.Font = new System.Drawing.Font("Arial", 9F);
            this.btnConvert.ImageSize = new System.Drawing.Size(16, 16);
            this.btnConvert.Location = new System.Drawing.Point(20, 258);
            this.btnConvert.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(62, 16);
            this.btnConvert.TabIndex = 26;
            this.btnConvert.Text = "Convert";
            // 
            // grpLibraryDataGridView
            // 
            this.grpLibraryDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLibraryDataGridView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpLibraryDataGridView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpLibraryDataGridView.Controls.Add(this.dgvLibrary);
            this.grpLibraryDataGridView.Location = new System.Drawing.Point(200, 60);
            this.grpLibraryDataGridView.Margin = new System.Windows.Forms.Padding(20, 60, 20, 20);
            this.grpLibraryDataGridView.Name = "grpLibraryDataGridView";
            this.grpLibraryDataGridView.Size = new System.Drawing.Size(495, 432);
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
            this.grpLibraryDataGridView.StyleMouseDown.Class = "";
            this.grpLibraryDataGridView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibraryDataGridView.StyleMouseOver.Class = "";
            this.grpLibraryDataGridView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpLibraryDataGridView.TabIndex = 30;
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLibrary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLibrary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLibrary.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLibrary.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvLibrary.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvLibrary.Location = new System.Drawing.Point(0, 0);
            this.dgvLibrary.Margin = new System.Windows.Forms.Padding(1);
            this.dgvLibrary.Name = "dgvLibrary";
            this.dgvLibrary.ReadOnly = true;
            this.dgvLibrary.RowHeadersVisible = false;
            this.dgvLibrary.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLibrary.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLibrary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvLibrary.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLibrary.Size = new System.Drawing.Size(493, 430);
            this.dgvLibrary.TabIndex = 15;
            this.dgvLibrary.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnLibraryCellDoubleClick);
            // 
            // LibraryCustomProgramView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpLibrary);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(738, 541);
            this.Name = "LibraryCustomProgramView";
            this.Size = new System.Drawing.Size(738, 541);
            this.grpLibrary.ResumeLayout(false);
            this.grpLibrary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).EndInit();
            this.grpLibraryDataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLibrary)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel grpLibrary;
        private System.Windows.Forms.PictureBox picbLibrary;
        private DevComponents.DotNetBar.LabelX lblLibrary;
        private HelperClasses.LinkButton btnAdd;
        private HelperClasses.LinkButton btnCopy;
        private HelperClasses.LinkButton btnRemove;
        private HelperClasses.LinkButton btnEdit;
        private HelperClasses.LinkButton btnImport;
        private HelperClasses.LinkButton btnExport;
        private HelperClasses.LinkButton btnConvert;
        private DevComponents.DotNetBar.Controls.GroupPanel grpLibraryDataGridView;
        private System.Windows.Forms.DataGridView dgvLibrary;
    }
}
