namespace GARTATEC.View.CustomProgramEditorView.CustomProgramSteps.Spacing
{
    partial class CustomProgramStepSpacingControl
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
            this.lblDistance = new DevComponents.DotNetBar.LabelX();
            this.diDistance = new DevComponents.Editors.DoubleInput();
            this.lblMaxText = new DevComponents.DotNetBar.LabelX();
            this.lblMinText = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMinValue = new DevComponents.DotNetBar.LabelX();
            this.lblMaxValue = new DevComponents.DotNetBar.LabelX();
            this.lblDefaultValues = new DevComponents.DotNetBar.LabelX();
            this.btnDefaultFirst = new HelperClasses.LinkButton();
            this.btnDefaultMiddle = new HelperClasses.LinkButton();
            this.btnDefaultLast = new HelperClasses.LinkButton();
            ((System.ComponentModel.ISupportInitialize)(this.diDistance)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDistance
            // 
            this.lblDistance.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblDistance.AutoSize = true;
            // 
            // 
            // 
            this.lblDistance.BackgroundStyle.Class = "";
            this.lblDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDistance.Location = new System.Drawing.Point(77, 12);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(49, 16);
            this.lblDistance.TabIndex = 0;
            this.lblDistance.Text = "Distance";
            // 
            // diDistance
            // 
            this.diDistance.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.diDistance.AutoOverwrite = true;
            // 
            // 
            // 
            this.diDistance.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.diDistance.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diDistance.Increment = 1D;
            this.diDistance.Location = new System.Drawing.Point(73, 38);
            this.diDistance.Name = "diDistance";
            this.diDistance.ShowUpDown = true;
            this.diDistance.Size = new System.Drawing.Size(58, 21);
            this.diDistance.TabIndex = 1;
            // 
            // lblMaxText
            // 
            this.lblMaxText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblMaxText.AutoSize = true;
            // 
            // 
            // 
            this.lblMaxText.BackgroundStyle.Class = "";
            this.lblMaxText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxText.Location = new System.Drawing.Point(176, 12);
            this.lblMaxText.Name = "lblMaxText";
            this.lblMaxText.Size = new System.Drawing.Size(25, 16);
            this.lblMaxText.TabIndex = 2;
            this.lblMaxText.Text = "Max";
            // 
            // lblMinText
            // 
            this.lblMinText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblMinText.AutoSize = true;
            // 
            // 
            // 
            this.lblMinText.BackgroundStyle.Class = "";
            this.lblMinText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinText.Location = new System.Drawing.Point(5, 12);
            this.lblMinText.Name = "lblMinText";
            this.lblMinText.Size = new System.Drawing.Size(22, 16);
            this.lblMinText.TabIndex = 3;
            this.lblMinText.Text = "Min";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblMinValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMinText, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxValue, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxText, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDistance, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.diDistance, 2, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(205, 62);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // lblMinValue
            // 
            this.lblMinValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblMinValue.AutoSize = true;
            // 
            // 
            // 
            this.lblMinValue.BackgroundStyle.Class = "";
            this.lblMinValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMinValue.Location = new System.Drawing.Point(3, 43);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new System.Drawing.Size(26, 16);
            this.lblMinValue.TabIndex = 6;
            this.lblMinValue.Text = "0.00";
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblMaxValue.AutoSize = true;
            // 
            // 
            // 
            this.lblMaxValue.BackgroundStyle.Class = "";
            this.lblMaxValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaxValue.Location = new System.Drawing.Point(175, 43);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new System.Drawing.Size(26, 16);
            this.lblMaxValue.TabIndex = 5;
            this.lblMaxValue.Text = "0.00";
            // 
            // lblDefaultValues
            // 
            this.lblDefaultValues.AutoSize = true;
            // 
            // 
            // 
            this.lblDefaultValues.BackgroundStyle.Class = "";
            this.lblDefaultValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDefaultValues.Location = new System.Drawing.Point(3, 68);
            this.lblDefaultValues.Name = "lblDefaultValues";
            this.lblDefaultValues.Size = new System.Drawing.Size(82, 16);
            this.lblDefaultValues.TabIndex = 5;
            this.lblDefaultValues.Text = "Default values:";
            // 
            // btnDefaultFirst
            // 
            this.btnDefaultFirst.AutoSize = true;
            this.btnDefaultFirst.Image = null;
            this.btnDefaultFirst.Location = new System.Drawing.Point(3, 90);
            this.btnDefaultFirst.Name = "btnDefaultFirst";
            this.btnDefaultFirst.Size = new System.Drawing.Size(46, 14);
            this.btnDefaultFirst.TabIndex = 6;
            this.btnDefaultFirst.Text = "9.0 mm";
            // 
            // btnDefaultMiddle
            // 
            this.btnDefaultMiddle.AutoSize = true;
            this.btnDefaultMiddle.Image = null;
            this.btnDefaultMiddle.Location = new System.Drawing.Point(3, 110);
            this.btnDefaultMiddle.Name = "btnDefaultMiddle";
            this.btnDefaultMiddle.Size = new System.Drawing.Size(53, 14);
            this.btnDefaultMiddle.TabIndex = 7;
            this.btnDefaultMiddle.Text = "10.0 mm";
            // 
            // btnDefaultLast
            // 
            this.btnDefaultLast.AutoSize = true;
            this.btnDefaultLast.Image = null;
            this.btnDefaultLast.Location = new System.Drawing.Point(3, 130);
            this.btnDefaultLast.Name = "btnDefaultLast";
            this.btnDefaultLast.Size = new System.Drawing.Size(53, 14);
            this.btnDefaultLast.TabIndex = 8;
            this.btnDefaultLast.Text = "11.0 mm";
            // 
            // CustomProgramStepSpacingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnDefaultLast);
            this.Controls.Add(this.btnDefaultMiddle);
            this.Controls.Add(this.btnDefaultFirst);
            this.Controls.Add(this.lblDefaultValues);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CustomProgramStepSpacingControl";
            this.Size = new System.Drawing.Size(205, 168);
            ((System.ComponentModel.ISupportInitialize)(this.diDistance)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevComponents.DotNetBar.LabelX lblDistance;
        private DevComponents.Editors.DoubleInput diDistance;
        private DevComponents.DotNetBar.LabelX lblMaxText;
        private DevComponents.DotNetBar.LabelX lblMinText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.LabelX lblMinValue;
        private DevComponents.DotNetBar.LabelX lblMaxValue;
        private DevComponents.DotNetBar.LabelX lblDefaultValues;
        private HelperClasses.LinkButton btnDefaultFirst;
        private HelperClasses.LinkButton btnDefaultMiddle;
        private HelperClasses.LinkButton btnDefaultLast;
    }
}
