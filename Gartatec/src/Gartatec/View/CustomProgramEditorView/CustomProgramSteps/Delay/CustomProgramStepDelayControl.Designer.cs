using System.ComponentModel;

namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Delay
{
    partial class CustomProgramStepDelayControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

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
            this.lblDelay = new DevComponents.DotNetBar.LabelX();
            this.tlpControl = new System.Windows.Forms.TableLayoutPanel();
            this.lblDelayS = new DevComponents.DotNetBar.LabelX();
            this.diDelay = new DevComponents.Editors.DoubleInput();
            this.lblInfoText = new DevComponents.DotNetBar.LabelX();
            this.tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDelay
            // 
            this.lblDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelay.AutoSize = true;
            // 
            // 
            // 
            this.lblDelay.BackgroundStyle.Class = "";
            this.lblDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelay.Location = new System.Drawing.Point(3, 8);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(63, 16);
            this.lblDelay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblDelay.TabIndex = 7;
            this.lblDelay.Text = "Delay time:";
            // 
            // tlpControl
            // 
            this.tlpControl.ColumnCount = 3;
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControl.Controls.Add(this.lblDelay, 0, 1);
            this.tlpControl.Controls.Add(this.lblDelayS, 2, 1);
            this.tlpControl.Controls.Add(this.diDelay, 1, 1);
            this.tlpControl.Controls.Add(this.lblInfoText, 0, 3);
            this.tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpControl.Location = new System.Drawing.Point(0, 0);
            this.tlpControl.Margin = new System.Windows.Forms.Padding(0);
            this.tlpControl.Name = "tlpControl";
            this.tlpControl.RowCount = 4;
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControl.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.TabIndex = 9;
            // 
            // lblDelayS
            // 
            this.lblDelayS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelayS.AutoSize = true;
            // 
            // 
            // 
            this.lblDelayS.BackgroundStyle.Class = "";
            this.lblDelayS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDelayS.Location = new System.Drawing.Point(194, 8);
            this.lblDelayS.Name = "lblDelayS";
            this.lblDelayS.Size = new System.Drawing.Size(8, 16);
            this.lblDelayS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblDelayS.TabIndex = 7;
            this.lblDelayS.Text = "s";
            // 
            // diDelay
            // 
            this.diDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.diDelay.AutoOverwrite = true;
            // 
            // 
            // 
            this.diDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDelay.DisplayFormat = "0.0";
            this.diDelay.Increment = 0.1D;
            this.diDelay.Location = new System.Drawing.Point(138, 6);
            this.diDelay.MaxValue = 10D;
            this.diDelay.MinValue = 0D;
            this.diDelay.Name = "diDelay";
            this.diDelay.ShowUpDown = true;
            this.diDelay.Size = new System.Drawing.Size(50, 21);
            this.diDelay.TabIndex = 8;
            // 
            // lblInfoText
            // 
            // 
            // 
            // 
            this.lblInfoText.BackgroundStyle.Class = "";
            this.lblInfoText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tlpControl.SetColumnSpan(this.lblInfoText, 3);
            this.lblInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfoText.Location = new System.Drawing.Point(3, 101);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(199, 64);
            this.lblInfoText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblInfoText.TabIndex = 7;
            this.lblInfoText.Text = "Note: If value is set to 0.0s, manually pressing RUN is required to trigger the n" +
    "ext step.";
            this.lblInfoText.WordWrap = true;
            // 
            // CustomProgramStepDelayControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpControl);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepDelayControl";
            this.Size = new System.Drawing.Size(205, 168);
            this.tlpControl.ResumeLayout(false);
            this.tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diDelay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lblDelay;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.DotNetBar.LabelX lblDelayS;
        private DevComponents.Editors.DoubleInput diDelay;
        private DevComponents.DotNetBar.LabelX lblInfoText;
    }
}
