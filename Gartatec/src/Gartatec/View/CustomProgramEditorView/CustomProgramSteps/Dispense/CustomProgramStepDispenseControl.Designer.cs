namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Dispense
{
    internal partial class CustomProgramStepDispenseControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSpeed = new DevComponents.DotNetBar.LabelX();
            this.lblVolume = new DevComponents.DotNetBar.LabelX();
            this.iiSpeed = new DevComponents.Editors.IntegerInput();
            this.lblTracking = new DevComponents.DotNetBar.LabelX();
            this.diTracking = new DevComponents.Editors.DoubleInput();
            this.volumeControl = new GARTATEC.View.HelperClasses.VolumeControl();
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diTracking)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            // 
            // 
            // 
            this.lblSpeed.BackgroundStyle.Class = "";
            this.lblSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSpeed.Location = new System.Drawing.Point(12, 122);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(37, 16);
            this.lblSpeed.TabIndex = 6;
            this.lblSpeed.Text = "Speed";
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            // 
            // 
            // 
            this.lblVolume.BackgroundStyle.Class = "";
            this.lblVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVolume.Location = new System.Drawing.Point(12, 3);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(64, 16);
            this.lblVolume.TabIndex = 5;
            this.lblVolume.Text = "Volume (µl)";
            // 
            // iiSpeed
            // 
            this.iiSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.iiSpeed.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiSpeed.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiSpeed.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiSpeed.Location = new System.Drawing.Point(153, 117);
            this.iiSpeed.MaxValue = 10;
            this.iiSpeed.MinValue = 1;
            this.iiSpeed.Name = "iiSpeed";
            this.iiSpeed.ShowUpDown = true;
            this.iiSpeed.Size = new System.Drawing.Size(40, 21);
            this.iiSpeed.TabIndex = 9;
            this.iiSpeed.Value = 1;
            // 
            // lblTracking
            // 
            // 
            // 
            // 
            this.lblTracking.BackgroundStyle.Class = "";
            this.lblTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTracking.Location = new System.Drawing.Point(12, 142);
            this.lblTracking.Name = "lblTracking";
            this.lblTracking.Size = new System.Drawing.Size(113, 23);
            this.lblTracking.TabIndex = 11;
            this.lblTracking.Text = "Tracking [mm]";
            this.lblTracking.Visible = false;
            // 
            // diTracking
            // 
            this.diTracking.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            // 
            // 
            // 
            this.diTracking.AutoOverwrite = true;
            this.diTracking.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diTracking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diTracking.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diTracking.DisplayFormat = "0.0";
            this.diTracking.ForeColor = System.Drawing.Color.Black;
            this.diTracking.Increment = 0.1D;
            this.diTracking.Location = new System.Drawing.Point(135, 144);
            this.diTracking.MaxValue = 4294967296D;
            this.diTracking.MinValue = 0D;
            this.diTracking.Name = "diTracking";
            this.diTracking.ShowUpDown = true;
            this.diTracking.Size = new System.Drawing.Size(58, 21);
            this.diTracking.TabIndex = 12;
            this.diTracking.Value = 1;
            // 
            // volumeControl
            // 
            this.volumeControl.Accuracy = "";
            this.volumeControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.volumeControl.BackColor = System.Drawing.Color.Transparent;
            this.volumeControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.volumeControl.Location = new System.Drawing.Point(12, 23);
            this.volumeControl.Margin = new System.Windows.Forms.Padding(3, 1, 10, 4);
            this.volumeControl.MaxValue = 4294967296D;
            this.volumeControl.MinValue = 0D;
            this.volumeControl.Name = "volumeControl";
            this.volumeControl.Scale = GARTATEC.View.HelperClasses.VolumeControl.ScaleType.Coarse;
            this.volumeControl.ShowScale = true;
            this.volumeControl.ShowValue = true;
            this.volumeControl.Size = new System.Drawing.Size(181, 90);
            this.volumeControl.StepCoarse = 0D;
            this.volumeControl.StepCoarseText = "Coarse";
            this.volumeControl.StepFine = 0D;
            this.volumeControl.StepFineText = "Fine";
            this.volumeControl.TabIndex = 10;
            this.volumeControl.Value = 1D;
            this.volumeControl.VolumeBackColor = System.Drawing.Color.Transparent;
            // 
            // CustomProgramStepDispenseControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.diTracking);
            this.Controls.Add(this.lblTracking);
            this.Controls.Add(this.volumeControl);
            this.Controls.Add(this.iiSpeed);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.lblVolume);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepDispenseControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.iiSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diTracking)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblSpeed;
        private DevComponents.DotNetBar.LabelX lblVolume;
        private DevComponents.Editors.IntegerInput iiSpeed;
        private HelperClasses.VolumeControl volumeControl;
        private DevComponents.DotNetBar.LabelX lblTracking;
        private DevComponents.Editors.DoubleInput diTracking;
    }
}
