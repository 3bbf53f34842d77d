namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveAbsolute
{
    partial class CustomProgramStepMoveAbsoluteControl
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
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrentSetting = new DevComponents.DotNetBar.LabelX();
            this.diZPosition = new DevComponents.Editors.DoubleInput();
            this.lblCurrentXSettingMm = new DevComponents.DotNetBar.LabelX();
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.diXPosition = new DevComponents.Editors.DoubleInput();
            this.lblCurrentXSetting = new DevComponents.DotNetBar.LabelX();
            this.lblCurrentZSetting = new DevComponents.DotNetBar.LabelX();
            this.lblCurrentZSettingMm = new DevComponents.DotNetBar.LabelX();
            this.tlpActualPosition = new System.Windows.Forms.TableLayoutPanel();
            this.lblSlewingModeEnabled = new DevComponents.DotNetBar.LabelX();
            this.diActualXPosition = new DevComponents.Editors.DoubleInput();
            this.btnUp = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblActualXpositionMm = new DevComponents.DotNetBar.LabelX();
            this.lblActualZpositionMm = new DevComponents.DotNetBar.LabelX();
            this.lblActualXPosition = new DevComponents.DotNetBar.LabelX();
            this.lblActualZPosition = new DevComponents.DotNetBar.LabelX();
            this.lblActualPosition = new DevComponents.DotNetBar.LabelX();
            this.diActualZPosition = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).BeginInit();
            this.tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diXPosition)).BeginInit();
            this.tlpActualPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualXPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diActualZPosition)).BeginInit();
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
            this.lblCurrentSetting.Location = new System.Drawing.Point(3, 19);
            this.lblCurrentSetting.Name = "lblCurrentSetting";
            this.tlpControl.SetRowSpan(this.lblCurrentSetting, 2);
            this.lblCurrentSetting.Size = new System.Drawing.Size(83, 16);
            this.lblCurrentSetting.TabIndex = 1;
            this.lblCurrentSetting.Text = "Current Setting";
            // 
            // diZPosition
            // 
            this.diZPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.diZPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diZPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diZPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diZPosition.DisplayFormat = "0.0";
            this.diZPosition.Increment = 0.1D;
            this.diZPosition.Location = new System.Drawing.Point(112, 30);
            this.diZPosition.MaxValue = 300D;
            this.diZPosition.MinValue = 0D;
            this.diZPosition.Name = "diZPosition";
            this.diZPosition.ShowUpDown = true;
            this.diZPosition.Size = new System.Drawing.Size(62, 21);
            this.diZPosition.TabIndex = 4;
            // 
            // lblCurrentXSettingMm
            // 
            this.lblCurrentXSettingMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrentXSettingMm.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentXSettingMm.BackgroundStyle.Class = "";
            this.lblCurrentXSettingMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentXSettingMm.Location = new System.Drawing.Point(180, 5);
            this.lblCurrentXSettingMm.Name = "lblCurrentXSettingMm";
            this.lblCurrentXSettingMm.Size = new System.Drawing.Size(22, 16);
            this.lblCurrentXSettingMm.TabIndex = 5;
            this.lblCurrentXSettingMm.Text = "mm";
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
            this.tlpControl.Controls.Add(this.lblCurrentSetting, 0, 0);
            this.tlpControl.Controls.Add(this.lblCurrentXSettingMm, 3, 0);
            this.tlpControl.Controls.Add(this.diZPosition, 2, 1);
            this.tlpControl.Controls.Add(this.diXPosition, 2, 0);
            this.tlpControl.Controls.Add(this.lblCurrentXSetting, 1, 0);
            this.tlpControl.Controls.Add(this.lblCurrentZSetting, 1, 1);
            this.tlpControl.Controls.Add(this.lblCurrentZSettingMm, 3, 1);
            this.tlpControl.Controls.Add(this.tlpActualPosition, 0, 2);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 4;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 6;
            // 
            // diXPosition
            // 
            this.diXPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.diXPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diXPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diXPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diXPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diXPosition.DisplayFormat = "0.0";
            this.diXPosition.Increment = 0.1D;
            this.diXPosition.Location = new System.Drawing.Point(112, 3);
            this.diXPosition.MaxValue = 94.4D;
            this.diXPosition.MinValue = -94.4D;
            this.diXPosition.Name = "diXPosition";
            this.diXPosition.ShowUpDown = true;
            this.diXPosition.Size = new System.Drawing.Size(62, 21);
            this.diXPosition.TabIndex = 4;
            // 
            // lblCurrentXSetting
            // 
            this.lblCurrentXSetting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCurrentXSetting.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentXSetting.BackgroundStyle.Class = "";
            this.lblCurrentXSetting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentXSetting.Location = new System.Drawing.Point(92, 5);
            this.lblCurrentXSetting.Name = "lblCurrentXSetting";
            this.lblCurrentXSetting.Size = new System.Drawing.Size(14, 16);
            this.lblCurrentXSetting.TabIndex = 8;
            this.lblCurrentXSetting.Text = "X:";
            // 
            // lblCurrentZSetting
            // 
            this.lblCurrentZSetting.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblCurrentZSetting.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentZSetting.BackgroundStyle.Class = "";
            this.lblCurrentZSetting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentZSetting.Location = new System.Drawing.Point(92, 32);
            this.lblCurrentZSetting.Name = "lblCurrentZSetting";
            this.lblCurrentZSetting.Size = new System.Drawing.Size(13, 16);
            this.lblCurrentZSetting.TabIndex = 8;
            this.lblCurrentZSetting.Text = "Z:";
            // 
            // lblCurrentZSettingMm
            // 
            this.lblCurrentZSettingMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrentZSettingMm.AutoSize = true;
            // 
            // 
            // 
            this.lblCurrentZSettingMm.BackgroundStyle.Class = "";
            this.lblCurrentZSettingMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrentZSettingMm.Location = new System.Drawing.Point(180, 32);
            this.lblCurrentZSettingMm.Name = "lblCurrentZSettingMm";
            this.lblCurrentZSettingMm.Size = new System.Drawing.Size(22, 16);
            this.lblCurrentZSettingMm.TabIndex = 5;
            this.lblCurrentZSettingMm.Text = "mm";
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
            this.tlpActualPosition.Controls.Add(this.lblSlewingModeEnabled, 0, 3);
            this.tlpActualPosition.Controls.Add(this.diActualXPosition, 2, 1);
            this.tlpActualPosition.Controls.Add(this.btnUp, 2, 0);
            this.tlpActualPosition.Controls.Add(this.lblActualXpositionMm, 3, 1);
            this.tlpActualPosition.Controls.Add(this.lblActualZpositionMm, 3, 2);
            this.tlpActualPosition.Controls.Add(this.lblActualXPosition, 1, 1);
            this.tlpActualPosition.Controls.Add(this.lblActualZPosition, 1, 2);
            this.tlpActualPosition.Controls.Add(this.lblActualPosition, 0, 1);
            this.tlpActualPosition.Controls.Add(this.diActualZPosition, 2, 2);
            this.tlpActualPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActualPosition.Location = new System.Drawing.Point(0, 54);
            this.tlpActualPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActualPosition.Name = "tlpActualPosition";
            this.tlpActualPosition.RowCount = 4;
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.Size = new System.Drawing.Size(205, 106);
            this.tlpActualPosition.TabIndex = 14;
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
            this.lblSlewingModeEnabled.Location = new System.Drawing.Point(3, 87);
            this.lblSlewingModeEnabled.Name = "lblSlewingModeEnabled";
            this.lblSlewingModeEnabled.Size = new System.Drawing.Size(130, 16);
            this.lblSlewingModeEnabled.TabIndex = 15;
            this.lblSlewingModeEnabled.Text = "Head moving enabled.";
            // 
            // diActualXPosition
            // 
            this.diActualXPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.diActualXPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diActualXPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diActualXPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diActualXPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diActualXPosition.DisplayFormat = "0.0";
            this.diActualXPosition.Increment = 0.1D;
            this.diActualXPosition.IsInputReadOnly = true;
            this.diActualXPosition.Location = new System.Drawing.Point(112, 33);
            this.diActualXPosition.MaxValue = 556.5D;
            this.diActualXPosition.MinValue = -94.4D;
            this.diActualXPosition.Name = "diActualXPosition";
            this.diActualXPosition.Size = new System.Drawing.Size(62, 21);
            this.diActualXPosition.TabIndex = 14;
            // 
            // btnUp
            // 
            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUp.AutoSize = true;
            this.btnUp.Image = global::GARTATEC.Images.Resources.Up1_24x24;
            this.btnUp.ImageSize = new System.Drawing.Size(24, 24);
            this.btnUp.Location = new System.Drawing.Point(130, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 24);
            this.btnUp.TabIndex = 12;
            // 
            // lblActualXpositionMm
            // 
            this.lblActualXpositionMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualXpositionMm.AutoSize = true;
            // 
            // 
            // 
            this.lblActualXpositionMm.BackgroundStyle.Class = "";
            this.lblActualXpositionMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualXpositionMm.Location = new System.Drawing.Point(180, 35);
            this.lblActualXpositionMm.Name = "lblActualXpositionMm";
            this.lblActualXpositionMm.Size = new System.Drawing.Size(22, 16);
            this.lblActualXpositionMm.TabIndex = 7;
            this.lblActualXpositionMm.Text = "mm";
            // 
            // lblActualZpositionMm
            // 
            this.lblActualZpositionMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualZpositionMm.AutoSize = true;
            // 
            // 
            // 
            this.lblActualZpositionMm.BackgroundStyle.Class = "";
            this.lblActualZpositionMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualZpositionMm.Location = new System.Drawing.Point(180, 62);
            this.lblActualZpositionMm.Name = "lblActualZpositionMm";
            this.lblActualZpositionMm.Size = new System.Drawing.Size(22, 16);
            this.lblActualZpositionMm.TabIndex = 7;
            this.lblActualZpositionMm.Text = "mm";
            // 
            // lblActualXPosition
            // 
            this.lblActualXPosition.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblActualXPosition.AutoSize = true;
            // 
            // 
            // 
            this.lblActualXPosition.BackgroundStyle.Class = "";
            this.lblActualXPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualXPosition.Location = new System.Drawing.Point(92, 35);
            this.lblActualXPosition.Name = "lblActualXPosition";
            this.lblActualXPosition.Size = new System.Drawing.Size(14, 16);
            this.lblActualXPosition.TabIndex = 8;
            this.lblActualXPosition.Text = "X:";
            // 
            // lblActualZPosition
            // 
            this.lblActualZPosition.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblActualZPosition.AutoSize = true;
            // 
            // 
            // 
            this.lblActualZPosition.BackgroundStyle.Class = "";
            this.lblActualZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualZPosition.Location = new System.Drawing.Point(92, 62);
            this.lblActualZPosition.Name = "lblActualZPosition";
            this.lblActualZPosition.Size = new System.Drawing.Size(13, 16);
            this.lblActualZPosition.TabIndex = 8;
            this.lblActualZPosition.Text = "Z:";
            // 
            // lblActualPosition
            // 
            this.lblActualPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualPosition.AutoSize = true;
            // 
            // 
            // 
            this.lblActualPosition.BackgroundStyle.Class = "";
            this.lblActualPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualPosition.Location = new System.Drawing.Point(3, 49);
            this.lblActualPosition.Name = "lblActualPosition";
            this.tlpActualPosition.SetRowSpan(this.lblActualPosition, 2);
            this.lblActualPosition.Size = new System.Drawing.Size(82, 16);
            this.lblActualPosition.TabIndex = 7;
            this.lblActualPosition.Text = "Actual Position";
            // 
            // diActualZPosition
            // 
            this.diActualZPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // 
            // 
            this.diActualZPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diActualZPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diActualZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diActualZPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diActualZPosition.DisplayFormat = "0.0";
            this.diActualZPosition.Increment = 0.1D;
            this.diActualZPosition.IsInputReadOnly = true;
            this.diActualZPosition.Location = new System.Drawing.Point(112, 60);
            this.diActualZPosition.MaxValue = 300D;
            this.diActualZPosition.MinValue = 0D;
            this.diActualZPosition.Name = "diActualZPosition";
            this.diActualZPosition.Size = new System.Drawing.Size(62, 21);
            this.diActualZPosition.TabIndex = 14;
            // 
            // CustomProgramStepMoveAbsoluteControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepMoveAbsoluteControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).EndInit();
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diXPosition)).EndInit();
            this.tlpActualPosition.ResumeLayout(false);
            this.tlpActualPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualXPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diActualZPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevComponents.DotNetBar.LabelX lblCurrentSetting;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.DotNetBar.LabelX lblActualXpositionMm;
        private DevComponents.DotNetBar.LabelX lblActualXPosition;
        private DevComponents.DotNetBar.LabelX lblActualPosition;
        private DevComponents.Editors.DoubleInput diZPosition;
        private DevComponents.DotNetBar.LabelX lblCurrentXSettingMm;
        private HelperClasses.LinkButton btnUp;
        private DevComponents.DotNetBar.LabelX lblActualZPosition;
        private DevComponents.DotNetBar.LabelX lblActualZpositionMm;
        private DevComponents.Editors.DoubleInput diXPosition;
        private DevComponents.DotNetBar.LabelX lblCurrentXSetting;
        private DevComponents.DotNetBar.LabelX lblCurrentZSetting;
        private DevComponents.DotNetBar.LabelX lblCurrentZSettingMm;
        private System.Windows.Forms.TableLayoutPanel tlpActualPosition;
        private DevComponents.Editors.DoubleInput diActualXPosition;
        private DevComponents.Editors.DoubleInput diActualZPosition;
        private DevComponents.DotNetBar.LabelX lblSlewingModeEnabled;
    }
}
