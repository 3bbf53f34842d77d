using DevComponents.DotNetBar;
using System.Windows.Forms;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveZ
{
    partial class CustomProgramStepMoveZControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblCurrentSetting = new DevComponents.DotNetBar.LabelX();
            this.diZPosition = new DevComponents.Editors.DoubleInput();
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrentZSetting = new DevComponents.DotNetBar.LabelX();
            this.lblCurrentZSettingMm = new DevComponents.DotNetBar.LabelX();
            this.tlpActualPosition = new System.Windows.Forms.TableLayoutPanel();
            this.lblSlewingModeEnabled = new DevComponents.DotNetBar.LabelX();
            this.btnUp = new LinkButton();
            this.lblActualZpositionMm = new DevComponents.DotNetBar.LabelX();
            this.lblActualZPosition = new DevComponents.DotNetBar.LabelX();
            this.lblActualPosition = new DevComponents.DotNetBar.LabelX();
            this.diActualZPosition = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).BeginInit();
            this.tlpControl.SuspendLayout();
            this.tlpActualPosition.SuspendLayout();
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
            this.lblCurrentSetting.Location = new System.Drawing.Point(3, 5);
            this.lblCurrentSetting.Name = "lblCurrentSetting";
            this.lblCurrentSetting.Size = new System.Drawing.Size(83, 16);
            this.lblCurrentSetting.TabIndex = 1;
            this.lblCurrentSetting.Text = "Current Setting";
            // 
            // diZPosition
            // 
            this.diZPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.diZPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diZPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diZPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diZPosition.DisplayFormat = "0.0";
            this.diZPosition.Increment = 0.1D;
            this.diZPosition.Location = new System.Drawing.Point(112, 3);
            this.diZPosition.MaxValue = 192.5D;
            this.diZPosition.MinValue = 0D;
            this.diZPosition.Name = "diZPosition";
            this.diZPosition.ShowUpDown = true;
            this.diZPosition.Size = new System.Drawing.Size(62, 21);
            this.diZPosition.TabIndex = 4;
            // 
            // tlpControl
            // 
            this.tlpControl.AutoSize = true;
            this.tlpControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpControl.ColumnCount = 4;
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.Controls.Add(this.lblCurrentSetting, 0, 1);
            this.tlpControl.Controls.Add(this.diZPosition, 2, 1);
            this.tlpControl.Controls.Add(this.lblCurrentZSetting, 1, 1);
            this.tlpControl.Controls.Add(this.lblCurrentZSettingMm, 3, 1);
            this.tlpControl.Controls.Add(this.tlpActualPosition, 0, 2);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 4;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 6;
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
            this.lblCurrentZSetting.Location = new System.Drawing.Point(93, 5);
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
            this.lblCurrentZSettingMm.Location = new System.Drawing.Point(180, 5);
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
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.Controls.Add(this.lblSlewingModeEnabled, 0, 2);
            this.tlpActualPosition.Controls.Add(this.btnUp, 2, 0);
            this.tlpActualPosition.Controls.Add(this.lblActualZpositionMm, 3, 1);
            this.tlpActualPosition.Controls.Add(this.lblActualZPosition, 1, 1);
            this.tlpActualPosition.Controls.Add(this.lblActualPosition, 0, 1);
            this.tlpActualPosition.Controls.Add(this.diActualZPosition, 2, 1);
            this.tlpActualPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActualPosition.Location = new System.Drawing.Point(0, 27);
            this.tlpActualPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActualPosition.Name = "tlpActualPosition";
            this.tlpActualPosition.RowCount = 3;
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpActualPosition.Size = new System.Drawing.Size(205, 79);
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
            this.lblSlewingModeEnabled.Location = new System.Drawing.Point(3, 60);
            this.lblSlewingModeEnabled.Name = "lblSlewingModeEnabled";
            this.lblSlewingModeEnabled.Size = new System.Drawing.Size(130, 16);
            this.lblSlewingModeEnabled.TabIndex = 16;
            this.lblSlewingModeEnabled.Text = "Head moving enabled.";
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
            // lblActualZpositionMm
            // 
            this.lblActualZpositionMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualZpositionMm.AutoSize = true;
            // 
            // 
            // 
            this.lblActualZpositionMm.BackgroundStyle.Class = "";
            this.lblActualZpositionMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualZpositionMm.Location = new System.Drawing.Point(180, 35);
            this.lblActualZpositionMm.Name = "lblActualZpositionMm";
            this.lblActualZpositionMm.Size = new System.Drawing.Size(22, 16);
            this.lblActualZpositionMm.TabIndex = 7;
            this.lblActualZpositionMm.Text = "mm";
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
            this.lblActualZPosition.Location = new System.Drawing.Point(93, 35);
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
            this.lblActualPosition.Location = new System.Drawing.Point(3, 35);
            this.lblActualPosition.Name = "lblActualPosition";
            this.lblActualPosition.Size = new System.Drawing.Size(82, 16);
            this.lblActualPosition.TabIndex = 7;
            this.lblActualPosition.Text = "Actual Position";
            // 
            // diActualZPosition
            // 
            this.diActualZPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.diActualZPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diActualZPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diActualZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diActualZPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diActualZPosition.DisplayFormat = "0.0";
            this.diActualZPosition.Increment = 0.1D;
            this.diActualZPosition.IsInputReadOnly = true;
            this.diActualZPosition.Location = new System.Drawing.Point(112, 33);
            this.diActualZPosition.MaxValue = 300D;
            this.diActualZPosition.MinValue = 0D;
            this.diActualZPosition.Name = "diActualZPosition";
            this.diActualZPosition.Size = new System.Drawing.Size(62, 21);
            this.diActualZPosition.TabIndex = 4;
            // 
            // CustomProgramStepMoveZControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepMoveZControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).EndInit();
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            this.tlpActualPosition.ResumeLayout(false);
            this.tlpActualPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualZPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private LabelX lblCurrentSetting;
        private TableLayoutPanel tlpControl;
        private DevComponents.Editors.DoubleInput diZPosition;
        private LinkButton btnUp;
        private LabelX lblCurrentZSetting;
        private LabelX lblCurrentZSettingMm;
        private LabelX lblActualPosition;
        private LabelX lblActualZPosition;
        private LabelX lblActualZpositionMm;
        private TableLayoutPanel tlpActualPosition;
        private LabelX lblSlewingModeEnabled;
        private DevComponents.Editors.DoubleInput diActualZPosition;
    }
}
