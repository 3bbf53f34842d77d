namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.SetZHeight
{
    partial class CustomProgramStepSetZHeightControl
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
            this.lblCurrentSetting = new DevComponents.DotNetBar.LabelX();
            this.rbtnA = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnB = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.diDistance = new DevComponents.Editors.DoubleInput();
            this.lblCurrentSettingMm = new DevComponents.DotNetBar.LabelX();
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblClearValue = new DevComponents.DotNetBar.LabelX();
            this.tlpActualPosition = new System.Windows.Forms.TableLayoutPanel();
            this.lblActualHeightMm = new DevComponents.DotNetBar.LabelX();
            this.btnUp = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblActualHeight = new DevComponents.DotNetBar.LabelX();
            this.diActualHeight = new DevComponents.Editors.DoubleInput();
            this.lblZHeightPos = new DevComponents.DotNetBar.LabelX();
            this.lblSlewingModeEnabled = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.diDistance)).BeginInit();
            this.tlpControl.SuspendLayout();
            this.tlpActualPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentSetting
            // 
            this.lblCurrentSetting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrentSetting.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentSetting.BackgroundStyle.Class = "";
            this.lblCurrentSetting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentSetting.Location = new System.Drawing.Point(3, 11);
            this.lblCurrentSetting.Name = "lblCurrentSetting";
            this.tlpControl.SetRowSpan(this.lblCurrentSetting, 2);
            this.lblCurrentSetting.Size = new System.Drawing.Size(83, 16);
            this.lblCurrentSetting.TabIndex = 1;
            this.lblCurrentSetting.Text = "Current Setting";
            // 
            // rbtnA
            // 
            this.rbtnA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtnA.AutoSize = true;
            // 
            // 
            // 
            this.rbtnA.BackgroundStyle.Class = "";
            this.rbtnA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnA.Checked = true;
            this.rbtnA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtnA.CheckValue = "Y";
            this.rbtnA.Location = new System.Drawing.Point(89, 3);
            this.rbtnA.Margin = new System.Windows.Forms.Padding(0);
            this.rbtnA.Name = "rbtnA";
            this.rbtnA.Size = new System.Drawing.Size(31, 16);
            this.rbtnA.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnA.TabIndex = 2;
            this.rbtnA.Text = "A";
            // 
            // rbtnB
            // 
            this.rbtnB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtnB.AutoSize = true;
            // 
            // 
            // 
            this.rbtnB.BackgroundStyle.Class = "";
            this.rbtnB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnB.Location = new System.Drawing.Point(89, 19);
            this.rbtnB.Margin = new System.Windows.Forms.Padding(0);
            this.rbtnB.Name = "rbtnB";
            this.rbtnB.Size = new System.Drawing.Size(31, 16);
            this.rbtnB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnB.TabIndex = 3;
            this.rbtnB.Text = "B";
            // 
            // diDistance
            // 
            this.diDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.diDistance.AutoOverwrite = true;
            // 
            // 
            // 
            this.diDistance.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diDistance.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDistance.DisplayFormat = "0.0";
            this.diDistance.Increment = 0.1D;
            this.diDistance.Location = new System.Drawing.Point(123, 8);
            this.diDistance.MaxValue = 192.5D;
            this.diDistance.MinValue = 0D;
            this.diDistance.Name = "diDistance";
            this.tlpControl.SetRowSpan(this.diDistance, 2);
            this.diDistance.ShowUpDown = true;
            this.diDistance.Size = new System.Drawing.Size(51, 21);
            this.diDistance.TabIndex = 4;
            // 
            // lblCurrentSettingMm
            // 
            this.lblCurrentSettingMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrentSettingMm.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentSettingMm.BackgroundStyle.Class = "";
            this.lblCurrentSettingMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentSettingMm.Location = new System.Drawing.Point(180, 11);
            this.lblCurrentSettingMm.Name = "lblCurrentSettingMm";
            this.tlpControl.SetRowSpan(this.lblCurrentSettingMm, 2);
            this.lblCurrentSettingMm.Size = new System.Drawing.Size(22, 16);
            this.lblCurrentSettingMm.TabIndex = 5;
            this.lblCurrentSettingMm.Text = "mm";
            // 
            // tlpControl
            // 
            this.tlpControl.AutoSize = true;
            this.tlpControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpControl.ColumnCount = 4;
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.Controls.Add(this.lblCurrentSetting, 0, 1);
            this.tlpControl.Controls.Add(this.rbtnB, 1, 2);
            this.tlpControl.Controls.Add(this.rbtnA, 1, 1);
            this.tlpControl.Controls.Add(this.diDistance, 2, 1);
            this.tlpControl.Controls.Add(this.lblCurrentSettingMm, 3, 1);
            this.tlpControl.Controls.Add(this.lblClearValue, 0, 5);
            this.tlpControl.Controls.Add(this.tlpActualPosition, 0, 3);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 6;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 6;
            // 
            // lblClearValue
            // 
            // 
            // 
            // 
            this.lblClearValue.BackgroundStyle.Class = "";
            this.lblClearValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpControl.SetColumnSpan(this.lblClearValue, 4);
            this.lblClearValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClearValue.ForeColor = System.Drawing.Color.Black;
            this.lblClearValue.Location = new System.Drawing.Point(3, 130);
            this.lblClearValue.Name = "lblClearValue";
            this.lblClearValue.Size = new System.Drawing.Size(199, 35);
            this.lblClearValue.TabIndex = 11;
            this.lblClearValue.Text = "To Clear value, set Z height value to <a><font color=\"#000000\">0.0mm</font></a>";
            this.lblClearValue.WordWrap = true;
            this.lblClearValue.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.OnClearValueMarkupLinkClick);
            // 
            // tlpActualPosition
            // 
            this.tlpActualPosition.AutoSize = true;
            this.tlpActualPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpActualPosition.ColumnCount = 4;
            this.tlpControl.SetColumnSpan(this.tlpActualPosition, 4);
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpActualPosition.Controls.Add(this.lblActualHeightMm, 3, 1);
            this.tlpActualPosition.Controls.Add(this.btnUp, 2, 0);
            this.tlpActualPosition.Controls.Add(this.lblActualHeight, 0, 1);
            this.tlpActualPosition.Controls.Add(this.diActualHeight, 2, 1);
            this.tlpActualPosition.Controls.Add(this.lblZHeightPos, 1, 1);
            this.tlpActualPosition.Controls.Add(this.lblSlewingModeEnabled, 0, 2);
            this.tlpActualPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActualPosition.Location = new System.Drawing.Point(0, 35);
            this.tlpActualPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActualPosition.Name = "tlpActualPosition";
            this.tlpActualPosition.RowCount = 3;
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.Size = new System.Drawing.Size(205, 79);
            this.tlpActualPosition.TabIndex = 13;
            // 
            // lblActualHeightMm
            // 
            this.lblActualHeightMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualHeightMm.AutoSize = true;
            // 
            // 
            // 
            this.lblActualHeightMm.BackgroundStyle.Class = "";
            this.lblActualHeightMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualHeightMm.Location = new System.Drawing.Point(180, 35);
            this.lblActualHeightMm.Name = "lblActualHeightMm";
            this.lblActualHeightMm.Size = new System.Drawing.Size(22, 16);
            this.lblActualHeightMm.TabIndex = 7;
            this.lblActualHeightMm.Text = "mm";
            // 
            // btnUp
            // 
            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUp.AutoSize = true;
            this.btnUp.Image = global::GARTATEC.Images.Resources.Up1_24x24;
            this.btnUp.ImageSize = new System.Drawing.Size(24, 24);
            this.btnUp.Location = new System.Drawing.Point(135, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 24);
            this.btnUp.TabIndex = 12;
            // 
            // lblActualHeight
            // 
            this.lblActualHeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualHeight.AutoSize = true;
            // 
            // 
            // 
            this.lblActualHeight.BackgroundStyle.Class = "";
            this.lblActualHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualHeight.Location = new System.Drawing.Point(3, 35);
            this.lblActualHeight.Name = "lblActualHeight";
            this.lblActualHeight.Size = new System.Drawing.Size(74, 16);
            this.lblActualHeight.TabIndex = 7;
            this.lblActualHeight.Text = "Actual Height";
            // 
            // diActualHeight
            // 
            this.diActualHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.diActualHeight.AutoOverwrite = true;
            // 
            // 
            // 
            this.diActualHeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diActualHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diActualHeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diActualHeight.DisplayFormat = "0.0";
            this.diActualHeight.Increment = 0.1D;
            this.diActualHeight.IsInputReadOnly = true;
            this.diActualHeight.Location = new System.Drawing.Point(123, 33);
            this.diActualHeight.MaxValue = 192.5D;
            this.diActualHeight.MinValue = 0D;
            this.diActualHeight.Name = "diActualHeight";
            this.diActualHeight.Size = new System.Drawing.Size(51, 21);
            this.diActualHeight.TabIndex = 4;
            // 
            // lblZHeightPos
            // 
            this.lblZHeightPos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZHeightPos.AutoSize = true;
            // 
            // 
            // 
            this.lblZHeightPos.BackgroundStyle.Class = "";
            this.lblZHeightPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZHeightPos.Location = new System.Drawing.Point(106, 35);
            this.lblZHeightPos.Name = "lblZHeightPos";
            this.lblZHeightPos.Size = new System.Drawing.Size(11, 16);
            this.lblZHeightPos.TabIndex = 8;
            this.lblZHeightPos.Text = "A";
            // 
            // lblSlewingModeEnabled
            // 
            this.lblSlewingModeEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSlewingModeEnabled.AutoSize = true;
            // 
            // 
            // 
            this.lblSlewingModeEnabled.BackgroundStyle.Class = "";
            this.lblSlewingModeEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpActualPosition.SetColumnSpan(this.lblSlewingModeEnabled, 4);
            this.lblSlewingModeEnabled.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlewingModeEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(142)))));
            this.lblSlewingModeEnabled.Location = new System.Drawing.Point(3, 60);
            this.lblSlewingModeEnabled.Name = "lblSlewingModeEnabled";
            this.lblSlewingModeEnabled.Size = new System.Drawing.Size(130, 16);
            this.lblSlewingModeEnabled.TabIndex = 7;
            this.lblSlewingModeEnabled.Text = "Head moving enabled.";
            // 
            // CustomProgramStepSetZHeightControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "CustomProgramStepSetZHeightControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.diDistance)).EndInit();
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            this.tlpActualPosition.ResumeLayout(false);
            this.tlpActualPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblCurrentSetting;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.DotNetBar.LabelX lblActualHeightMm;
        private DevComponents.DotNetBar.LabelX lblZHeightPos;
        private DevComponents.DotNetBar.LabelX lblActualHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtnB;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtnA;
        private DevComponents.Editors.DoubleInput diDistance;
        private DevComponents.DotNetBar.LabelX lblCurrentSettingMm;
        private DevComponents.DotNetBar.LabelX lblClearValue;
        private HelperClasses.LinkButton btnUp;
        private System.Windows.Forms.TableLayoutPanel tlpActualPosition;
        private DevComponents.Editors.DoubleInput diActualHeight;
        private DevComponents.DotNetBar.LabelX lblSlewingModeEnabled;


    }
}
