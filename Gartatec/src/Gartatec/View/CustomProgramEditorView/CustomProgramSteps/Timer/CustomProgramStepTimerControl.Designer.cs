namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Timer
{
    partial class CustomProgramStepTimerControl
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
            lblDelay = new DevComponents.DotNetBar.LabelX();
            tlpControl = new System.Windows.Forms.TableLayoutPanel();
            diDelay = new DevComponents.Editors.DoubleInput();
            lblInfoText = new DevComponents.DotNetBar.LabelX();
            ckbMin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ckbSek = new DevComponents.DotNetBar.Controls.CheckBoxX();
            lblSec = new System.Windows.Forms.Label();
            lblMin = new System.Windows.Forms.Label();
            tlpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)diDelay).BeginInit();
            SuspendLayout();
            // 
            // lblDelay
            // 
            lblDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblDelay.AutoSize = true;
            // 
            // 
            // 
            lblDelay.BackgroundStyle.Class = "";
            lblDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblDelay.Location = new System.Drawing.Point(3, 8);
            lblDelay.Name = "lblDelay";
            lblDelay.Size = new System.Drawing.Size(63, 16);
            lblDelay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            lblDelay.TabIndex = 7;
            lblDelay.Text = "Delay time:";
            // 
            // tlpControl
            // 
            tlpControl.ColumnCount = 4;
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.94117f));
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.17073f));
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.09756f));
            tlpControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17.56098f));
            tlpControl.Controls.Add(lblDelay, 0, 1);
            tlpControl.Controls.Add(diDelay, 1, 1);
            tlpControl.Controls.Add(lblInfoText, 0, 3);
            tlpControl.Controls.Add(ckbMin, 3, 1);
            tlpControl.Controls.Add(ckbSek, 2, 1);
            tlpControl.Controls.Add(lblSec, 2, 2);
            tlpControl.Controls.Add(lblMin, 3, 2);
            tlpControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpControl.Location = new System.Drawing.Point(0, 0);
            tlpControl.Margin = new System.Windows.Forms.Padding(0);
            tlpControl.Name = "tlpControl";
            tlpControl.RowCount = 4;
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tlpControl.Size = new System.Drawing.Size(205, 168);
            tlpControl.TabIndex = 0;
            // 
            // diDelay
            // 
            // 
            // 
            // 
            diDelay.BackgroundStyle.Class = "DateTimeInputBackground";
            diDelay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            diDelay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            diDelay.AutoOverwrite = true;
            // 
            // 
            // 
            diDelay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            diDelay.DisplayFormat = "0";
            diDelay.Increment = 1D;
            diDelay.Location = new System.Drawing.Point(70, 6);
            diDelay.MaxValue = 60D;
            diDelay.MinValue = 0D;
            diDelay.Name = "diDelay";
            diDelay.ShowUpDown = true;
            diDelay.Size = new System.Drawing.Size(62, 21);
            diDelay.TabIndex = 8;
            // 
            // lblInfoText
            // 
            // 
            // 
            // 
            lblInfoText.BackgroundStyle.Class = "";
            lblInfoText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tlpControl.SetColumnSpan(lblInfoText, 3);
            lblInfoText.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInfoText.Location = new System.Drawing.Point(3, 101);
            lblInfoText.Name = "lblInfoText";
            lblInfoText.Size = new System.Drawing.Size(162, 64);
            lblInfoText.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            lblInfoText.TabIndex = 7;
            lblInfoText.Text = "Note: If value is set to 0, the next step is triggered automatically without pressing RUN";
            lblInfoText.WordWrap = true;
            // 
            // ckbMin
            // 
            ckbMin.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            ckbMin.BackgroundStyle.Class = "";
            ckbMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ckbMin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            ckbMin.Location = new System.Drawing.Point(171, 11);
            ckbMin.Name = "ckbMin";
            ckbMin.Size = new System.Drawing.Size(22, 16);
            ckbMin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ckbMin.TabIndex = 9;
            ckbMin.TabStop = false;
            ckbMin.Text = " ";
            ckbMin.TextColor = System.Drawing.Color.Black;
            // 
            // ckbSek
            // 
            ckbSek.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // 
            // 
            ckbSek.BackgroundStyle.Class = "";
            ckbSek.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ckbSek.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            ckbSek.Checked = true;
            ckbSek.CheckState = System.Windows.Forms.CheckState.Checked;
            ckbSek.CheckValue = "Y";
            ckbSek.Location = new System.Drawing.Point(138, 11);
            ckbSek.Name = "ckbSek";
            ckbSek.Size = new System.Drawing.Size(22, 16);
            ckbSek.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ckbSek.TabIndex = 0;
            ckbSek.Text = " ";
            ckbSek.TextColor = System.Drawing.Color.Black;
            // 
            // lblSec
            // 
            lblSec.AutoSize = true;
            lblSec.Location = new System.Drawing.Point(138, 30);
            lblSec.Name = "lblSec";
            lblSec.Size = new System.Drawing.Size(27, 15);
            lblSec.TabIndex = 10;
            lblSec.Text = "sec";
            // 
            // lblMin
            // 
            lblMin.AutoSize = true;
            lblMin.Location = new System.Drawing.Point(171, 30);
            lblMin.Name = "lblMin";
            lblMin.Size = new System.Drawing.Size(28, 15);
            lblMin.TabIndex = 11;
            lblMin.Text = "min";
            // 
            // CustomProgramStepTimerControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tlpControl);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            Name = "CustomProgramStepTimerControl";
            Size = new System.Drawing.Size(205, 168);
            tlpControl.ResumeLayout(false);
            tlpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)diDelay).EndInit();
            ResumeLayout(false);
        }

        #endregion
        
        private DevComponents.DotNetBar.LabelX lblDelay;
        private System.Windows.Forms.TableLayoutPanel tlpControl;
        private DevComponents.Editors.DoubleInput diDelay;
        private DevComponents.DotNetBar.LabelX lblInfoText;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbSek;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckbMin;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Label lblMin;
    }
}
