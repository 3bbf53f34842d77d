/*
 * User control that shows one pipettor in the navigation list. The model image, owner, volume,
 * description and connection state are bound to the PipetteElement, and three tool tips are
 * refreshed when their texts change. Clicks anywhere except the close button and the connection
 * icon run the select Command. The close button runs CloseCommand; the icon disconnects when the
 * entry is selected and selects it otherwise. The Selected setter swaps the panel's colors and
 * border and raises SelectedChanged.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GARTATEC.Config;
using GARTATEC.View.HelperClasses;
using Binding = System.Windows.Forms.Binding;
using UserControl = System.Windows.Forms.UserControl;

namespace GARTATEC.View.Navigation.Pipettor
{
  /// <summary>
  /// User control for representing a pipettor element in the navigation view
  /// </summary>
  internal class PipetteControlView : UserControl, INavigationControl, ICommandSource
  {
    #region declarations
    /// <summary>
    /// Backing state for Selected. It starts false, matching the grey look set by ApplyStyle.
    /// </summary>
    bool _selected;
    ICommand _command;
    Command _closeCommand;
    Command _disconnectCommand;

    private System.ComponentModel.IContainer components = null;
    private DevComponents.DotNetBar.PanelEx pControl;
    private System.Windows.Forms.Label lblOwner;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.PictureBox picbConnectionState;
    private GARTATEC.View.HelperClasses.PictureBox picbModelImage;
    private DevComponents.DotNetBar.ButtonX btnClose;
    private GARTATEC.View.HelperClasses.VolumeColorControl lblVolume;
    #endregion

    #region properties
    
    /// <summary>
    /// Style for this user control
    /// </summary>
    public IGartatecConfig Style { get; set; }
    #endregion

    public PipetteElement PipettorElement { get; private set; }

    #region construction
    
    /// <summary>
    /// Constructor of the pipettor control 
    /// </summary>
    /// <param name="pipettorElement">The pipettor element to display</param>
    /// <param name="style">Current style setting</param>
    public PipetteControlView(PipetteElement pipettorElement, IGartatecConfig style)
    {
      // Must run first, because every style call and binding below dereferences the
      // designer-created controls.
      InitializeComponent();

      Style = style;
      PipettorElement = pipettorElement;
      // Only the three tool tip texts are handled in this handler; other values reach the controls
      // through the data bindings below.
      PipettorElement.PropertyChanged += OnPipettorElementPropertyChanged;

      // Applies the unselected look before any selection happens.
      ApplyStyle(Style);

      // register to Click event of all child controls to forward the Click event of the panel
      // the panel is currently the only click-able control of this user control
      RegisterClickEventsOfAllChildControls(this);

      // The nested member path is resolved by WinForms binding. DataSourceUpdateMode.Never keeps
      // the image one-way, and the true argument enables formatting.
      picbModelImage.DataBindings.Add(new Binding("Image", PipettorElement, "Pipettor.Type.Image", true, DataSourceUpdateMode.Never));
      picbConnectionState.DataBindings.Add(new Binding("Image", PipettorElement, "ConnectionStateImage"));

      lblOwner.DataBindings.Add(new Binding("Text", PipettorElement, "Pipettor.Owner"));
      lblVolume.DataBindings.Add(new Binding("Text", PipettorElement, "Pipettor.Type.VolumeDescription"));
      lblInfo.DataBindings.Add(new Binding("Text", PipettorElement, nameof(PipettorElement.DeviceDescription)));
      // A second binding on lblVolume, this one for its Colors property rather than its text.
      lblVolume.DataBindings.Add(new Binding("Colors", PipettorElement, "VolumeColors"));

      // Two Binding objects are needed because one Binding can belong to only one control's
      // binding collection.
      Binding disablingBinding = new Binding("Enabled", PipettorElement, nameof(PipettorElement.IsBusy));
      Binding disablingBindingReversed = new Binding("Enabled", PipettorElement, nameof(PipettorElement.IsBusy));
      // The Format handler inverts IsBusy, so the control is disabled while the element is busy;
      // for example, IsBusy true gives Enabled false.
      disablingBinding.Format += (sender, args) => args.Value = !((bool)args.Value);
      btnClose.DataBindings.Add(disablingBinding);

      disablingBindingReversed.Format += (sender, args) => args.Value = !((bool)args.Value);
      // The connection icon gets the same inversion, so it also cannot be clicked while the
      // element is busy.
      picbConnectionState.DataBindings.Add(disablingBindingReversed);

      // Assigning through the properties registers both commands with CommandManager.
      CloseCommand = pipettorElement.RemoveCommand;
      DisconnectCommand = pipettorElement.DisconnectCommand;
      // Tool tips are set once here and set again from OnPipettorElementPropertyChanged when their
      // text changes.
      SetConnectionStatePictureBoxToolTip();
      SetCloseButtonToolTip();
      SetControlToolTip();
    }

    private void OnPipettorElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(PipettorElement.ToolTipTextDisconnect):
          SetConnectionStatePictureBoxToolTip();
          break;
        case nameof(PipettorElement.ToolTipTextRemove):
          SetCloseButtonToolTip();
          break;
        case nameof(PipettorElement.ToolTipTextShowMenu):
          SetControlToolTip();
          break;
      }
    }
    #endregion

    #region click handling
    private void RegisterClickEventsOfAllChildControls(Control control)
    {
      foreach (Control childControl in control.Controls)
      {
        // Recurses first, so descendants at any depth get the handler, and the top call also
        // covers this control itself.
        RegisterClickEventsOfAllChildControls(childControl);
      }

      // register to MouseClick event of all child controls except the close button
      if (control == btnClose) return;

      // The select command shall not be triggered if the user clicks on the connection state picture box.
      if (control == picbConnectionState) return;

      // Because btnClose and picbConnectionState are skipped, their only Click handlers are the
      // ones wired in InitializeComponent.
      control.Click += OnClick;
    }

    /// <summary>
    /// Raises the Command when the user control or one of its child controls is clicked
    /// </summary>
    public void OnClick(object sender, EventArgs e)
    {
      // Passes this control as the parameter; nothing happens while no Command is assigned.
      Command?.Execute(this);
    }
    #endregion

    #region INavigationControl implementation
    /// <summary>
    /// Event is raised when the Selected property changes
    /// </summary>
    public event EventHandler SelectedChanged;

    /// <summary>
    /// Raises the SelectedChanged event
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected void OnSelectedChanged(EventArgs e)
    {
      if (SelectedChanged != null) SelectedChanged(this, e);
    }

    /// <summary>
    /// If true, the navigation element is active, i.e. is displayed in the main area of the application
    /// </summary>
    public bool Selected 
    {
      get { return _selected; }
      set
      {
        // The early return keeps SelectedChanged from firing when the same value is assigned
        // again.
        if (_selected == value) return;

        _selected = value;

        if (_selected)
        {
          // The selected look uses the active border color, a border width of 2 and the pipettor
          // back color.
          pControl.Style.BackColor1.Color = Style.PipettorBackColor1;
          pControl.Style.BorderColor.Color = Style.PipettorBorderColorActiv;
          pControl.Style.BorderWidth = 2;
        }
        else
        {
          // Restores the same grey values that ApplyStyle sets, so deselecting returns to the
          // initial look.
          pControl.Style.BackColor1.Color = Style.GreyBackColor1;
          pControl.Style.BorderColor.Color = Style.GreyBorderColor;
          pControl.Style.BorderWidth = 1;
        }

        // Raised after the colors change, so handlers already see the new state.
        OnSelectedChanged(EventArgs.Empty);
      }
    }
    #endregion

    #region helper methods
    /// <summary>
    /// Applies a style to the user control
    /// </summary>
    /// <param name="style">The style to apply</param>
    private void ApplyStyle(IGartatecConfig style)
    {
      // Three colors are read from the Style property and BackColor2 from the parameter; when
      // called from the constructor, both refer to the same config.
      pControl.Style.BorderColor.Color = Style.GreyBorderColor;
      pControl.Style.BorderWidth = 1;

      pControl.Style.BackColor1.Color = Style.GreyBackColor1;
      // Selected never changes BackColor2, so it keeps the value set here.
      pControl.Style.BackColor2.Color = style.PipettorBackColor2;
    }
    #endregion

    #region event handling
    /// <summary>
    /// Removes the pipettor element from the ui
    /// </summary>
    private void OnCloseClick(object sender, EventArgs e)
    {
      // trigger the remove command
      CloseCommand?.Execute(this);
    }

    /// <summary>
    /// Disconnects / connects from / to the pipettor element
    /// </summary>
    private void OnConnectionStateClick(object sender, EventArgs e)
    {
      // Disconnect if the pipettor element is selected, else connect
      if (Selected)
      {
        // A selected entry is the active one, so clicking the icon disconnects. Otherwise the
        // click selects the entry, just like a click on the panel.
        DisconnectCommand?.Execute(this);
      }
      else
      {
        Command?.Execute(this);
      }
    }
    #endregion

    #region command handling
    public ICommand Command
    {
      get { return _command; }
      set
      {
        // Assigning the same reference is a no-op. Otherwise the old command is unregistered
        // before the new one is registered, so this property keeps at most one registration.
        if (_command == value) return;

        if (_command != null) CommandManager.UnRegisterCommandSource(this, _command);
        _command = value;
        if (_command != null) CommandManager.RegisterCommand(this, value);
      }
    }

    public object CommandParameter { get; set; }

    public Command CloseCommand
    {
      get { return _closeCommand; }
      set
      {
        if (_closeCommand == value) return;

        // This follows the same unregister-then-register order as Command.
        if (_closeCommand != null) CommandManager.UnRegisterCommandSource(this, _closeCommand);
        _closeCommand = value;
        if (_closeCommand != null) CommandManager.RegisterCommand(this, value);
      }
    }

    public object CloseCommandParameter
    {
      // The value is stored on btnClose itself, while OnCloseClick passes the control to
      // CloseCommand.
      get { return btnClose.CommandParameter; }
      set { btnClose.CommandParameter = value; }
    }

    public Command DisconnectCommand
    {
      get { return _disconnectCommand; }
      set
      {
        if (_disconnectCommand == value) return;

        // This follows the same unregister-then-register order as Command.
        if (_disconnectCommand != null) CommandManager.UnRegisterCommandSource(this, _disconnectCommand);
        _disconnectCommand = value;
        if (_disconnectCommand != null) CommandManager.RegisterCommand(this, value);
      }
    }

    public object DisconnectCommandParameter { get; set; }
    #endregion

    #region tool tip
    private void SetConnectionStatePictureBoxToolTip()
    {
      // Returns before a ToolTip is created, so the icon of this pipettor type gets none, even
      // after later text changes.
      if (PipettorElement.Pipettor.IsViaflo96) return; //tool tip is removed for connection picture box

      // A new ToolTip is created on each call and attached with the current text.
      ToolTip toolTip = new ToolTip();
      toolTip.SetToolTip(picbConnectionState, PipettorElement.ToolTipTextDisconnect);
    }

    private void SetCloseButtonToolTip()
    {
      ToolTip toolTip = new ToolTip();
      // The text comes from ToolTipTextRemove and is refreshed when that property changes.
      toolTip.SetToolTip(btnClose, PipettorElement.ToolTipTextRemove);
    }

    private void SetControlToolTip()
    {
      ToolTip toolTip = new ToolTip();
      // Attached to the panel, not to the user control, because the panel covers the whole 240x80
      // area.
      toolTip.SetToolTip(pControl, PipettorElement.ToolTipTextShowMenu);
    }
    #endregion

    #region component designer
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

    /// <summary>
    /// Designer layout: a 240x80 rounded panel holds the 60x60 image at the left and the owner,
    /// description and volume labels beside it. The connection icon sits at the top right and the
    /// close button at the bottom right. Only btnClose and picbConnectionState get Click handlers
    /// here, and the control scales by DPI.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipetteControlView));
      this.pControl = new DevComponents.DotNetBar.PanelEx();
      this.lblVolume = new GARTATEC.View.HelperClasses.VolumeColorControl();
      this.lblInfo = new System.Windows.Forms.Label();
      this.lblOwner = new System.Windows.Forms.Label();
      this.btnClose = new DevComponents.DotNetBar.ButtonX();
      this.picbModelImage = new GARTATEC.View.HelperClasses.PictureBox();
      this.picbConnectionState = new System.Windows.Forms.PictureBox();
      this.pControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picbModelImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picbConnectionState)).BeginInit();
      this.SuspendLayout();
      // 
      // pControl
      // 
      this.pControl.CanvasColor = System.Drawing.SystemColors.Control;
      this.pControl.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pControl.Controls.Add(this.lblVolume);
      this.pControl.Controls.Add(this.btnClose);
      this.pControl.Controls.Add(this.picbModelImage);
      this.pControl.Controls.Add(this.picbConnectionState);
      this.pControl.Controls.Add(this.lblInfo);
      this.pControl.Controls.Add(this.lblOwner);
      this.pControl.Location = new System.Drawing.Point(0, 0);
      this.pControl.Name = "pControl";
      this.pControl.Size = new System.Drawing.Size(240, 80);
      this.pControl.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pControl.Style.BackColor1.Color = System.Drawing.Color.FromArgb(203, 231, 230);
      this.pControl.Style.BackColor2.Color = System.Drawing.Color.White;
      this.pControl.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pControl.Style.BorderColor.Color = System.Drawing.Color.FromArgb(203, 231, 230);
      this.pControl.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.pControl.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pControl.Style.GradientAngle = 90;
      this.pControl.TabIndex = 2;
      // 
      // lblVolume
      // 
      this.lblVolume.BackColor = System.Drawing.Color.Transparent;
      this.lblVolume.Location = new System.Drawing.Point(72, 55);
      this.lblVolume.Name = "lblVolume";
      this.lblVolume.Size = new System.Drawing.Size(60, 15);
      this.lblVolume.TabIndex = 7;
      // 
      // lblInfo
      // 
      this.lblInfo.AutoSize = true;
      this.lblInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblInfo.ForeColor = System.Drawing.Color.Black;
      this.lblInfo.Location = new System.Drawing.Point(72, 27);
      this.lblInfo.Margin = new System.Windows.Forms.Padding(72, 10, 10, 10);
      this.lblInfo.Name = "lblInfo";
      this.lblInfo.Size = new System.Drawing.Size(93, 16);
      this.lblInfo.TabIndex = 2;
      this.lblInfo.Text = "8ch Adjustable";
      // 
      // lblOwner
      // 
      this.lblOwner.AutoEllipsis = true;
      this.lblOwner.BackColor = System.Drawing.Color.Transparent;
      this.lblOwner.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblOwner.ForeColor = System.Drawing.Color.Black;
      this.lblOwner.Location = new System.Drawing.Point(72, 10);
      this.lblOwner.Margin = new System.Windows.Forms.Padding(72, 10, 3, 10);
      this.lblOwner.Name = "lblOwner";
      this.lblOwner.Size = new System.Drawing.Size(128, 17);
      this.lblOwner.TabIndex = 0;
      this.lblOwner.Text = "Owner Name";
      // 
      // btnClose
      // 
      this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
      this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
      this.btnClose.Image = GARTATEC.Images.Resources.CloseButton_16x16;
      this.btnClose.Location = new System.Drawing.Point(205, 50);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(20, 20);
      this.btnClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnClose.TabIndex = 6;
      this.btnClose.Click += new System.EventHandler(this.OnCloseClick);
      // 
      // picbModelImage
      // 
      this.picbModelImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.picbModelImage.Image = null;
      this.picbModelImage.Location = new System.Drawing.Point(10, 10);
      this.picbModelImage.Margin = new System.Windows.Forms.Padding(10);
      this.picbModelImage.Name = "picbModelImage";
      this.picbModelImage.Size = new System.Drawing.Size(60, 60);
      this.picbModelImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.picbModelImage.TabIndex = 5;
      this.picbModelImage.TabStop = false;
      // 
      // picbConnectionState
      // 
      this.picbConnectionState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.picbConnectionState.BackColor = System.Drawing.Color.Transparent;
      this.picbConnectionState.Location = new System.Drawing.Point(200, 10);
      this.picbConnectionState.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
      this.picbConnectionState.Name = "picbConnectionState";
      this.picbConnectionState.Size = new System.Drawing.Size(30, 15);
      this.picbConnectionState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picbConnectionState.TabIndex = 3;
      this.picbConnectionState.TabStop = false;
      this.picbConnectionState.Click += new System.EventHandler(this.OnConnectionStateClick);
      // 
      // PipetteControlView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.pControl);
      this.Cursor = System.Windows.Forms.Cursors.Hand;
      this.Name = "PipetteControlView";
      this.Size = new System.Drawing.Size(240, 80);
      this.pControl.ResumeLayout(false);
      this.pControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picbModelImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picbConnectionState)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
       
  }
}
