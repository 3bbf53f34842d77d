namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.MoveX
{
	partial class CustomProgramStepMoveXControl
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
            this.lblXPosition = new DevComponents.DotNetBar.LabelX();
            this.diXPosition = new DevComponents.Editors.DoubleInput();
            this.lblXpositionMm = new DevComponents.DotNetBar.LabelX();
            this.lblPositionXLessZero = new DevComponents.DotNetBar.LabelX();
            this.lblPositionXGreaterZero = new DevComponents.DotNetBar.LabelX();
            this.lblDefaultValues = new DevComponents.DotNetBar.LabelX();
            this.lblWell96 = new DevComponents.DotNetBar.LabelX();
            this.lblWell384 = new DevComponents.DotNetBar.LabelX();
            this.lblNest = new DevComponents.DotNetBar.LabelX();
            this.btnPosNeg = new DevComponents.DotNetBar.ButtonX();
            this.lblWell24 = new DevComponents.DotNetBar.LabelX();
            this.btnWell24 = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnNest = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnWell384 = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnWell96 = new GARTATEC.View.HelperClasses.LinkButton();
            ((System.ComponentModel.ISupportInitialize)(this.diXPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // lblXPosition
            // 
            this.lblXPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblXPosition.AutoSize = true;
            // 
            // 
            // 
            this.lblXPosition.BackgroundStyle.Class = "";
            this.lblXPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblXPosition.Location = new System.Drawing.Point(3, 7);
            this.lblXPosition.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.lblXPosition.Name = "lblXPosition";
            this.lblXPosition.Size = new System.Drawing.Size(87, 16);
            this.lblXPosition.TabIndex = 1;
            this.lblXPosition.Text = "Travel distance:";
            // 
            // diXPosition
            // 
            this.diXPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.diXPosition.AutoOverwrite = true;
            // 
            // 
            // 
            this.diXPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diXPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diXPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diXPosition.DisplayFormat = "0.0";
            this.diXPosition.Increment = 0.01D;
            this.diXPosition.Location = new System.Drawing.Point(114, 5);
            this.diXPosition.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.diXPosition.MaxValue = 94.4D;
            this.diXPosition.MinValue = -94.4D;
            this.diXPosition.Name = "diXPosition";
            this.diXPosition.ShowUpDown = true;
            this.diXPosition.Size = new System.Drawing.Size(63, 21);
            this.diXPosition.TabIndex = 4;
            this.diXPosition.Value = 1D;
            // 
            // lblXpositionMm
            // 
            this.lblXpositionMm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblXpositionMm.AutoSize = true;
            // 
            // 
            // 
            this.lblXpositionMm.BackgroundStyle.Class = "";
            this.lblXpositionMm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblXpositionMm.Location = new System.Drawing.Point(181, 7);
            this.lblXpositionMm.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.lblXpositionMm.Name = "lblXpositionMm";
            this.lblXpositionMm.Size = new System.Drawing.Size(22, 16);
            this.lblXpositionMm.TabIndex = 5;
            this.lblXpositionMm.Text = "mm";
            // 
            // lblPositionXLessZero
            // 
            this.lblPositionXLessZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblPositionXLessZero.AutoSize = true;
            // 
            // 
            // 
            this.lblPositionXLessZero.BackgroundStyle.Class = "";
            this.lblPositionXLessZero.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositionXLessZero.Location = new System.Drawing.Point(3, 42);
            this.lblPositionXLessZero.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.lblPositionXLessZero.Name = "lblPositionXLessZero";
            this.lblPositionXLessZero.Size = new System.Drawing.Size(158, 16);
            this.lblPositionXLessZero.TabIndex = 1;
            this.lblPositionXLessZero.Text = "Distance < 0: Move to the left";
            // 
            // lblPositionXGreaterZero
            // 
            this.lblPositionXGreaterZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblPositionXGreaterZero.AutoSize = true;
            // 
            // 
            // 
            this.lblPositionXGreaterZero.BackgroundStyle.Class = "";
            this.lblPositionXGreaterZero.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPositionXGreaterZero.Location = new System.Drawing.Point(3, 56);
            this.lblPositionXGreaterZero.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.lblPositionXGreaterZero.Name = "lblPositionXGreaterZero";
            this.lblPositionXGreaterZero.Size = new System.Drawing.Size(166, 16);
            this.lblPositionXGreaterZero.TabIndex = 1;
            this.lblPositionXGreaterZero.Text = "Distance > 0: Move to the right";
            // 
            // lblDefaultValues
            // 
            this.lblDefaultValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblDefaultValues.AutoSize = true;
            // 
            // 
            // 
            this.lblDefaultValues.BackgroundStyle.Class = "";
            this.lblDefaultValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefaultValues.Location = new System.Drawing.Point(3, 85);
            this.lblDefaultValues.Name = "lblDefaultValues";
            this.lblDefaultValues.Size = new System.Drawing.Size(82, 16);
            this.lblDefaultValues.TabIndex = 1;
            this.lblDefaultValues.Text = "Default values:";
            // 
            // lblWell96
            // 
            this.lblWell96.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblWell96.AutoSize = true;
            // 
            // 
            // 
            this.lblWell96.BackgroundStyle.Class = "";
            this.lblWell96.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWell96.Location = new System.Drawing.Point(3, 115);
            this.lblWell96.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblWell96.Name = "lblWell96";
            this.lblWell96.Size = new System.Drawing.Size(73, 16);
            this.lblWell96.TabIndex = 1;
            this.lblWell96.Text = "96 well plate:";
            // 
            // lblWell384
            // 
            this.lblWell384.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblWell384.AutoSize = true;
            // 
            // 
            // 
            this.lblWell384.BackgroundStyle.Class = "";
            this.lblWell384.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWell384.Location = new System.Drawing.Point(3, 130);
            this.lblWell384.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblWell384.Name = "lblWell384";
            this.lblWell384.Size = new System.Drawing.Size(79, 16);
            this.lblWell384.TabIndex = 1;
            this.lblWell384.Text = "384 well plate:";
            // 
            // lblNest
            // 
            this.lblNest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblNest.AutoSize = true;
            // 
            // 
            // 
            this.lblNest.BackgroundStyle.Class = "";
            this.lblNest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNest.Location = new System.Drawing.Point(3, 151);
            this.lblNest.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblNest.Name = "lblNest";
            this.lblNest.Size = new System.Drawing.Size(95, 16);
            this.lblNest.TabIndex = 1;
            this.lblNest.Text = "Nest A to Nest B:";
            // 
            // btnPosNeg
            // 
            this.btnPosNeg.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPosNeg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnPosNeg.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPosNeg.Location = new System.Drawing.Point(94, 5);
            this.btnPosNeg.Name = "btnPosNeg";
            this.btnPosNeg.Size = new System.Drawing.Size(21, 21);
            this.btnPosNeg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPosNeg.TabIndex = 7;
            this.btnPosNeg.Text = "±";
            // 
            // lblWell24
            // 
            this.lblWell24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblWell24.AutoSize = true;
            // 
            // 
            // 
            this.lblWell24.BackgroundStyle.Class = "";
            this.lblWell24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWell24.Location = new System.Drawing.Point(3, 100);
            this.lblWell24.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lblWell24.Name = "lblWell24";
            this.lblWell24.Size = new System.Drawing.Size(73, 16);
            this.lblWell24.TabIndex = 8;
            this.lblWell24.Text = "24 well plate:";
            // 
            // btnWell24
            // 
            this.btnWell24.AutoSize = true;
            this.btnWell24.CommandParameter = "19.5m";
            this.btnWell24.Image = null;
            this.btnWell24.ImageSize = new System.Drawing.Size(0, 0);
            this.btnWell24.Location = new System.Drawing.Point(80, 100);
            this.btnWell24.Name = "btnWell24";
            this.btnWell24.Size = new System.Drawing.Size(53, 14);
            this.btnWell24.TabIndex = 9;
            this.btnWell24.Text = "19.5 mm";
            // 
            // btnNest
            // 
            this.btnNest.AutoSize = true;
            this.btnNest.CommandParameter = "160.0m";
            this.btnNest.Image = null;
            this.btnNest.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNest.Location = new System.Drawing.Point(101, 152);
            this.btnNest.Name = "btnNest";
            this.btnNest.Size = new System.Drawing.Size(59, 14);
            this.btnNest.TabIndex = 6;
            this.btnNest.Text = "160.0 mm";
            // 
            // btnWell384
            // 
            this.btnWell384.AutoSize = true;
            this.btnWell384.CommandParameter = "4.5m";
            this.btnWell384.Image = null;
            this.btnWell384.ImageSize = new System.Drawing.Size(0, 0);
            this.btnWell384.Location = new System.Drawing.Point(87, 130);
            this.btnWell384.Name = "btnWell384";
            this.btnWell384.Size = new System.Drawing.Size(46, 14);
            this.btnWell384.TabIndex = 6;
            this.btnWell384.Text = "4.5 mm";
            // 
            // btnWell96
            // 
            this.btnWell96.AutoSize = true;
            this.btnWell96.CommandParameter = "9.0m";
            this.btnWell96.Image = null;
            this.btnWell96.ImageSize = new System.Drawing.Size(0, 0);
            this.btnWell96.Location = new System.Drawing.Point(87, 115);
            this.btnWell96.Name = "btnWell96";
            this.btnWell96.Size = new System.Drawing.Size(46, 14);
            this.btnWell96.TabIndex = 6;
            this.btnWell96.Text = "9.0 mm";
            // 
            // CustomProgramStepMoveXControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnWell24);
            this.Controls.Add(this.lblWell24);
            this.Controls.Add(this.btnPosNeg);
            this.Controls.Add(this.btnNest);
            this.Controls.Add(this.btnWell384);
            this.Controls.Add(this.btnWell96);
            this.Controls.Add(this.lblPositionXLessZero);
            this.Controls.Add(this.lblXpositionMm);
            this.Controls.Add(this.lblPositionXGreaterZero);
            this.Controls.Add(this.diXPosition);
            this.Controls.Add(this.lblXPosition);
            this.Controls.Add(this.lblWell96);
            this.Controls.Add(this.lblWell384);
            this.Controls.Add(this.lblDefaultValues);
            this.Controls.Add(this.lblNest);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepMoveXControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.diXPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private DevComponents.DotNetBar.LabelX lblXPosition;
        private DevComponents.Editors.DoubleInput diXPosition;
        private DevComponents.DotNetBar.LabelX lblXpositionMm;
        private DevComponents.DotNetBar.LabelX lblPositionXLessZero;
        private DevComponents.DotNetBar.LabelX lblPositionXGreaterZero;
        private DevComponents.DotNetBar.LabelX lblDefaultValues;
        private DevComponents.DotNetBar.LabelX lblWell96;
        private DevComponents.DotNetBar.LabelX lblWell384;
        private DevComponents.DotNetBar.LabelX lblNest;
        private HelperClasses.LinkButton btnWell96;
        private HelperClasses.LinkButton btnWell384;
        private HelperClasses.LinkButton btnNest;
        private DevComponents.DotNetBar.ButtonX btnPosNeg;
        private HelperClasses.LinkButton btnWell24;
        private DevComponents.DotNetBar.LabelX lblWell24;
	}
}
