namespace GARTATEC.View.Navigation.Library
{
    partial class LibraryControlView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pControl = new DevComponents.DotNetBar.PanelEx();
            this.picbIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.pControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pControl
            // 
            this.pControl.CanvasColor = System.Drawing.SystemColors.Control;
            this.pControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pControl.Controls.Add(this.picbIcon);
            this.pControl.Controls.Add(this.lblTitle);
            this.pControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pControl.Location = new System.Drawing.Point(0, 0);
            this.pControl.Name = "pControl";
            this.pControl.Size = new System.Drawing.Size(240, 80);
            this.pControl.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pControl.Style.BackColor1.Color = System.Drawing.Color.FromArgb(255, 214, 157);
            this.pControl.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pControl.Style.BorderColor.Color = System.Drawing.Color.FromArgb(255, 214, 157);
            this.pControl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pControl.Style.GradientAngle = 90;
            this.pControl.TabIndex = 2;
            // 
            // picbIcon
            // 
            this.picbIcon.Image = global::GARTATEC.Images.Resources.Library_32x32;
            this.picbIcon.Location = new System.Drawing.Point(10, 13);
            this.picbIcon.Margin = new System.Windows.Forms.Padding(10, 24, 10, 24);
            this.picbIcon.Name = "picbIcon";
            this.picbIcon.Size = new System.Drawing.Size(48, 48);
            this.picbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbIcon.TabIndex = 1;
            this.picbIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundStyle.Class = "";
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(73, 13);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(164, 48);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Library";
            // 
            // LibraryControlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pControl);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LibraryControlView";
            this.Size = new System.Drawing.Size(240, 80);
            this.pControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pControl;
        private System.Windows.Forms.PictureBox picbIcon;
        private DevComponents.DotNetBar.LabelX lblTitle;
    }
}
