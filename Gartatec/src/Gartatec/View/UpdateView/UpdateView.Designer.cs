namespace GARTATEC.View.UpdateView
{
    partial class UpdateView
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
            this.grpAbout = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tlpUpdate = new GARTATEC.View.HelperClasses.DoubleBufferedTableLayoutPanel();
            this.picMini96 = new GARTATEC.View.HelperClasses.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.picGenerationDescription = new GARTATEC.View.HelperClasses.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.picAssistPlus = new GARTATEC.View.HelperClasses.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.picVoyagerII = new GARTATEC.View.HelperClasses.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picGartatec = new GARTATEC.View.HelperClasses.PictureBox();
            this.picUpdateSummary = new GARTATEC.View.HelperClasses.PictureBox();
            this.btnOpenUpdateSummary = new GARTATEC.View.HelperClasses.LinkButton();
            this.picAssist = new GARTATEC.View.HelperClasses.PictureBox();
            this.lblGeneration = new DevComponents.DotNetBar.LabelX();
            this.lblLatestVersion = new DevComponents.DotNetBar.LabelX();
            this.picPipettesII = new GARTATEC.View.HelperClasses.PictureBox();
            this.picViaflo96 = new GARTATEC.View.HelperClasses.PictureBox();
            this.btnOpenGenerationDescription = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.grpAbout.SuspendLayout();
            this.tlpUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMini96)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGenerationDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAssistPlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVoyagerII)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGartatec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAssist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipettesII)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViaflo96)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAbout
            // 
            this.grpAbout.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpAbout.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpAbout.CanvasColor = System.Drawing.Color.Transparent;
            this.grpAbout.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpAbout.Controls.Add(this.tlpUpdate);
            this.grpAbout.Controls.Add(this.lblTitle);
            this.grpAbout.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAbout.Location = new System.Drawing.Point(10, 52);
            this.grpAbout.Margin = new System.Windows.Forms.Padding(10);
            this.grpAbout.Name = "grpAbout";
            this.grpAbout.Size = new System.Drawing.Size(718, 515);
            // 
            // 
            // 
            this.grpAbout.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))));
            this.grpAbout.Style.BackColor2 = System.Drawing.Color.White;
            this.grpAbout.Style.BackColorGradientAngle = 90;
            this.grpAbout.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbout.Style.BorderBottomWidth = 2;
            this.grpAbout.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.grpAbout.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbout.Style.BorderLeftWidth = 2;
            this.grpAbout.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbout.Style.BorderRightWidth = 2;
            this.grpAbout.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpAbout.Style.BorderTopWidth = 2;
            this.grpAbout.Style.Class = "";
            this.grpAbout.Style.CornerDiameter = 4;
            this.grpAbout.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpAbout.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpAbout.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpAbout.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpAbout.StyleMouseDown.Class = "";
            this.grpAbout.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpAbout.StyleMouseOver.Class = "";
            this.grpAbout.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpAbout.TabIndex = 1;
            // 
            // tlpUpdate
            // 
            this.tlpUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tlpUpdate.AutoScroll = true;
            this.tlpUpdate.ColumnCount = 4;
            this.tlpUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.01174F));
            this.tlpUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.95596F));
            this.tlpUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.21316F));
            this.tlpUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.81915F));
            this.tlpUpdate.Controls.Add(this.picMini96, 0, 10);
            this.tlpUpdate.Controls.Add(this.label4, 0, 18);
            this.tlpUpdate.Controls.Add(this.label3, 0, 14);
            this.tlpUpdate.Controls.Add(this.picGenerationDescription, 0, 20);
            this.tlpUpdate.Controls.Add(this.label5, 0, 16);
            this.tlpUpdate.Controls.Add(this.picAssistPlus, 0, 17);
            this.tlpUpdate.Controls.Add(this.label8, 0, 11);
            this.tlpUpdate.Controls.Add(this.picVoyagerII, 0, 7);
            this.tlpUpdate.Controls.Add(this.label7, 0, 9);
            this.tlpUpdate.Controls.Add(this.label6, 0, 1);
            this.tlpUpdate.Controls.Add(this.label1, 0, 3);
            this.tlpUpdate.Controls.Add(this.label2, 0, 6);
            this.tlpUpdate.Controls.Add(this.picGartatec, 0, 2);
            this.tlpUpdate.Controls.Add(this.picUpdateSummary, 0, 19);
            this.tlpUpdate.Controls.Add(this.btnOpenUpdateSummary, 1, 19);
            this.tlpUpdate.Controls.Add(this.picAssist, 0, 15);
            this.tlpUpdate.Controls.Add(this.lblGeneration, 2, 0);
            this.tlpUpdate.Controls.Add(this.lblLatestVersion, 3, 0);
            this.tlpUpdate.Controls.Add(this.picPipettesII, 0, 4);
            this.tlpUpdate.Controls.Add(this.picViaflo96, 0, 12);
            this.tlpUpdate.Controls.Add(this.btnOpenGenerationDescription, 1, 20);
            this.tlpUpdate.Location = new System.Drawing.Point(0, 47);
            this.tlpUpdate.Margin = new System.Windows.Forms.Padding(103, 20, 0, 20);
            this.tlpUpdate.Name = "tlpUpdate";
            this.tlpUpdate.RowCount = 21;
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpUpdate.Size = new System.Drawing.Size(682, 430);
            this.tlpUpdate.TabIndex = 14;
            // 
            // picMini96
            // 
            this.picMini96.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picMini96.Image = null;
            this.picMini96.Location = new System.Drawing.Point(9, 203);
            this.picMini96.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picMini96.Name = "picMini96";
            this.picMini96.Size = new System.Drawing.Size(50, 27);
            this.picMini96.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMini96.TabIndex = 36;
            this.picMini96.TabStop = false;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label4, 4);
            this.label4.Location = new System.Drawing.Point(11, 379);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(659, 2);
            this.label4.TabIndex = 35;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label3, 4);
            this.label3.Location = new System.Drawing.Point(11, 303);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(659, 2);
            this.label3.TabIndex = 34;
            // 
            // picGenerationDescription
            // 
            this.picGenerationDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picGenerationDescription.Image = null;
            this.picGenerationDescription.Location = new System.Drawing.Point(16, 404);
            this.picGenerationDescription.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.picGenerationDescription.Name = "picGenerationDescription";
            this.picGenerationDescription.Size = new System.Drawing.Size(35, 20);
            this.picGenerationDescription.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picGenerationDescription.TabIndex = 33;
            this.picGenerationDescription.TabStop = false;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label5, 4);
            this.label5.Location = new System.Drawing.Point(11, 341);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(659, 2);
            this.label5.TabIndex = 31;
            // 
            // picAssistPlus
            // 
            this.picAssistPlus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picAssistPlus.Image = null;
            this.picAssistPlus.Location = new System.Drawing.Point(9, 347);
            this.picAssistPlus.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picAssistPlus.Name = "picAssistPlus";
            this.picAssistPlus.Size = new System.Drawing.Size(50, 27);
            this.picAssistPlus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAssistPlus.TabIndex = 30;
            this.picAssistPlus.TabStop = false;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label8, 4);
            this.label8.Location = new System.Drawing.Point(11, 235);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(659, 2);
            this.label8.TabIndex = 28;
            // 
            // picVoyagerII
            // 
            this.picVoyagerII.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picVoyagerII.Image = null;
            this.picVoyagerII.Location = new System.Drawing.Point(9, 135);
            this.picVoyagerII.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picVoyagerII.Name = "picVoyagerII";
            this.picVoyagerII.Size = new System.Drawing.Size(50, 27);
            this.picVoyagerII.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picVoyagerII.TabIndex = 25;
            this.picVoyagerII.TabStop = false;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label7, 4);
            this.label7.Location = new System.Drawing.Point(11, 197);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(659, 2);
            this.label7.TabIndex = 24;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label6, 4);
            this.label6.Location = new System.Drawing.Point(11, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(659, 2);
            this.label6.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label1, 4);
            this.label1.Location = new System.Drawing.Point(11, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(659, 2);
            this.label1.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpUpdate.SetColumnSpan(this.label2, 4);
            this.label2.Location = new System.Drawing.Point(11, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(659, 2);
            this.label2.TabIndex = 19;
            // 
            // picGartatec
            // 
            this.picGartatec.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picGartatec.Image = null;
            this.picGartatec.Location = new System.Drawing.Point(9, 29);
            this.picGartatec.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picGartatec.Name = "picGartatec";
            this.picGartatec.Size = new System.Drawing.Size(50, 27);
            this.picGartatec.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picGartatec.TabIndex = 14;
            this.picGartatec.TabStop = false;
            // 
            // picUpdateSummary
            // 
            this.picUpdateSummary.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picUpdateSummary.Image = null;
            this.picUpdateSummary.Location = new System.Drawing.Point(16, 384);
            this.picUpdateSummary.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.picUpdateSummary.Name = "picUpdateSummary";
            this.picUpdateSummary.Size = new System.Drawing.Size(35, 20);
            this.picUpdateSummary.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUpdateSummary.TabIndex = 8;
            this.picUpdateSummary.TabStop = false;
            // 
            // btnOpenUpdateSummary
            // 
            this.btnOpenUpdateSummary.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnOpenUpdateSummary.AutoSize = true;
            this.tlpUpdate.SetColumnSpan(this.btnOpenUpdateSummary, 3);
            this.btnOpenUpdateSummary.Font = new System.Drawing.Font("Arial", 9F);
            this.btnOpenUpdateSummary.Image = null;
            this.btnOpenUpdateSummary.ImageSize = new System.Drawing.Size(0, 0);
            this.btnOpenUpdateSummary.Location = new System.Drawing.Point(68, 387);
            this.btnOpenUpdateSummary.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenUpdateSummary.Name = "btnOpenUpdateSummary";
            this.btnOpenUpdateSummary.Size = new System.Drawing.Size(135, 14);
            this.btnOpenUpdateSummary.TabIndex = 8;
            this.btnOpenUpdateSummary.Text = "Update summary (PDF)";
            // 
            // picAssist
            // 
            this.picAssist.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picAssist.Image = null;
            this.picAssist.Location = new System.Drawing.Point(9, 309);
            this.picAssist.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picAssist.Name = "picAssist";
            this.picAssist.Size = new System.Drawing.Size(50, 27);
            this.picAssist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAssist.TabIndex = 12;
            this.picAssist.TabStop = false;
            // 
            // lblGeneration
            // 
            // 
            // 
            // 
            this.lblGeneration.BackgroundStyle.Class = "";
            this.lblGeneration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGeneration.Location = new System.Drawing.Point(241, 3);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(75, 14);
            this.lblGeneration.TabIndex = 15;
            this.lblGeneration.Text = "Generation";
            // 
            // lblLatestVersion
            // 
            // 
            // 
            // 
            this.lblLatestVersion.BackgroundStyle.Class = "";
            this.lblLatestVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLatestVersion.Location = new System.Drawing.Point(440, 3);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(117, 14);
            this.lblLatestVersion.TabIndex = 16;
            this.lblLatestVersion.Text = "latest Version";
            // 
            // picPipettesII
            // 
            this.picPipettesII.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPipettesII.Image = null;
            this.picPipettesII.Location = new System.Drawing.Point(9, 67);
            this.picPipettesII.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picPipettesII.Name = "picPipettesII";
            this.picPipettesII.Size = new System.Drawing.Size(50, 27);
            this.picPipettesII.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picPipettesII.TabIndex = 17;
            this.picPipettesII.TabStop = false;
            // 
            // picViaflo96
            // 
            this.picViaflo96.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picViaflo96.Image = null;
            this.picViaflo96.Location = new System.Drawing.Point(9, 241);
            this.picViaflo96.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.picViaflo96.Name = "picViaflo96";
            this.picViaflo96.Size = new System.Drawing.Size(50, 27);
            this.picViaflo96.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picViaflo96.TabIndex = 12;
            this.picViaflo96.TabStop = false;
            // 
            // btnOpenGenerationDescription
            // 
            this.btnOpenGenerationDescription.AutoSize = true;
            this.tlpUpdate.SetColumnSpan(this.btnOpenGenerationDescription, 3);
            this.btnOpenGenerationDescription.Font = new System.Drawing.Font("Arial", 9F);
            this.btnOpenGenerationDescription.Image = null;
            this.btnOpenGenerationDescription.ImageSize = new System.Drawing.Size(0, 0);
            this.btnOpenGenerationDescription.Location = new System.Drawing.Point(68, 404);
            this.btnOpenGenerationDescription.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenGenerationDescription.Name = "btnOpenGenerationDescription";
            this.btnOpenGenerationDescription.Size = new System.Drawing.Size(167, 14);
            this.btnOpenGenerationDescription.TabIndex = 32;
            this.btnOpenGenerationDescription.Text = "Generation Description (PDF)";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.Class = "";
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(74, 19);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(186, 16);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Update check software versions";
            // 
            // UpdateView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpAbout);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UpdateView";
            this.Size = new System.Drawing.Size(738, 583);
            this.grpAbout.ResumeLayout(false);
            this.grpAbout.PerformLayout();
            this.tlpUpdate.ResumeLayout(false);
            this.tlpUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMini96)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGenerationDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAssistPlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVoyagerII)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGartatec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAssist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPipettesII)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViaflo96)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel grpAbout;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private HelperClasses.DoubleBufferedTableLayoutPanel tlpUpdate;
        private HelperClasses.LinkButton btnOpenUpdateSummary;
        private HelperClasses.PictureBox picUpdateSummary;
        private DevComponents.DotNetBar.LabelX lblGeneration;
        private DevComponents.DotNetBar.LabelX lblLatestVersion;
        private HelperClasses.PictureBox picGartatec;
        private HelperClasses.PictureBox picViaflo96;
        private HelperClasses.PictureBox picAssist;
        private HelperClasses.PictureBox picPipettesII;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private HelperClasses.PictureBox picVoyagerII;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private HelperClasses.PictureBox picAssistPlus;
        private System.Windows.Forms.Label label5;
        private HelperClasses.LinkButton btnOpenGenerationDescription;
        private HelperClasses.PictureBox picGenerationDescription;
        private System.Windows.Forms.Label label3;
        private HelperClasses.PictureBox picMini96;
        private System.Windows.Forms.Label label4;
    }
}
