
/*
 * A WinForms user control that edits the height of one pipetting step. The constructor builds the
 * child controls first and then binds the height input to the view model's Step, so values move
 * through data binding rather than event handlers.
 */
namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.PipettingHeight
{
    /// <summary>
    /// Editor for one step's pipetting height in millimetres. The actual-position panel with the up
    /// button is built but hidden.
    /// </summary>
    public class CustomProgramStepPipettingHeightControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.DotNetBar.LabelX lblCurrentSetting;
        private DevComponents.Editors.DoubleInput diZPosition;
        private DevComponents.DotNetBar.LabelX lblCurrentSettingMm;
        private System.Windows.Forms.TableLayoutPanel tlpActualPosition;
        private DevComponents.DotNetBar.LabelX lblSlewingModeEnabled;
        private HelperClasses.LinkButton btnUp;
        private DevComponents.DotNetBar.LabelX lblActualpositionMm;
        private DevComponents.DotNetBar.LabelX lblActualPosition;
        private DevComponents.Editors.DoubleInput diActualPosition;
        /// <summary>
        /// Holds the view model; its Step is the source object for all three bindings.
        /// </summary>
        private CustomProgramStepPipettingHeightControlViewModel DataContext { get; set; }

        public CustomProgramStepPipettingHeightControl(CustomProgramStepPipettingHeightControlViewModel dataContext)
        {
            // Must run before the bindings below, because it creates diZPosition.
            this.InitializeComponent();
            // The bindings below read DataContext.Step, so this assignment must come first; a null
            // view model throws at the first binding.
            this.DataContext = dataContext;
            // Edits are written back to the step on every change. The designer range of 0 to 192.5
            // holds only until the MinHeigth and MaxHeight bindings replace it with the step's
            // limits.
            this.diZPosition.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.DataContext.Step, "CurrentHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diZPosition.DataBindings.Add(new System.Windows.Forms.Binding("MinValue", this.DataContext.Step, "MinHeigth", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.diZPosition.DataBindings.Add(new System.Windows.Forms.Binding("MaxValue", this.DataContext.Step, "MaxHeight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call passes true; the finalizer path skips managed
            // resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels stay suspended and both inputs stay in BeginInit until the end, so grid
        /// positions and ranges take effect together. Row 0 of tlpControl has a fixed height of 0,
        /// so the setting shows in row 1 and the hidden panel sits in row 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrentSetting = new DevComponents.DotNetBar.LabelX();
            this.diZPosition = new DevComponents.Editors.DoubleInput();
            this.lblCurrentSettingMm = new DevComponents.DotNetBar.LabelX();
            this.tlpActualPosition = new System.Windows.Forms.TableLayoutPanel();
            this.lblSlewingModeEnabled = new DevComponents.DotNetBar.LabelX();
            this.btnUp = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblActualpositionMm = new DevComponents.DotNetBar.LabelX();
            this.lblActualPosition = new DevComponents.DotNetBar.LabelX();
            this.diActualPosition = new DevComponents.Editors.DoubleInput();
            this.tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).BeginInit();
            this.tlpActualPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualPosition)).BeginInit();
            this.SuspendLayout();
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
            this.tlpControl.Controls.Add(this.diZPosition, 2, 1);
            this.tlpControl.Controls.Add(this.lblCurrentSettingMm, 3, 1);
            this.tlpControl.Controls.Add(this.tlpActualPosition, 0, 2);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 4;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 7;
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
            this.lblCurrentSetting.Size = new System.Drawing.Size(76, 15);
            this.lblCurrentSetting.TabIndex = 1;
            this.lblCurrentSetting.Text = "Current Setting";
            // 
            // diZPosition
            // 
            this.diZPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.diZPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diZPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diZPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diZPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diZPosition.DisplayFormat = "0.0";
            this.diZPosition.Increment = 0.1D;
            this.diZPosition.Location = new System.Drawing.Point(113, 3);
            this.diZPosition.MaxValue = 192.5D;
            this.diZPosition.MinValue = 0D;
            this.diZPosition.Name = "diZPosition";
            this.diZPosition.ShowUpDown = true;
            this.diZPosition.Size = new System.Drawing.Size(62, 20);
            this.diZPosition.TabIndex = 4;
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
            this.lblCurrentSettingMm.Location = new System.Drawing.Point(181, 5);
            this.lblCurrentSettingMm.Name = "lblCurrentZSettingMm";
            this.lblCurrentSettingMm.Size = new System.Drawing.Size(21, 15);
            this.lblCurrentSettingMm.TabIndex = 5;
            this.lblCurrentSettingMm.Text = "mm";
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
            this.tlpActualPosition.Controls.Add(this.lblSlewingModeEnabled, 0, 2);
            this.tlpActualPosition.Controls.Add(this.btnUp, 2, 0);
            this.tlpActualPosition.Controls.Add(this.lblActualpositionMm, 3, 1);
            this.tlpActualPosition.Controls.Add(this.lblActualPosition, 0, 1);
            this.tlpActualPosition.Controls.Add(this.diActualPosition, 2, 1);
            this.tlpActualPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpActualPosition.Location = new System.Drawing.Point(0, 26);
            this.tlpActualPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tlpActualPosition.Name = "tlpActualPosition";
            this.tlpActualPosition.RowCount = 3;
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpActualPosition.Size = new System.Drawing.Size(205, 78);
            this.tlpActualPosition.TabIndex = 14;
            this.tlpActualPosition.Visible = false;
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
            this.lblSlewingModeEnabled.Location = new System.Drawing.Point(3, 59);
            this.lblSlewingModeEnabled.Name = "lblSlewingModeEnabled";
            this.lblSlewingModeEnabled.Size = new System.Drawing.Size(130, 16);
            this.lblSlewingModeEnabled.TabIndex = 16;
            this.lblSlewingModeEnabled.Text = "Head moving enabled.";
            // 
            // btnUp
            // 
            this.btnUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUp.AutoSize = true;
            this.btnUp.Image = GARTATEC.Images.Resources.Up1_24x24;
            this.btnUp.ImageSize = new System.Drawing.Size(24, 24);
            this.btnUp.Location = new System.Drawing.Point(131, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(26, 24);
            this.btnUp.TabIndex = 12;
            // 
            // lblActualpositionMm
            // 
            this.lblActualpositionMm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActualpositionMm.AutoSize = true;
            // 
            // 
            // 
            this.lblActualpositionMm.BackgroundStyle.Class = "";
            this.lblActualpositionMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActualpositionMm.Location = new System.Drawing.Point(181, 35);
            this.lblActualpositionMm.Name = "lblActualZpositionMm";
            this.lblActualpositionMm.Size = new System.Drawing.Size(21, 15);
            this.lblActualpositionMm.TabIndex = 7;
            this.lblActualpositionMm.Text = "mm";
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
            this.lblActualPosition.Size = new System.Drawing.Size(75, 15);
            this.lblActualPosition.TabIndex = 7;
            this.lblActualPosition.Text = "Actual Position";
            // 
            // diActualPosition
            // 
            this.diActualPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.diActualPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diActualPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diActualPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diActualPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diActualPosition.DisplayFormat = "0.0";
            this.diActualPosition.Increment = 0.1D;
            this.diActualPosition.IsInputReadOnly = true;
            this.diActualPosition.Location = new System.Drawing.Point(113, 33);
            this.diActualPosition.MaxValue = 300D;
            this.diActualPosition.MinValue = 0D;
            this.diActualPosition.Name = "diActualZPosition";
            this.diActualPosition.Size = new System.Drawing.Size(62, 20);
            this.diActualPosition.TabIndex = 4;
            // 
            // CustomProgramStepPipettingHeightControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpControl);
            this.Name = "CustomProgramStepPipettingHeightControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diZPosition)).EndInit();
            this.tlpActualPosition.ResumeLayout(false);
            this.tlpActualPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diActualPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
