namespace GARTATEC.View.LibraryStartupPicturesView
{
    partial class LibraryStartupPicturesView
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
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable libraryPanelColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable libraryPanelItemColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable libraryPanelBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable tabItemColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates tabColorStates = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable mouseOverStateColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable mouseOverBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable normalStateColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable normalBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable selectedStateColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable selectedBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable selectedMouseOverStateColorTable = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable selectedMouseOverBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable pipettorPanelColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable pipettorPanelItemColorTable = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable pipettorPanelBackground = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            this.tabcLibrary = new DevComponents.DotNetBar.SuperTabControl();
            this.tabcNavigationPanelLibrary = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabLibrary = new DevComponents.DotNetBar.SuperTabItem();
            this.tabcNavigationPanelPipettor = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.flpPipettor = new System.Windows.Forms.FlowLayoutPanel();
            this.pEditLibrary = new GARTATEC.View.HelperClasses.ContentPanel();
            this.grpStartupDisplay = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnStartupDisplayRemove = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnStartupDisplayAdd = new GARTATEC.View.HelperClasses.LinkButton();
            this.grpStartupPictures = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pcStartupDisplayContainer = new GARTATEC.View.HelperClasses.PictureControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tabcLibrary)).BeginInit();
            this.tabcLibrary.SuspendLayout();
            this.tabcNavigationPanelLibrary.SuspendLayout();
            this.tabcNavigationPanelPipettor.SuspendLayout();
            this.pEditLibrary.SuspendLayout();
            this.grpStartupDisplay.SuspendLayout();
            this.grpStartupPictures.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabcLibrary
            // 
            this.tabcLibrary.ControlBox.CloseBox.Name = "";
            this.tabcLibrary.ControlBox.MenuBox.Name = "";
            this.tabcLibrary.ControlBox.Name = "";
            this.tabcLibrary.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabcLibrary.ControlBox.MenuBox,
            this.tabcLibrary.ControlBox.CloseBox});
            this.tabcLibrary.ControlBox.Visible = false;
            this.tabcLibrary.Controls.Add(this.tabcNavigationPanelLibrary);
            this.tabcLibrary.Controls.Add(this.tabcNavigationPanelPipettor);
            this.tabcLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcLibrary.FixedTabSize = new System.Drawing.Size(200, 40);
            this.tabcLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcLibrary.Location = new System.Drawing.Point(0, 0);
            this.tabcLibrary.Name = "tabcLibrary";
            this.tabcLibrary.ReorderTabsEnabled = false;
            this.tabcLibrary.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcLibrary.SelectedTabIndex = 0;
            this.tabcLibrary.Size = new System.Drawing.Size(738, 583);
            this.tabcLibrary.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcLibrary.TabIndex = 7;
            this.tabcLibrary.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabLibrary});
            this.tabcLibrary.Text = "superTabControl1";
            this.tabcLibrary.TextAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            // 
            // tabcNavigationPanelLibrary
            // 
            this.tabcNavigationPanelLibrary.Controls.Add(this.pEditLibrary);
            this.tabcNavigationPanelLibrary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcNavigationPanelLibrary.Location = new System.Drawing.Point(0, 42);
            this.tabcNavigationPanelLibrary.Name = "tabcNavigationPanelLibrary";
            libraryPanelBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            libraryPanelItemColorTable.Background = libraryPanelBackground;
            libraryPanelColorTable.Default = libraryPanelItemColorTable;
            this.tabcNavigationPanelLibrary.PanelColor = libraryPanelColorTable;
            this.tabcNavigationPanelLibrary.Size = new System.Drawing.Size(738, 541);
            this.tabcNavigationPanelLibrary.TabIndex = 0;
            this.tabcNavigationPanelLibrary.TabItem = this.tabLibrary;
            // 
            // tabLibrary
            // 
            this.tabLibrary.AttachedControl = this.tabcNavigationPanelLibrary;
            this.tabLibrary.GlobalItem = false;
            this.tabLibrary.Name = "tabLibrary";
            this.tabLibrary.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mouseOverBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))))};
            mouseOverStateColorTable.Background = mouseOverBackground;
            tabColorStates.MouseOver = mouseOverStateColorTable;
            normalBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))))};
            normalStateColorTable.Background = normalBackground;
            tabColorStates.Normal = normalStateColorTable;
            selectedBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236))))),
            System.Drawing.Color.White};
            selectedStateColorTable.Background = selectedBackground;
            selectedStateColorTable.Text = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            tabColorStates.Selected = selectedStateColorTable;
            selectedMouseOverBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236))))),
            System.Drawing.Color.White};
            selectedMouseOverStateColorTable.Background = selectedMouseOverBackground;
            selectedMouseOverStateColorTable.Text = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            tabColorStates.SelectedMouseOver = selectedMouseOverStateColorTable;
            tabItemColorTable.Default = tabColorStates;
            this.tabLibrary.TabColor = tabItemColorTable;
            this.tabLibrary.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLibrary.Text = "Edit Startup Pictures";
            // 
            // tabcNavigationPanelPipettor
            // 
            this.tabcNavigationPanelPipettor.Controls.Add(this.flpPipettor);
            this.tabcNavigationPanelPipettor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcNavigationPanelPipettor.Location = new System.Drawing.Point(0, 0);
            this.tabcNavigationPanelPipettor.Name = "tabcNavigationPanelPipettor";
            pipettorPanelBackground.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            pipettorPanelItemColorTable.Background = pipettorPanelBackground;
            pipettorPanelColorTable.Default = pipettorPanelItemColorTable;
            this.tabcNavigationPanelPipettor.PanelColor = pipettorPanelColorTable;
            this.tabcNavigationPanelPipettor.Size = new System.Drawing.Size(738, 583);
            this.tabcNavigationPanelPipettor.TabIndex = 1;
            // 
            // flpPipettor
            // 
            this.flpPipettor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpPipettor.BackColor = System.Drawing.Color.White;
            this.flpPipettor.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpPipettor.Location = new System.Drawing.Point(3, 3);
            this.flpPipettor.Name = "flpPipettor";
            this.flpPipettor.Size = new System.Drawing.Size(731, 577);
            this.flpPipettor.TabIndex = 0;
            // 
            // pEditLibrary
            // 
            this.pEditLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pEditLibrary.Content = null;
            this.pEditLibrary.ContentDock = System.Windows.Forms.DockStyle.Fill;
            this.pEditLibrary.Controls.Add(this.grpStartupDisplay);
            this.pEditLibrary.Location = new System.Drawing.Point(1, 0);
            this.pEditLibrary.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pEditLibrary.Name = "pEditLibrary";
            this.pEditLibrary.Size = new System.Drawing.Size(736, 541);
            this.pEditLibrary.TabIndex = 0;
            // 
            // grpStartupDisplay
            // 
            this.grpStartupDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStartupDisplay.BackColor = System.Drawing.Color.Transparent;
            this.grpStartupDisplay.CanvasColor = System.Drawing.Color.Transparent;
            this.grpStartupDisplay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpStartupDisplay.Controls.Add(this.btnStartupDisplayRemove);
            this.grpStartupDisplay.Controls.Add(this.btnStartupDisplayAdd);
            this.grpStartupDisplay.Controls.Add(this.grpStartupPictures);
            this.grpStartupDisplay.Location = new System.Drawing.Point(9, 10);
            this.grpStartupDisplay.Margin = new System.Windows.Forms.Padding(10);
            this.grpStartupDisplay.MinimumSize = new System.Drawing.Size(718, 515);
            this.grpStartupDisplay.Name = "grpStartupDisplay";
            this.grpStartupDisplay.Size = new System.Drawing.Size(718, 515);
            this.grpStartupDisplay.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpStartupDisplay.Style.BackColor2 = System.Drawing.Color.White;
            this.grpStartupDisplay.Style.BackColorGradientAngle = 90;
            this.grpStartupDisplay.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupDisplay.Style.BorderBottomWidth = 2;
            this.grpStartupDisplay.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            this.grpStartupDisplay.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupDisplay.Style.BorderLeftWidth = 2;
            this.grpStartupDisplay.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupDisplay.Style.BorderRightWidth = 2;
            this.grpStartupDisplay.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupDisplay.Style.BorderTopWidth = 2;
            this.grpStartupDisplay.Style.Class = "";
            this.grpStartupDisplay.Style.CornerDiameter = 4;
            this.grpStartupDisplay.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpStartupDisplay.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpStartupDisplay.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpStartupDisplay.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpStartupDisplay.StyleMouseDown.Class = "";
            this.grpStartupDisplay.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupDisplay.StyleMouseOver.Class = "";
            this.grpStartupDisplay.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupDisplay.TabIndex = 4;
            // 
            // btnStartupDisplayRemove
            // 
            this.btnStartupDisplayRemove.AutoSize = true;
            this.btnStartupDisplayRemove.Image = GARTATEC.Images.Resources.Remove_16x16;
            this.btnStartupDisplayRemove.ImageSize = new System.Drawing.Size(16, 16);
            this.btnStartupDisplayRemove.Location = new System.Drawing.Point(17, 108);
            this.btnStartupDisplayRemove.Margin = new System.Windows.Forms.Padding(20, 20, 3, 3);
            this.btnStartupDisplayRemove.Name = "btnStartupDisplayRemove";
            this.btnStartupDisplayRemove.Size = new System.Drawing.Size(64, 16);
            this.btnStartupDisplayRemove.TabIndex = 36;
            this.btnStartupDisplayRemove.Text = "Remove";
            // 
            // btnStartupDisplayAdd
            // 
            this.btnStartupDisplayAdd.AutoSize = true;
            this.btnStartupDisplayAdd.Image = GARTATEC.Images.Resources.Add_16x16;
            this.btnStartupDisplayAdd.ImageSize = new System.Drawing.Size(16, 16);
            this.btnStartupDisplayAdd.Location = new System.Drawing.Point(17, 86);
            this.btnStartupDisplayAdd.Margin = new System.Windows.Forms.Padding(20, 20, 3, 3);
            this.btnStartupDisplayAdd.Name = "btnStartupDisplayAdd";
            this.btnStartupDisplayAdd.Size = new System.Drawing.Size(42, 16);
            this.btnStartupDisplayAdd.TabIndex = 10;
            this.btnStartupDisplayAdd.Text = "Add";
            // 
            // grpStartupPictures
            // 
            this.grpStartupPictures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStartupPictures.BackColor = System.Drawing.Color.White;
            this.grpStartupPictures.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpStartupPictures.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpStartupPictures.Controls.Add(this.pcStartupDisplayContainer);
            this.grpStartupPictures.Location = new System.Drawing.Point(124, 60);
            this.grpStartupPictures.Margin = new System.Windows.Forms.Padding(143, 60, 143, 20);
            this.grpStartupPictures.Name = "grpStartupPictures";
            this.grpStartupPictures.Size = new System.Drawing.Size(424, 423);
            this.grpStartupPictures.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpStartupPictures.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpStartupPictures.Style.BackColorGradientAngle = 90;
            this.grpStartupPictures.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictures.Style.BorderBottomWidth = 1;
            this.grpStartupPictures.Style.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpStartupPictures.Style.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(157)))));
            this.grpStartupPictures.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictures.Style.BorderLeftWidth = 1;
            this.grpStartupPictures.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictures.Style.BorderRightWidth = 1;
            this.grpStartupPictures.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictures.Style.BorderTopWidth = 1;
            this.grpStartupPictures.Style.Class = "";
            this.grpStartupPictures.Style.CornerDiameter = 1;
            this.grpStartupPictures.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpStartupPictures.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpStartupPictures.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpStartupPictures.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpStartupPictures.StyleMouseDown.Class = "";
            this.grpStartupPictures.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupPictures.StyleMouseOver.Class = "";
            this.grpStartupPictures.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupPictures.TabIndex = 9;
            // 
            // pcStartupDisplayContainer
            // 
            this.pcStartupDisplayContainer.AutoScroll = true;
            this.pcStartupDisplayContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcStartupDisplayContainer.Location = new System.Drawing.Point(0, 0);
            this.pcStartupDisplayContainer.Name = "pcStartupDisplayContainer";
            this.pcStartupDisplayContainer.Padding = new System.Windows.Forms.Padding(1);
            this.pcStartupDisplayContainer.SelectedImage = null;
            this.pcStartupDisplayContainer.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.pcStartupDisplayContainer.Size = new System.Drawing.Size(422, 421);
            this.pcStartupDisplayContainer.TabIndex = 0;
            // 
            // LibraryStartupPicturesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabcLibrary);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LibraryStartupPicturesView";
            this.Size = new System.Drawing.Size(738, 583);
            ((System.ComponentModel.ISupportInitialize)(this.tabcLibrary)).EndInit();
            this.tabcLibrary.ResumeLayout(false);
            this.tabcNavigationPanelLibrary.ResumeLayout(false);
            this.tabcNavigationPanelPipettor.ResumeLayout(false);
            this.pEditLibrary.ResumeLayout(false);
            this.grpStartupDisplay.ResumeLayout(false);
            this.grpStartupDisplay.PerformLayout();
            this.grpStartupPictures.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.SuperTabControl tabcLibrary;
        private DevComponents.DotNetBar.SuperTabControlPanel tabcNavigationPanelLibrary;
        private DevComponents.DotNetBar.SuperTabItem tabLibrary;
        private DevComponents.DotNetBar.SuperTabControlPanel tabcNavigationPanelPipettor;
        private System.Windows.Forms.FlowLayoutPanel flpPipettor;
        private GARTATEC.View.HelperClasses.ContentPanel pEditLibrary;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStartupDisplay;
        private GARTATEC.View.HelperClasses.LinkButton btnStartupDisplayRemove;
        private GARTATEC.View.HelperClasses.LinkButton btnStartupDisplayAdd;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStartupPictures;
        private GARTATEC.View.HelperClasses.PictureControlContainer pcStartupDisplayContainer;
    }
}
