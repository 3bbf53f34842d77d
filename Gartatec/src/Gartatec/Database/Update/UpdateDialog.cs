/*
 * Displays a fixed tool window that tells the user a database update is running. A message label
 * and a marquee bar sit in the first two rows of a table layout, and a Close button in the third
 * row stays collapsed until ShowButton is set to true. Callers change the text through Message and
 * start or stop the marquee through RunProgress. When the form is shown modally, closing it with
 * the button leaves DialogResult set to OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using UTILS.Logging;

namespace GARTATEC.Database.Update
{
  /// <summary>
  /// Small progress window for database updates: a message, a marquee bar, and a close button that
  /// is hidden until ShowButton is set.
  /// </summary>
  public class UpdateDialog : Office2007Form
	{
    private System.ComponentModel.IContainer components;
    private ProgressBarX pbDatabaseUpdate;
    private LabelX lblMessage;
    private TableLayoutPanel tlpUpdateDialog;
    private ButtonX btnClose;
    private StyleManager styleManager;

    public UpdateDialog()
    {
      InitializeComponent();      
      // The handler is attached here, after InitializeComponent has created btnClose.
      btnClose.Click += OnCloseButtonClick;
    }

    /// <summary>
    /// Sets OK so a caller using ShowDialog can tell the user closed it via the button.
    /// </summary>
    private void OnCloseButtonClick(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      this.Close();
    }

    protected override void OnLoad(EventArgs e)
    {
      // The caption comes from ApplicationController when the form loads, because the designer
      // code sets no Text for the form.
      this.Text = ApplicationController.ApplicationName;
      base.OnLoad(e);
    }

    public string Message
    {
      get { return lblMessage.Text; }
      set { lblMessage.Text = value; }
    }

    /// <summary>
    /// True shows a running marquee; false switches to a standard bar.
    /// </summary>
    public bool RunProgress
    {
      get { return pbDatabaseUpdate.ProgressType == eProgressItemType.Marquee; }
      // Reading the property back returns true only while the type is Marquee, and Standard is the
      // only other type this setter writes.
      set { pbDatabaseUpdate.ProgressType = value ? eProgressItemType.Marquee : eProgressItemType.Standard; }
    }

    public bool ShowButton
    {
      get { return btnClose.Visible; }
      set
      {
        // nothing to do if  the current value is equal to the 
        // value we want
        if (btnClose.Visible == value)
          return;
        btnClose.Visible = value;
        if (btnClose.Visible == true)
        {
          // Row 2 starts absolute with height 0, which hides the button row; auto-size lets it
          // grow, and the height is reset because the designer gives the button a height of 1.
          tlpUpdateDialog.RowStyles[2].SizeType = SizeType.AutoSize;
          btnClose.Height = 23;
        }
        else
          tlpUpdateDialog.RowStyles[2].SizeType = SizeType.Absolute;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          // Disposing the container also disposes the styleManager, because the styleManager was
          // created with that container.
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pbDatabaseUpdate = new DevComponents.DotNetBar.Controls.ProgressBarX();
      this.lblMessage = new DevComponents.DotNetBar.LabelX();
      this.tlpUpdateDialog = new System.Windows.Forms.TableLayoutPanel();
      this.btnClose = new DevComponents.DotNetBar.ButtonX();
      this.styleManager = new DevComponents.DotNetBar.StyleManager(this.components);
      this.tlpUpdateDialog.SuspendLayout();
      this.SuspendLayout();
      // pbDatabaseUpdate
      this.pbDatabaseUpdate.BackgroundStyle.Class = "";
      this.pbDatabaseUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pbDatabaseUpdate.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(142)))));
      this.pbDatabaseUpdate.ChunkColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(142)))));
      this.tlpUpdateDialog.SetColumnSpan(this.pbDatabaseUpdate, 2);
      this.pbDatabaseUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pbDatabaseUpdate.FocusCuesEnabled = false;
      this.pbDatabaseUpdate.Location = new System.Drawing.Point(10, 32);
      this.pbDatabaseUpdate.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
      this.pbDatabaseUpdate.Name = "pbDatabaseUpdate";
      this.pbDatabaseUpdate.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
      this.pbDatabaseUpdate.Size = new System.Drawing.Size(474, 22);
      this.pbDatabaseUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pbDatabaseUpdate.TabIndex = 0;
      // lblMessage
      this.lblMessage.BackgroundStyle.Class = "";
      this.lblMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tlpUpdateDialog.SetColumnSpan(this.lblMessage, 2);
      this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblMessage.Location = new System.Drawing.Point(10, 3);
      this.lblMessage.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(474, 23);
      this.lblMessage.TabIndex = 1;
      this.lblMessage.Text = "Database update in progress... (This may take several minutes)";
      // tlpUpdateDialog
      this.tlpUpdateDialog.AutoSize = true;
      this.tlpUpdateDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlpUpdateDialog.ColumnCount = 2;
      this.tlpUpdateDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpUpdateDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpUpdateDialog.Controls.Add(this.lblMessage, 0, 0);
      this.tlpUpdateDialog.Controls.Add(this.pbDatabaseUpdate, 0, 1);
      this.tlpUpdateDialog.Controls.Add(this.btnClose, 1, 2);
      this.tlpUpdateDialog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpUpdateDialog.Location = new System.Drawing.Point(0, 0);
      this.tlpUpdateDialog.Margin = new System.Windows.Forms.Padding(5);
      this.tlpUpdateDialog.Name = "tlpUpdateDialog";
      this.tlpUpdateDialog.RowCount = 3;
      this.tlpUpdateDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpUpdateDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpUpdateDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
      this.tlpUpdateDialog.Size = new System.Drawing.Size(494, 58);
      this.tlpUpdateDialog.TabIndex = 2;
      // btnClose
      this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.btnClose.Location = new System.Drawing.Point(409, 60);
      this.btnClose.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 1);
      this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "Close";
      this.btnClose.Visible = false;
      // styleManager
      this.styleManager.ManagerColorTint = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(240)))), ((int)(((byte)(246)))));
      this.styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Blue;
      // UpdateDialog
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(494, 58);
      this.Controls.Add(this.tlpUpdateDialog);
      this.DoubleBuffered = true;
      this.EnableGlass = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UpdateDialog";
      this.ShowIcon = false;
      this.tlpUpdateDialog.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
