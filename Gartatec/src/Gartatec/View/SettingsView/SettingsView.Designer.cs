namespace GARTATEC.View.SettingsView
{
    partial class SettingsView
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpSettings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblServiceCode = new DevComponents.DotNetBar.LabelX();
            this.txtServiceCode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ckbVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbNotVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblServiceFunction = new DevComponents.DotNetBar.LabelX();
            this.lblComPortsDescription = new DevComponents.DotNetBar.LabelX();
            this.ckbLanguageGerman = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnRefresh = new GARTATEC.View.HelperClasses.LinkButton();
            this.ckbLanguageEnglish = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ckbLanguageSpanish = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpComPortsDataGridView = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dgvComPorts = new System.Windows.Forms.DataGridView();
            this.ckbLanguageFrench = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblLanguage = new DevComponents.DotNetBar.LabelX();
            this.ckbLanguageItalian = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblComPorts = new DevComponents.DotNetBar.LabelX();
            this.grpSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpComPortsDataGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComPorts)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSettings
            // 
            this.grpSettings.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpSettings.CanvasColor = System.Drawing.Color.Transparent;
            this.grpSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpSettings.Controls.Add(this.panel1);
            this.grpSettings.Controls.Add(this.lblComPortsDescription);
            this.grpSettings.Controls.Add(this.ckbLanguageGerman);
            this.grpSettings.Controls.Add(this.btnRefresh);
            this.grpSettings.Controls.Add(this.ckbLanguageEnglish);
            this.grpSettings.Controls.Add(this.ckbLanguageSpanish);
            this.grpSettings.Controls.Add(this.grpComPortsDataGridView);
            this.grpSettings.Controls.Add(this.ckbLanguageFrench);
            this.grpSettings.Controls.Add(this.lblLanguage);
            this.grpSettings.Controls.Add(this.ckbLanguageItalian);
            this.grpSettings.Controls.Add(this.lblComPorts);
            this.grpSettings.Location = new System.Drawing.Point(10, 52);
            this.grpSettings.Margin = new System.Windows.Forms.Padding(10);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(718, 300);
            // 
            // 
            // 
            this.grpSettings.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            this.grpSettings.Style.BackColor2 = System.Drawing.Color.White;
            this.grpSettings.Style.BackColorGradientAngle = 90;
            this.grpSettings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderBottomWidth = 2;
            this.grpSettings.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.grpSettings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderLeftWidth = 2;
            this.grpSettings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderRightWidth = 2;
            this.grpSettings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpSettings.Style.BorderTopWidth = 2;
            this.grpSettings.Style.Class = "";
            this.grpSettings.Style.CornerDiameter = 4;
            this.grpSettings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpSettings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpSettings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpSettings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpSettings.StyleMouseDown.Class = "";
            this.grpSettings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpSettings.StyleMouseOver.Class = "";
            this.grpSettings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpSettings.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblServiceCode);
            this.panel1.Controls.Add(this.txtServiceCode);
            this.panel1.Controls.Add(this.ckbVisible);
            this.panel1.Controls.Add(this.ckbNotVisible);
            this.panel1.Controls.Add(this.lblServiceFunction);
            this.panel1.Location = new System.Drawing.Point(554, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(144, 178);
            this.panel1.TabIndex = 34;
            // 
            // lblServiceCode
            // 
            this.lblServiceCode.AutoSize = true;
            // 
            // 
            // 
            this.lblServiceCode.BackgroundStyle.Class = "";
            this.lblServiceCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServiceCode.Location = new System.Drawing.Point(18, 114);
            this.lblServiceCode.Margin = new System.Windows.Forms.Padding(45, 3, 3, 3);
            this.lblServiceCode.Name = "lblServiceCode";
            this.lblServiceCode.Size = new System.Drawing.Size(75, 16);
            this.lblServiceCode.TabIndex = 14;
            this.lblServiceCode.Text = "Service code:";
            // 
            // txtServiceCode
            // 
            // 
            // 
            // 
            this.txtServiceCode.Border.Class = "TextBoxBorder";
            this.txtServiceCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtServiceCode.Location = new System.Drawing.Point(18, 136);
            this.txtServiceCode.Name = "txtServiceCode";
            this.txtServiceCode.PasswordChar = '●';
            this.txtServiceCode.Size = new System.Drawing.Size(100, 21);
            this.txtServiceCode.TabIndex = 14;
            this.txtServiceCode.UseSystemPasswordChar = true;
            // 
            // ckbVisible
            // 
            // 
            // 
            // 
            this.ckbVisible.BackgroundStyle.Class = "";
            this.ckbVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbVisible.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbVisible.FocusCuesEnabled = false;
            this.ckbVisible.Location = new System.Drawing.Point(18, 69);
            this.ckbVisible.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbVisible.Name = "ckbVisible";
            this.ckbVisible.Size = new System.Drawing.Size(100, 23);
            this.ckbVisible.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbVisible.TabIndex = 12;
            this.ckbVisible.Text = "Visible";
            // 
            // ckbNotVisible
            // 
            // 
            // 
            // 
            this.ckbNotVisible.BackgroundStyle.Class = "";
            this.ckbNotVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbNotVisible.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbNotVisible.Checked = true;
            this.ckbNotVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbNotVisible.CheckValue = "Y";
            this.ckbNotVisible.FocusCuesEnabled = false;
            this.ckbNotVisible.Location = new System.Drawing.Point(18, 43);
            this.ckbNotVisible.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbNotVisible.Name = "ckbNotVisible";
            this.ckbNotVisible.Size = new System.Drawing.Size(100, 23);
            this.ckbNotVisible.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbNotVisible.TabIndex = 11;
            this.ckbNotVisible.Text = "Not visible";
            // 
            // lblServiceFunction
            // 
            this.lblServiceFunction.AutoSize = true;
            // 
            // 
            // 
            this.lblServiceFunction.BackgroundStyle.Class = "";
            this.lblServiceFunction.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblServiceFunction.Location = new System.Drawing.Point(18, 6);
            this.lblServiceFunction.Margin = new System.Windows.Forms.Padding(45, 3, 3, 3);
            this.lblServiceFunction.Name = "lblServiceFunction";
            this.lblServiceFunction.Size = new System.Drawing.Size(97, 16);
            this.lblServiceFunction.TabIndex = 13;
            this.lblServiceFunction.Text = "Service functions:";
            // 
            // lblComPortsDescription
            // 
            this.lblComPortsDescription.AutoSize = true;
            // 
            // 
            // 
            this.lblComPortsDescription.BackgroundStyle.Class = "";
            this.lblComPortsDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComPortsDescription.Location = new System.Drawing.Point(20, 258);
            this.lblComPortsDescription.Margin = new System.Windows.Forms.Padding(20, 10, 3, 20);
            this.lblComPortsDescription.Name = "lblComPortsDescription";
            this.lblComPortsDescription.Size = new System.Drawing.Size(193, 16);
            this.lblComPortsDescription.TabIndex = 33;
            this.lblComPortsDescription.Text = "GARTATEC will use the selected ports.";
            // 
            // ckbLanguageGerman
            // 
            // 
            // 
            // 
            this.ckbLanguageGerman.BackgroundStyle.Class = "";
            this.ckbLanguageGerman.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbLanguageGerman.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbLanguageGerman.FocusCuesEnabled = false;
            this.ckbLanguageGerman.Location = new System.Drawing.Point(419, 83);
            this.ckbLanguageGerman.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbLanguageGerman.Name = "ckbLanguageGerman";
            this.ckbLanguageGerman.Size = new System.Drawing.Size(100, 23);
            this.ckbLanguageGerman.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbLanguageGerman.TabIndex = 4;
            this.ckbLanguageGerman.Text = "German";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.Image = global::GARTATEC.Images.Resources.Refresh_16x16;
            this.btnRefresh.ImageSize = new System.Drawing.Size(16, 16);
            this.btnRefresh.Location = new System.Drawing.Point(21, 218);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(20, 10, 3, 10);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(66, 16);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            // 
            // ckbLanguageEnglish
            // 
            // 
            // 
            // 
            this.ckbLanguageEnglish.BackgroundStyle.Class = "";
            this.ckbLanguageEnglish.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbLanguageEnglish.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbLanguageEnglish.FocusCuesEnabled = false;
            this.ckbLanguageEnglish.Location = new System.Drawing.Point(419, 57);
            this.ckbLanguageEnglish.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbLanguageEnglish.Name = "ckbLanguageEnglish";
            this.ckbLanguageEnglish.Size = new System.Drawing.Size(100, 23);
            this.ckbLanguageEnglish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbLanguageEnglish.TabIndex = 0;
            this.ckbLanguageEnglish.Text = "English";
            // 
            // ckbLanguageSpanish
            // 
            // 
            // 
            // 
            this.ckbLanguageSpanish.BackgroundStyle.Class = "";
            this.ckbLanguageSpanish.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbLanguageSpanish.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbLanguageSpanish.FocusCuesEnabled = false;
            this.ckbLanguageSpanish.Location = new System.Drawing.Point(419, 161);
            this.ckbLanguageSpanish.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbLanguageSpanish.Name = "ckbLanguageSpanish";
            this.ckbLanguageSpanish.Size = new System.Drawing.Size(100, 23);
            this.ckbLanguageSpanish.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbLanguageSpanish.TabIndex = 3;
            this.ckbLanguageSpanish.Text = "Spanish";
            // 
            // grpComPortsDataGridView
            // 
            this.grpComPortsDataGridView.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpComPortsDataGridView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpComPortsDataGridView.Controls.Add(this.dgvComPorts);
            this.grpComPortsDataGridView.Location = new System.Drawing.Point(20, 57);
            this.grpComPortsDataGridView.Margin = new System.Windows.Forms.Padding(20);
            this.grpComPortsDataGridView.Name = "grpComPortsDataGridView";
            this.grpComPortsDataGridView.Size = new System.Drawing.Size(315, 152);
            // 
            // 
            // 
            this.grpComPortsDataGridView.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpComPortsDataGridView.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpComPortsDataGridView.Style.BackColorGradientAngle = 90;
            this.grpComPortsDataGridView.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpComPortsDataGridView.Style.BorderBottomWidth = 1;
            this.grpComPortsDataGridView.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpComPortsDataGridView.Style.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            this.grpComPortsDataGridView.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpComPortsDataGridView.Style.BorderLeftWidth = 1;
            this.grpComPortsDataGridView.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpComPortsDataGridView.Style.BorderRightWidth = 1;
            this.grpComPortsDataGridView.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpComPortsDataGridView.Style.BorderTopWidth = 1;
            this.grpComPortsDataGridView.Style.Class = "";
            this.grpComPortsDataGridView.Style.CornerDiameter = 4;
            this.grpComPortsDataGridView.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpComPortsDataGridView.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpComPortsDataGridView.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpComPortsDataGridView.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpComPortsDataGridView.StyleMouseDown.Class = "";
            this.grpComPortsDataGridView.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpComPortsDataGridView.StyleMouseOver.Class = "";
            this.grpComPortsDataGridView.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpComPortsDataGridView.TabIndex = 32;
            // 
            // dgvComPorts
            // 
            this.dgvComPorts.AllowUserToAddRows = false;
            this.dgvComPorts.AllowUserToDeleteRows = false;
            this.dgvComPorts.AllowUserToResizeColumns = false;
            this.dgvComPorts.AllowUserToResizeRows = false;
            this.dgvComPorts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvComPorts.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvComPorts.BackgroundColor = System.Drawing.Color.White;
            this.dgvComPorts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvComPorts.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(230)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvComPorts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvComPorts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComPorts.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComPorts.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvComPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvComPorts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvComPorts.Location = new System.Drawing.Point(0, 0);
            this.dgvComPorts.Margin = new System.Windows.Forms.Padding(0);
            this.dgvComPorts.MultiSelect = false;
            this.dgvComPorts.Name = "dgvComPorts";
            this.dgvComPorts.RowHeadersVisible = false;
            this.dgvComPorts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvComPorts.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvComPorts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvComPorts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvComPorts.Size = new System.Drawing.Size(313, 150);
            this.dgvComPorts.TabIndex = 14;
            // 
            // ckbLanguageFrench
            // 
            // 
            // 
            // 
            this.ckbLanguageFrench.BackgroundStyle.Class = "";
            this.ckbLanguageFrench.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbLanguageFrench.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbLanguageFrench.FocusCuesEnabled = false;
            this.ckbLanguageFrench.Location = new System.Drawing.Point(419, 109);
            this.ckbLanguageFrench.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbLanguageFrench.Name = "ckbLanguageFrench";
            this.ckbLanguageFrench.Size = new System.Drawing.Size(100, 23);
            this.ckbLanguageFrench.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbLanguageFrench.TabIndex = 1;
            this.ckbLanguageFrench.Text = "French";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            // 
            // 
            // 
            this.lblLanguage.BackgroundStyle.Class = "";
            this.lblLanguage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLanguage.Location = new System.Drawing.Point(419, 20);
            this.lblLanguage.Margin = new System.Windows.Forms.Padding(45, 3, 3, 3);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(105, 16);
            this.lblLanguage.TabIndex = 10;
            this.lblLanguage.Text = "Interface language:";
            // 
            // ckbLanguageItalian
            // 
            // 
            // 
            // 
            this.ckbLanguageItalian.BackgroundStyle.Class = "";
            this.ckbLanguageItalian.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbLanguageItalian.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.ckbLanguageItalian.FocusCuesEnabled = false;
            this.ckbLanguageItalian.Location = new System.Drawing.Point(419, 135);
            this.ckbLanguageItalian.Margin = new System.Windows.Forms.Padding(143, 0, 3, 3);
            this.ckbLanguageItalian.Name = "ckbLanguageItalian";
            this.ckbLanguageItalian.Size = new System.Drawing.Size(100, 23);
            this.ckbLanguageItalian.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbLanguageItalian.TabIndex = 2;
            this.ckbLanguageItalian.Text = "Italian";
            // 
            // lblComPorts
            // 
            this.lblComPorts.AutoSize = true;
            // 
            // 
            // 
            this.lblComPorts.BackgroundStyle.Class = "";
            this.lblComPorts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComPorts.Location = new System.Drawing.Point(20, 20);
            this.lblComPorts.Margin = new System.Windows.Forms.Padding(20, 20, 3, 10);
            this.lblComPorts.Name = "lblComPorts";
            this.lblComPorts.Size = new System.Drawing.Size(169, 16);
            this.lblComPorts.TabIndex = 9;
            this.lblComPorts.Text = "Available communication ports:";
            // 
            // SettingsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpSettings);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SettingsView";
            this.Size = new System.Drawing.Size(738, 583);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpComPortsDataGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvComPorts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel grpSettings;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbLanguageGerman;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbLanguageSpanish;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbLanguageItalian;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbLanguageFrench;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbLanguageEnglish;
        private HelperClasses.LinkButton btnRefresh;
        private DevComponents.DotNetBar.LabelX lblLanguage;
        private DevComponents.DotNetBar.LabelX lblComPorts;
        private DevComponents.DotNetBar.Controls.GroupPanel grpComPortsDataGridView;
        private System.Windows.Forms.DataGridView dgvComPorts;
        private DevComponents.DotNetBar.LabelX lblComPortsDescription;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbVisible;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbNotVisible;
        private DevComponents.DotNetBar.LabelX lblServiceFunction;
        private DevComponents.DotNetBar.LabelX lblServiceCode;
        private DevComponents.DotNetBar.Controls.TextBoxX txtServiceCode;
    }
}
