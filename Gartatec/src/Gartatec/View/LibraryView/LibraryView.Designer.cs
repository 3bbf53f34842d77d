using GARTATEC.Config;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.LibraryView
{
    partial class LibraryView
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
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable17 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates2 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable18 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable19 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable7 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable20 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable8 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable21 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable22 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            this.tabcLibrary = new DevComponents.DotNetBar.SuperTabControl();
            this.tabcNavigationPanelLibrary = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pEditLibrary = new GARTATEC.View.HelperClasses.ContentPanel();
            this.tabLibrary = new DevComponents.DotNetBar.SuperTabItem();
            this.tabcNavigationPanelPipettor = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.flpPipettor = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabcLibrary)).BeginInit();
            this.tabcLibrary.SuspendLayout();
            this.tabcNavigationPanelLibrary.SuspendLayout();
            this.tabcNavigationPanelPipettor.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabcLibrary
            // 
            // 
            // 
            // 
            // 
            this.tabcLibrary.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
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
            this.tabcLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabcLibrary.Location = new System.Drawing.Point(0, 0);
            this.tabcLibrary.Name = "tabcLibrary";
            this.tabcLibrary.ReorderTabsEnabled = false;
            this.tabcLibrary.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.tabcLibrary.SelectedTabIndex = 0;
            this.tabcLibrary.Size = new System.Drawing.Size(738, 583);
            this.tabcLibrary.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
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
            superTabLinearGradientColorTable17.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            superTabPanelItemColorTable3.Background = superTabLinearGradientColorTable17;
            superTabPanelColorTable3.Default = superTabPanelItemColorTable3;
            this.tabcNavigationPanelLibrary.PanelColor = superTabPanelColorTable3;
            this.tabcNavigationPanelLibrary.Size = new System.Drawing.Size(738, 541);
            this.tabcNavigationPanelLibrary.TabIndex = 0;
            this.tabcNavigationPanelLibrary.TabItem = this.tabLibrary;
            // 
            // pEditLibrary
            // 
            this.pEditLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pEditLibrary.Content = null;
            this.pEditLibrary.ContentDock = System.Windows.Forms.DockStyle.Fill;
            this.pEditLibrary.Location = new System.Drawing.Point(1, 0);
            this.pEditLibrary.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pEditLibrary.Name = "pEditLibrary";
            this.pEditLibrary.Size = new System.Drawing.Size(736, 541);
            this.pEditLibrary.TabIndex = 0;
            // 
            // tabLibrary
            // 
            this.tabLibrary.AttachedControl = this.tabcNavigationPanelLibrary;
            this.tabLibrary.GlobalItem = false;
            this.tabLibrary.Name = "tabLibrary";
            this.tabLibrary.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F);
            superTabLinearGradientColorTable18.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.White,
        System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))))};
            superTabItemStateColorTable5.Background = superTabLinearGradientColorTable18;
            superTabColorStates2.MouseOver = superTabItemStateColorTable5;
            superTabLinearGradientColorTable19.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.White,
        System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236)))))};
            superTabItemStateColorTable6.Background = superTabLinearGradientColorTable19;
            superTabColorStates2.Normal = superTabItemStateColorTable6;
            superTabLinearGradientColorTable20.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236))))),
        System.Drawing.Color.White};
            superTabItemStateColorTable7.Background = superTabLinearGradientColorTable20;
            superTabItemStateColorTable7.Text = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            superTabColorStates2.Selected = superTabItemStateColorTable7;
            superTabLinearGradientColorTable21.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(236))))),
        System.Drawing.Color.White};
            superTabItemStateColorTable8.Background = superTabLinearGradientColorTable21;
            superTabItemStateColorTable8.Text = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(174)))), ((int)(((byte)(0)))));
            superTabColorStates2.SelectedMouseOver = superTabItemStateColorTable8;
            superTabItemColorTable2.Default = superTabColorStates2;
            this.tabLibrary.TabColor = superTabItemColorTable2;
            this.tabLibrary.TabFont = new System.Drawing.Font("Arial", 9.75F);
            this.tabLibrary.Text = "Edit library";
            // 
            // tabcNavigationPanelPipettor
            // 
            this.tabcNavigationPanelPipettor.Controls.Add(this.flpPipettor);
            this.tabcNavigationPanelPipettor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcNavigationPanelPipettor.Location = new System.Drawing.Point(0, 0);
            this.tabcNavigationPanelPipettor.Name = "tabcNavigationPanelPipettor";
            superTabLinearGradientColorTable22.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            superTabPanelItemColorTable4.Background = superTabLinearGradientColorTable22;
            superTabPanelColorTable4.Default = superTabPanelItemColorTable4;
            this.tabcNavigationPanelPipettor.PanelColor = superTabPanelColorTable4;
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
            // LibraryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabcLibrary);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LibraryView";
            this.Size = new System.Drawing.Size(738, 583);
            ((System.ComponentModel.ISupportInitialize)(this.tabcLibrary)).EndInit();
            this.tabcLibrary.ResumeLayout(false);
            this.tabcNavigationPanelLibrary.ResumeLayout(false);
            this.tabcNavigationPanelPipettor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperTabControl tabcLibrary;
        private DevComponents.DotNetBar.SuperTabControlPanel tabcNavigationPanelLibrary;
        private DevComponents.DotNetBar.SuperTabItem tabLibrary;
        private ContentPanel pEditLibrary;
        private DevComponents.DotNetBar.SuperTabControlPanel tabcNavigationPanelPipettor;
        private System.Windows.Forms.FlowLayoutPanel flpPipettor;
    }
}
