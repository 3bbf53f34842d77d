/*
 * Shows one pipette as a tabbed WinForms control and ties each remaining tab to a PipetteViewModel
 * through data bindings and commands. The constructor builds the designer controls and recolors
 * them from the configured style. It then subscribes to the view model's PropertyChanged and sets
 * up the Information, Custom Program, Startup display, Service History and Firmware tabs in that
 * order. Some tabs, with their TabList entries, are removed by pipette type or when WPF cannot be
 * loaded. The selected tab is synced both ways: OnSelectedTabChanged writes the control's index to
 * SelectedTabIndex, and a SelectedTabIndex change notice writes it back to the control.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GARTATEC.Config;

namespace GARTATEC.View.PipetteView
{
    /// <summary>
    /// One pipette's screen. Tabs are removed per pipette type in the constructor, so the tab set
    /// differs between pipettes.
    /// </summary>
    public class PipetteView : UserControl
    {
        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel grpIdentity;
        private GARTATEC.View.HelperClasses.PictureBox picbModel;
        private GARTATEC.View.HelperClasses.TextboxEx txtOwner;
        private DevComponents.DotNetBar.LabelX lblOwner;
        private DevComponents.DotNetBar.LabelX lblSerialNumber;


        private DevComponents.DotNetBar.LabelX lblVolume;
        private DevComponents.DotNetBar.LabelX lblChannels;
        private DevComponents.DotNetBar.LabelX lblVersion;
        /// <summary>
        /// Holds the five tabs. Their position in its Tabs collection is the index exchanged with
        /// the view model, and that position shifts when tabs are removed.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabcPipettor;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPipettorPanelFirmware;
        private DevComponents.DotNetBar.SuperTabItem tabPipettorFirmware;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPipettorPanelServiceHistory;
        private DevComponents.DotNetBar.SuperTabItem tabPipettorServiceHistory;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPipettorPanelCustomProgram;
        private DevComponents.DotNetBar.SuperTabItem tabPipettorCustomProgram;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPipettorPanelInformation;
        private DevComponents.DotNetBar.SuperTabItem tabPipettorInformation;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFirmware;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFirmwareInstalled;
        /// <summary>
        /// Shows whatever control the view model exposes as ChildControl. The Content binding is
        /// set up in InitializeCustomProgramTab.
        /// </summary>
        private View.HelperClasses.ContentPanel pCustomProgramSimpleView;
        private View.HelperClasses.LinkButton btnUploadOwner;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private View.HelperClasses.TextboxEx txtSerialNumber;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private View.HelperClasses.TextboxEx txtVersion;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private View.HelperClasses.TextboxEx txtChannels;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private View.HelperClasses.TextboxEx txtVolume;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX lblEntryTime;



        private View.HelperClasses.LinkButton btnFirmwareUpgrade;
        private View.HelperClasses.LinkButton btnFirmwareOpen;
        private DevComponents.DotNetBar.LabelX lblFirmwareNew;
        private DevComponents.DotNetBar.LabelX lblFirmwareInstalled;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFirmwareNew;
        private DevComponents.DotNetBar.LabelX lblFirmwareUpgradeInfo;
        private DevComponents.DotNetBar.LabelX lblProgress;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbarProgress;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPipettorPanelStartupPictures;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStartupDisplay;
        private System.Windows.Forms.PictureBox picbLibrary;
        private View.HelperClasses.LinkButton btnWriteStartupDisplay;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStartupPictures;
        /// <summary>
        /// Filled with the library images in InitializeStartupPicturesTab. Its selection is two-way
        /// bound to the view model's SelectedImage.
        /// </summary>
        private View.HelperClasses.PictureControlContainer pcStartupDisplayContainer;
        private DevComponents.DotNetBar.SuperTabItem tabPipettorStartupPictures;
        private DevComponents.DotNetBar.LabelX lblInterface;
        private DevComponents.DotNetBar.PanelEx panelEx11;
        private View.HelperClasses.TextboxEx txtInteface;
        /// <summary>
        /// Check box drawn in radio-button style by the designer. Its Checked is bound one-way from
        /// BaseUnit.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtnBaseUnit;
        /// <summary>
        /// Radio-style check box whose Checked is written back to ControlUnit as soon as it
        /// changes.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX rbtnControlUnit;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStartupPictureLibrary;
        private System.Windows.Forms.PictureBox picbPipettor;
        private View.HelperClasses.LinkButton btnReadStartupPicture;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCustom2;
        private System.Windows.Forms.PictureBox picbCustom2;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCustom1;
        private System.Windows.Forms.PictureBox picbCustom1;
        private DevComponents.DotNetBar.ButtonX btnCustom1ToLibrary;
        private DevComponents.DotNetBar.ButtonX btnCustom2ToPipettor;
        private DevComponents.DotNetBar.ButtonX btnCustom2ToLibrary;
        private DevComponents.DotNetBar.ButtonX btnCustom1ToPipettor;
        private DevComponents.DotNetBar.LabelX lblLibrary;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private View.HelperClasses.TextboxEx txtGeneration;
        private DevComponents.DotNetBar.LabelX lblGeneration;
        /// <summary>
        /// Typed as plain Control. The designer puts a placeholder here, and HostServiceHistory
        /// swaps in an ElementHost when WPF loads.
        /// </summary>
        private System.Windows.Forms.Control ehoServiceHistory;

        /// <summary>
        /// Set once in the constructor. Every binding, command and tab flag in this view is read
        /// from it.
        /// </summary>
        private PipetteViewModel DataContext { get; set; }

        public PipetteView(PipetteViewModel dataContext)
        {
            DataContext = dataContext;
            // Must run first: it creates every control field used below and wires
            // SelectedTabChanged to OnSelectedTabChanged.
            InitializeComponent();
            // Runs after InitializeComponent so the configured colors override the designer colors
            // on controls that already exist.
            ApplyStyle(DataContext.Context.MainViewModel.Style);

            // Hooked before the tab setup, so property changes raised during setup already reach
            // the view.
            DataContext.PropertyChanged += OnDataContextPropertyChanged;

            // Tab setup order does not change the final indexes, because the designer has already
            // fixed the tab order. Removals only close gaps. Example: an Assist pipette loses
            // Custom Program and Service History, leaving Information 0, Startup display 1,
            // Firmware 2.
            InitializeInformationTab();
            InitializeCustomProgramTab();
            InitializeStartupPicturesTab();
            InitializeServiceHistoryTab();
            InitializeFirmwareTab();

            // Subscribed last, after tabs have been removed and bound, so the view model only
            // hears tab changes that happen after setup.
            tabcPipettor.SelectedTabChanging += DataContext.OnSelectedTabChanging;
        }

        /// <summary>
        /// Only two property names are handled here. Other change notices are applied by the data
        /// bindings themselves.
        /// </summary>
        void OnDataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedTabIndex")
            {
                // we should go to view to set the selected index
                // so the content of the tab page is loaded
                tabcPipettor.SelectedTabIndex = DataContext.SelectedTabIndex;
            }

            // Copies the view model's cursor so long device operations can show a wait cursor over
            // the whole control.
            if (e.PropertyName == nameof(DataContext.Cursor))
            {
                // Assigning the control's Cursor also applies to child controls that show the
                // default cursor, so the wait cursor covers the tabs.
                Cursor = DataContext.Cursor;
            }
        }

        #region DataBindings

        #region Information

        /// <summary>
        /// Binds the identity fields. Only the owner box is editable. The other text boxes are
        /// read-only in the designer and bound one-way in practice.
        /// </summary>
        void InitializeInformationTab()
        {
            // Each tab panel's Enabled is bound to the view model, so a tab can be greyed out
            // while its header stays visible.
            tabPipettorPanelInformation.DataBindings.Add("Enabled", DataContext, "InformationTabEnabled");
            // The tab header gets its command from the view model. Each tab's Initialize method
            // does the same for its own header.
            tabPipettorInformation.Command = DataContext.TabInformationCommand;

            // The view only attaches these label commands. What they do is decided in the view
            // model.
            lblOwner.Command = DataContext.OwnerTextCommand;
            lblSerialNumber.Command = DataContext.SerialNumberTextCommand;
            lblVolume.Command = DataContext.VolumeTextCommand;
            lblChannels.Command = DataContext.ChannelsTextCommand;
            lblVersion.Command = DataContext.VersionTextCommand;
            lblInterface.Command = DataContext.InterfaceTextCommand;

            // OnPropertyChanged updates CurrentOwner on every keystroke, not only when focus
            // leaves.
            txtOwner.DataBindings.Add("Text", DataContext, "CurrentOwner", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
            // Replaces the allowed character list loaded from the designer resources.
            txtOwner.AllowedChars = BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            // The balloon text follows AllowedCharsText and is refreshed on each change notice,
            // unlike ReadOnly below.
            txtOwner.DataBindings.Add("BalloonTipText", DataContext, "AllowedCharsText");
            // Read once, not bound. A later change to TxtOwnerReadOnly does not reach the box.
            txtOwner.ReadOnly = DataContext.TxtOwnerReadOnly;


            // Dotted paths are walked from the view model at bind time. For example, SerialNumber
            // is read through PipettorElement, then Pipettor.
            txtSerialNumber.DataBindings.Add("Text", DataContext, "PipettorElement.Pipettor.SerialNumber");
            txtGeneration.DataBindings.Add("Text", DataContext, "PipettorElement.GenerationDescription");
            txtVolume.DataBindings.Add("Text", DataContext, "PipettorElement.VolumeDescription");
            txtChannels.DataBindings.Add("Text", DataContext, "PipettorElement.ChannelsDescription");
            txtVersion.DataBindings.Add("Text", DataContext, "PipettorElement.Version");
            txtInteface.DataBindings.Add("Text", DataContext, "PipettorElement.InterfaceDescription");
            // Never: the image is display-only and is not written back to the pipette type.
            picbModel.DataBindings.Add("Image", DataContext, "PipettorElement.Pipettor.Type.Image", true, System.Windows.Forms.DataSourceUpdateMode.Never);

            // Assigning the command first lets the button take its enabled state from it. Visible
            // is copied separately.
            btnUploadOwner.Command = DataContext.InformationUploadCommand;
            // Visibility is taken once from the command at construction.
            btnUploadOwner.Visible = DataContext.InformationUploadCommand.Visible;
        }

        /// <summary>
        /// One static handler serves both firmware bindings. A null or non-Version value becomes an
        /// empty string.
        /// </summary>
        static void OnVersionBindingFormat(object sender, ConvertEventArgs e)
        {
            // IsBeta is checked on every format call, not cached. Both boxes therefore format the
            // same way as the widths set in InitializeFirmwareTab.
            if (Globals.IsBeta())
            {
                // The as cast gives null for any value that is not a Version, so strings or
                // numbers fall into the empty-string branch.
                var value = e.Value as System.Version;
                if (value != null)
                {
                    // Build is -1 when the Version has only two parts, so the third field is
                    // dropped rather than printed as "-1". Example: 2.7 gives "2.07" and 2.7.3
                    // gives "2.07.03".
                    e.Value = value.Build == -1 ? $"{value.Major}.{value.Minor:00}" : $"{value.Major}.{value.Minor:00}.{value.Build:00}";
                }
                else
                {
                    // An empty box is shown rather than the raw value when no Version is
                    // available.
                    e.Value = string.Empty;
                }
            }
            else
            {
                // Minor is padded to two digits but never cut. Example: 3.12 gives "3.12", and
                // 3.123 gives "3.123".
                var value = e.Value as System.Version;
                // Outside beta builds the build part is never shown, so 2.7.3 displays as "2.07".
                e.Value = value == null ? string.Empty : $"{value.Major}.{value.Minor:00}";
            }
        }

        #endregion

        #region CustomProgram

        /// <summary>
        /// Wires the Custom Program tab only for pipettes that are neither Assist nor
        /// single-channel.
        /// </summary>
        void InitializeCustomProgramTab()
        {
            // Assist and single-channel pipettes get no Custom Program tab. The early return keeps
            // bindings off the removed panel.
            if (DataContext.PipettorElement.Pipettor.IsAssist || DataContext.PipettorElement.Pipettor.IsSingleChannel)
            {
                tabcPipettor.Tabs.Remove(tabPipettorCustomProgram);
                // The view model's TabList is kept in step with the tab strip, so both list the
                // same tabs in the same order.
                DataContext.TabList.Remove(TabControls.ProgramOrganizer);
                return;
            }

            tabPipettorPanelCustomProgram.DataBindings.Add("Enabled", DataContext, "CustomProgramTabEnabled");

            // FormattingEnabled lets the binding format the value through the standard formatting
            // path before it reaches Content.
            pCustomProgramSimpleView.DataBindings.Add(new System.Windows.Forms.Binding("Content", DataContext, "ChildControl") { FormattingEnabled = true });

            tabPipettorCustomProgram.Command = DataContext.TabCustomProgramCommand;
        }

        #endregion

        #region StartupPictures

        /// <summary>
        /// The Startup display tab is never removed, so it exists for every pipette type.
        /// </summary>
        void InitializeStartupPicturesTab()
        {
            tabPipettorPanelStartupPictures.DataBindings.Add("Enabled", DataContext, "StartupDisplayTabEnabled");
            tabPipettorStartupPictures.Command = DataContext.TabStartupDisplayCommand;

            // Shows the same pipette-type image as the Information tab. It is display-only, like
            // that binding.
            picbPipettor.DataBindings.Add("Image", DataContext, "PipettorElement.Pipettor.Type.Image", true, System.Windows.Forms.DataSourceUpdateMode.Never);
            // The library icon and name come from StartupPicturesLibrary and update when it raises
            // change notices.
            picbLibrary.DataBindings.Add("Image", DataContext, "StartupPicturesLibrary.Image");
            lblLibrary.DataBindings.Add("Text", DataContext, "StartupPicturesLibrary.Name");

            // The designer sets this button's CommandParameter. The command receives it when the
            // button is clicked.
            btnWriteStartupDisplay.Command = DataContext.StartupDisplayWriteCommand;
            btnReadStartupPicture.Command = DataContext.StartupDisplayReadCommand;

            // The four transfer buttons share a pattern. The designer sets CommandParameter "1" on
            // the Custom 1 buttons and "2" on the Custom 2 buttons, and each button has its own
            // command.
            btnCustom1ToLibrary.Command = DataContext.Custom1ToLibraryCommand;
            btnCustom1ToPipettor.Command = DataContext.Custom1ToPipettorCommand;
            btnCustom2ToLibrary.Command = DataContext.Custom2ToLibraryCommand;
            btnCustom2ToPipettor.Command = DataContext.Custom2ToPipettorCommand;

            // The library images are loaded into the container before SelectedImage is bound, so
            // the bound selection can be matched against them.
            pcStartupDisplayContainer.Initialize(DataContext.StartupPicturesLibrary.Images);
            // OnPropertyChanged pushes a click in the container straight into the view model.
            pcStartupDisplayContainer.DataBindings.Add(new System.Windows.Forms.Binding("SelectedImage", DataContext, "SelectedImage") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged, FormattingEnabled = true });
            // Scrolling is switched off whenever the tab is disabled.
            pcStartupDisplayContainer.DataBindings.Add("AutoScroll", DataContext, "StartupDisplayTabEnabled");

            // Never keeps custom images one-way. They change only through the transfer commands.
            picbCustom1.DataBindings.Add(new System.Windows.Forms.Binding("Image", DataContext, "PipettorElement.Custom1Image") {FormattingEnabled = true, DataSourceUpdateMode = DataSourceUpdateMode.Never});
            // Same settings as Custom 1, bound to Custom2Image.
            picbCustom2.DataBindings.Add(new System.Windows.Forms.Binding("Image", DataContext, "PipettorElement.Custom2Image") { FormattingEnabled = true, DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never });
        }

        #endregion

        #region ServiceHistory

        /// <summary>
        /// There are two removal paths: Assist pipettes lose the tab before any binding, and other
        /// pipettes lose it only if WPF cannot load.
        /// </summary>
        void InitializeServiceHistoryTab()
        {
            // Assist pipettes also lose the Service History tab, and no WPF view or view model is
            // created for them.
            if (DataContext.PipettorElement.Pipettor.IsAssist)
            {
                tabcPipettor.Tabs.Remove(tabPipettorServiceHistory);
                DataContext.TabList.Remove(TabControls.ServiceHistory);
                return;
            }

            // The binding and command are attached before hosting, so on the failure path they
            // stay on a panel that is no longer shown.
            tabPipettorPanelServiceHistory.DataBindings.Add("Enabled", DataContext, "ServiceHistoryTabEnabled");

            tabPipettorServiceHistory.Command = DataContext.TabServiceHistoryCommand;

            // Where WPF is absent (Mono), only this tab is missing.
            try
            {
                // Only FileNotFoundException is caught. Any other exception from creating the WPF
                // view or its view model leaves the constructor.
                HostServiceHistory();
            }
            catch (System.IO.FileNotFoundException)
            {
                // Same removal as the Assist branch, so TabList and the tab strip still match.
                tabcPipettor.Tabs.Remove(tabPipettorServiceHistory);
                DataContext.TabList.Remove(TabControls.ServiceHistory);
            }
        }

        /// <summary>
        /// The WPF host is made here, in a method of its own, so that the view loads where WPF is
        /// absent. The WPF child is hosted first, then given its own view model. That view model is
        /// built from the shared context and this view model.
        /// </summary>
        private void HostServiceHistory()
        {
            // Dock Fill makes the WPF view fill the whole tab panel.
            var host = new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = new ServiceHistoryView() };
            (host.Child as ServiceHistoryView).DataContext = new ServiceHistoryViewModel(DataContext.Context, DataContext);
            // The placeholder is taken out and the field reassigned, so the panel holds a single
            // filling child and the field points to the live host.
            tabPipettorPanelServiceHistory.Controls.Remove(ehoServiceHistory);
            ehoServiceHistory = host;
            tabPipettorPanelServiceHistory.Controls.Add(ehoServiceHistory);
        }

        #endregion

        #region Firmware

        /// <summary>
        /// Firmware is never removed, so it is always the last tab.
        /// </summary>
        void InitializeFirmwareTab()
        {
            tabPipettorPanelFirmware.DataBindings.Add("Enabled", DataContext, "FirmwareTabEnabled");

            tabPipettorFirmware.Command = DataContext.TabFirmwareCommand;

            // Each text box needs its own Binding object, because a Binding belongs to one
            // control. The same static Format handler is attached to both.
            var binding = new System.Windows.Forms.Binding("Text", DataContext, "InstalledFirmware") { FormattingEnabled = true };
            binding.Format += OnVersionBindingFormat;
            txtFirmwareInstalled.DataBindings.Add(binding);

            var binding2 = new System.Windows.Forms.Binding("Text", DataContext, "NewVersion") { FormattingEnabled = true };
            binding2.Format += OnVersionBindingFormat;
            txtFirmwareNew.DataBindings.Add(binding2);

            // The width is set once here. Example: "2.07.03" needs more room than "2.07".
            if (Globals.IsBeta())
            {
                // Beta builds show a third version field, so both boxes widen from the designer's
                // 40 pixels to 50.
                txtFirmwareInstalled.Size = new System.Drawing.Size(50, 21);
                txtFirmwareNew.Size = new System.Drawing.Size(50, 21);
            }

            // Property names are used as they are defined on the view model.
            lblFirmwareInstalled.Command = DataContext.FirmwareInstalledLabelCommnd;
            lblFirmwareNew.Command = DataContext.FirmwareNewLabelCommnd;
            btnFirmwareOpen.Command = DataContext.FirmwareOpenCommand;
            btnFirmwareUpgrade.Command = DataContext.FirmwareStartUpgradeCommand;
            lblFirmwareUpgradeInfo.Command = DataContext.FirmwareInfoLabelCommand;

            // Status text and progress value are one-way bindings that follow the view model's
            // change notices.
            lblProgress.DataBindings.Add("Text", DataContext, "MainProgressStatusText");
            // The progress value must stay within the bar's range. ProgressBarX rejects values
            // outside Minimum..Maximum.
            pbarProgress.DataBindings.Add("Value", DataContext, "MainProgressValue");

            // The designer sets Checked to true. The bound ControlUnit value replaces it once the
            // binding pushes its value.
            rbtnControlUnit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", DataContext, "ControlUnit") { DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged });
            // Both unit buttons share EnableUnitButtons, so they are enabled and disabled
            // together.
            rbtnControlUnit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", DataContext, "EnableUnitButtons"));
            // Visibility is read once here and does not follow later changes to ShowUnitButtons.
            rbtnControlUnit.Visible = DataContext.ShowUnitButtons;

            // Only ControlUnit is written back to the view model. BaseUnit uses Never, so the view
            // model stays the single source for that flag.
            rbtnBaseUnit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", DataContext, "BaseUnit") { DataSourceUpdateMode = DataSourceUpdateMode.Never });
            rbtnBaseUnit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", DataContext, "EnableUnitButtons"));
            // Uses the same once-only visibility rule as the Control unit button.
            rbtnBaseUnit.Visible = DataContext.ShowUnitButtons;
        }

        #endregion

        #endregion

        #region Style

        /// <summary>
        /// Overwrites designer colors with configured ones. Pipette-side groups use the Pipettor
        /// colors and library-side groups use the Library colors.
        /// </summary>
        void ApplyStyle(IGartatecConfig style)
        {
            grpIdentity.Style.BackColor = style.PipettorBackColor1;
            grpIdentity.Style.BackColor2 = style.PipettorBackColor2;
            grpIdentity.Style.BorderColor = style.PipettorBorderColorActiv;
            // The width is set again on top of the designer's per-side widths of 2.
            grpIdentity.Style.BorderWidth = 2;

            grpStartupDisplay.Style.BackColor = style.PipettorBackColor1;
            grpStartupDisplay.Style.BackColor2 = style.PipettorBackColor2;
            grpStartupDisplay.Style.BorderColor = style.PipettorBorderColorActiv;
            grpStartupDisplay.Style.BorderWidth = 2;
            grpStartupPictureLibrary.Style.BackColor = style.LibraryBackColor1;
            grpStartupPictureLibrary.Style.BackColor2 = style.LibraryBackColor2;
            grpStartupPictureLibrary.Style.BorderColor = style.LibraryBorderColorActiv;
            grpStartupPictureLibrary.Style.BorderWidth = 2;
            // The custom frames reverse the pipette gradient: BorderColor takes BackColor2 and
            // BorderColor2 takes BackColor1. The library frame below does the same with the
            // Library colors.
            grpCustom1.Style.BorderColor = style.PipettorBackColor2;
            grpCustom1.Style.BorderColor2 = style.PipettorBackColor1;
            grpCustom2.Style.BorderColor = style.PipettorBackColor2;
            grpCustom2.Style.BorderColor2 = style.PipettorBackColor1;
            grpStartupPictures.Style.BorderColor = style.LibraryBackColor2;
            grpStartupPictures.Style.BorderColor2 = style.LibraryBackColor1;
            // The selection color of the picture container follows the library border color.
            pcStartupDisplayContainer.SelectionColor = style.LibraryBorderColorActiv;

            // Only the background is restyled here. The firmware group keeps its designer border
            // color.
            grpFirmware.Style.BackColor = style.PipettorBackColor1;
            grpFirmware.Style.BackColor2 = style.PipettorBackColor2;
        }

        #endregion

        #region Overridden Methods
        /// <summary>
        /// Wired inside InitializeComponent, so it fires for every selection change, including ones
        /// caused by setting SelectedTabIndex from OnDataContextPropertyChanged.
        /// </summary>
        private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // IndexOf works on the current Tabs collection. Once the Assist or single-channel tabs
            // are removed, the indexes no longer match designer order: with Custom Program
            // removed, Startup display is 1, not 2. The view model must use the same numbering.
            DataContext.SelectedTabIndex = tabcPipettor.Tabs.IndexOf(e.NewValue);
        }

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base
        /// class dispose the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls while layout is suspended and resumes it at the end. Tabs.AddRange
        /// fixes the order as Information, Custom Program, Startup display, Service History,
        /// Firmware, with indexes 0 to 4. Example: a single-channel pipette that is not an Assist
        /// loses only Custom Program, giving Startup display 1, Service History 2, Firmware 3.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipetteView));
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates1 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates2 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable7 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable8 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable7 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable9 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable8 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable10 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable11 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates3 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable9 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable12 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable10 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable13 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable11 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable14 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable12 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable15 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates4 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable13 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable16 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable14 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable17 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable15 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable18 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable16 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable19 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable superTabPanelColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabPanelColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable superTabPanelItemColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabPanelItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable20 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates5 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable17 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable21 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable18 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable22 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable19 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable23 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable20 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable24 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            this.grpIdentity = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.txtGeneration = new GARTATEC.View.HelperClasses.TextboxEx();
            this.lblInterface = new DevComponents.DotNetBar.LabelX();
            this.panelEx11 = new DevComponents.DotNetBar.PanelEx();
            this.txtInteface = new GARTATEC.View.HelperClasses.TextboxEx();
            this.btnUploadOwner = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblChannels = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.txtVolume = new GARTATEC.View.HelperClasses.TextboxEx();
            this.lblVersion = new DevComponents.DotNetBar.LabelX();
            this.lblOwner = new DevComponents.DotNetBar.LabelX();
            this.picbModel = new GARTATEC.View.HelperClasses.PictureBox();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.txtChannels = new GARTATEC.View.HelperClasses.TextboxEx();
            this.lblSerialNumber = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.txtOwner = new GARTATEC.View.HelperClasses.TextboxEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.txtSerialNumber = new GARTATEC.View.HelperClasses.TextboxEx();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.txtVersion = new GARTATEC.View.HelperClasses.TextboxEx();
            this.lblGeneration = new DevComponents.DotNetBar.LabelX();
            this.lblVolume = new DevComponents.DotNetBar.LabelX();
            this.tabcPipettor = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPipettorPanelInformation = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabPipettorInformation = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPipettorPanelCustomProgram = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pCustomProgramSimpleView = new GARTATEC.View.HelperClasses.ContentPanel();
            this.tabPipettorCustomProgram = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPipettorPanelServiceHistory = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ehoServiceHistory = new System.Windows.Forms.Control();
            this.tabPipettorServiceHistory = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPipettorPanelStartupPictures = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.btnCustom1ToLibrary = new DevComponents.DotNetBar.ButtonX();
            this.btnCustom2ToPipettor = new DevComponents.DotNetBar.ButtonX();
            this.btnCustom2ToLibrary = new DevComponents.DotNetBar.ButtonX();
            this.btnCustom1ToPipettor = new DevComponents.DotNetBar.ButtonX();
            this.grpStartupPictureLibrary = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblLibrary = new DevComponents.DotNetBar.LabelX();
            this.picbLibrary = new System.Windows.Forms.PictureBox();
            this.grpStartupPictures = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pcStartupDisplayContainer = new GARTATEC.View.HelperClasses.PictureControlContainer();
            this.grpStartupDisplay = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnReadStartupPicture = new GARTATEC.View.HelperClasses.LinkButton();
            this.grpCustom2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.picbCustom2 = new System.Windows.Forms.PictureBox();
            this.grpCustom1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.picbCustom1 = new System.Windows.Forms.PictureBox();
            this.picbPipettor = new System.Windows.Forms.PictureBox();
            this.btnWriteStartupDisplay = new GARTATEC.View.HelperClasses.LinkButton();
            this.tabPipettorStartupPictures = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPipettorPanelFirmware = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.grpFirmware = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbtnBaseUnit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtnControlUnit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pbarProgress = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.lblProgress = new DevComponents.DotNetBar.LabelX();
            this.lblFirmwareUpgradeInfo = new DevComponents.DotNetBar.LabelX();
            this.txtFirmwareNew = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnFirmwareUpgrade = new GARTATEC.View.HelperClasses.LinkButton();
            this.btnFirmwareOpen = new GARTATEC.View.HelperClasses.LinkButton();
            this.lblFirmwareNew = new DevComponents.DotNetBar.LabelX();
            this.lblFirmwareInstalled = new DevComponents.DotNetBar.LabelX();
            this.txtFirmwareInstalled = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tabPipettorFirmware = new DevComponents.DotNetBar.SuperTabItem();
            this.lblEntryTime = new DevComponents.DotNetBar.LabelX();
            this.grpIdentity.SuspendLayout();
            this.panelEx6.SuspendLayout();
            this.panelEx11.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbModel)).BeginInit();
            this.panelEx4.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcPipettor)).BeginInit();
            this.tabcPipettor.SuspendLayout();
            this.tabPipettorPanelInformation.SuspendLayout();
            this.tabPipettorPanelCustomProgram.SuspendLayout();
            this.tabPipettorPanelServiceHistory.SuspendLayout();
            this.tabPipettorPanelStartupPictures.SuspendLayout();
            this.grpStartupPictureLibrary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).BeginInit();
            this.grpStartupPictures.SuspendLayout();
            this.grpStartupDisplay.SuspendLayout();
            this.grpCustom2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbCustom2)).BeginInit();
            this.grpCustom1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbCustom1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbPipettor)).BeginInit();
            this.tabPipettorPanelFirmware.SuspendLayout();
            this.grpFirmware.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpIdentity
            // 
            this.grpIdentity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpIdentity.AutoSize = true;
            this.grpIdentity.BackColor = System.Drawing.Color.Transparent;
            this.grpIdentity.CanvasColor = System.Drawing.Color.Transparent;
            this.grpIdentity.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpIdentity.Controls.Add(this.panelEx6);
            this.grpIdentity.Controls.Add(this.lblInterface);
            this.grpIdentity.Controls.Add(this.panelEx11);
            this.grpIdentity.Controls.Add(this.btnUploadOwner);
            this.grpIdentity.Controls.Add(this.lblChannels);
            this.grpIdentity.Controls.Add(this.panelEx2);
            this.grpIdentity.Controls.Add(this.lblVersion);
            this.grpIdentity.Controls.Add(this.lblOwner);
            this.grpIdentity.Controls.Add(this.picbModel);
            this.grpIdentity.Controls.Add(this.panelEx4);
            this.grpIdentity.Controls.Add(this.lblSerialNumber);
            this.grpIdentity.Controls.Add(this.panelEx1);
            this.grpIdentity.Controls.Add(this.panelEx3);
            this.grpIdentity.Controls.Add(this.panelEx5);
            this.grpIdentity.Controls.Add(this.lblGeneration);
            this.grpIdentity.Controls.Add(this.lblVolume);
            this.grpIdentity.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpIdentity.Location = new System.Drawing.Point(10, 10);
            this.grpIdentity.Margin = new System.Windows.Forms.Padding(10);
            this.grpIdentity.Name = "grpIdentity";
            this.grpIdentity.Size = new System.Drawing.Size(718, 300);
            this.grpIdentity.Style.BackColor = System.Drawing.Color.FromArgb(191, 228, 227);
            this.grpIdentity.Style.BackColor2 = System.Drawing.Color.FromArgb(242, 249, 251);
            this.grpIdentity.Style.BackColorGradientAngle = 90;
            this.grpIdentity.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpIdentity.Style.BorderBottomWidth = 2;
            this.grpIdentity.Style.BorderColor = System.Drawing.Color.FromArgb(0, 149, 142);
            this.grpIdentity.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpIdentity.Style.BorderLeftWidth = 2;
            this.grpIdentity.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpIdentity.Style.BorderRightWidth = 2;
            this.grpIdentity.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpIdentity.Style.BorderTopWidth = 2;
            this.grpIdentity.Style.Class = "";
            this.grpIdentity.Style.CornerDiameter = 4;
            this.grpIdentity.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpIdentity.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpIdentity.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpIdentity.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpIdentity.StyleMouseDown.Class = "";
            this.grpIdentity.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpIdentity.StyleMouseOver.Class = "";
            this.grpIdentity.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpIdentity.TabIndex = 0;
            // 
            // panelEx6
            // 
            this.panelEx6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.Controls.Add(this.txtGeneration);
            this.panelEx6.Location = new System.Drawing.Point(140, 93);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx6.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.Size = new System.Drawing.Size(255, 20);
            this.panelEx6.TabIndex = 16;
            // 
            // txtGeneration
            // 
            this.txtGeneration.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtGeneration.AlwaysUpper = true;
            this.txtGeneration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGeneration.BackColor = System.Drawing.Color.White;
            this.txtGeneration.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtGeneration.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtGeneration.Border.BorderColor = System.Drawing.Color.White;
            this.txtGeneration.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtGeneration.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtGeneration.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtGeneration.Border.Class = "";
            this.txtGeneration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtGeneration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtGeneration.Location = new System.Drawing.Point(6, 3);
            this.txtGeneration.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtGeneration.MaxLength = 12;
            this.txtGeneration.Name = "txtGeneration";
            this.txtGeneration.ReadOnly = true;
            this.txtGeneration.BalloonTipText = null;
            this.txtGeneration.Size = new System.Drawing.Size(243, 14);
            this.txtGeneration.TabIndex = 13;
            // 
            // lblInterface
            // 
            this.lblInterface.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblInterface.AutoSize = true;
            this.lblInterface.BackgroundStyle.Class = "";
            this.lblInterface.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblInterface.ForeColor = System.Drawing.Color.Black;
            this.lblInterface.Location = new System.Drawing.Point(54, 216);
            this.lblInterface.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(49, 16);
            this.lblInterface.TabIndex = 15;
            this.lblInterface.Text = "Interface";
            // 
            // panelEx11
            // 
            this.panelEx11.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx11.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx11.Controls.Add(this.txtInteface);
            this.panelEx11.Location = new System.Drawing.Point(140, 212);
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx11.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx11.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx11.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx11.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx11.Style.GradientAngle = 90;
            this.panelEx11.Size = new System.Drawing.Size(255, 20);
            this.panelEx11.TabIndex = 14;
            // 
            // txtInteface
            // 
            this.txtInteface.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtInteface.AlwaysUpper = true;
            this.txtInteface.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInteface.BackColor = System.Drawing.Color.White;
            this.txtInteface.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtInteface.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtInteface.Border.BorderColor = System.Drawing.Color.White;
            this.txtInteface.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtInteface.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtInteface.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtInteface.Border.Class = "";
            this.txtInteface.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtInteface.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtInteface.Location = new System.Drawing.Point(6, 3);
            this.txtInteface.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtInteface.MaxLength = 12;
            this.txtInteface.Name = "txtInteface";
            this.txtInteface.ReadOnly = true;
            this.txtInteface.BalloonTipText = null;
            this.txtInteface.Size = new System.Drawing.Size(243, 14);
            this.txtInteface.TabIndex = 13;
            // 
            // btnUploadOwner
            // 
            this.btnUploadOwner.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnUploadOwner.AutoSize = true;
            this.btnUploadOwner.Font = new System.Drawing.Font("Arial", 9F);
            this.btnUploadOwner.Image = global::GARTATEC.Images.Resources.Upload_16x16;
            this.btnUploadOwner.ImageSize = new System.Drawing.Size(16, 16);
            this.btnUploadOwner.Location = new System.Drawing.Point(140, 18);
            this.btnUploadOwner.Margin = new System.Windows.Forms.Padding(20, 20, 3, 3);
            this.btnUploadOwner.Name = "btnUploadOwner";
            this.btnUploadOwner.Size = new System.Drawing.Size(110, 16);
            this.btnUploadOwner.TabIndex = 8;
            this.btnUploadOwner.Text = "Write to pipettor";
            // 
            // lblChannels
            // 
            this.lblChannels.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblChannels.AutoSize = true;
            this.lblChannels.BackgroundStyle.Class = "";
            this.lblChannels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChannels.ForeColor = System.Drawing.Color.Black;
            this.lblChannels.Location = new System.Drawing.Point(54, 149);
            this.lblChannels.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblChannels.Name = "lblChannels";
            this.lblChannels.Size = new System.Drawing.Size(53, 16);
            this.lblChannels.TabIndex = 3;
            this.lblChannels.Text = "Channels";
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.txtVolume);
            this.panelEx2.Location = new System.Drawing.Point(140, 119);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.Size = new System.Drawing.Size(255, 20);
            this.panelEx2.TabIndex = 2;
            // 
            // txtVolume
            // 
            this.txtVolume.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtVolume.AlwaysUpper = true;
            this.txtVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVolume.BackColor = System.Drawing.Color.White;
            this.txtVolume.BalloonTipText = null;
            this.txtVolume.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVolume.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtVolume.Border.BorderColor = System.Drawing.Color.White;
            this.txtVolume.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVolume.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVolume.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVolume.Border.Class = "";
            this.txtVolume.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtVolume.Location = new System.Drawing.Point(6, 3);
            this.txtVolume.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtVolume.MaxLength = 12;
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.ReadOnly = true;
            this.txtVolume.Size = new System.Drawing.Size(243, 14);
            this.txtVolume.TabIndex = 10;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackgroundStyle.Class = "";
            this.lblVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(54, 175);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(43, 16);
            this.lblVersion.TabIndex = 4;
            this.lblVersion.Text = "Version";
            // 
            // lblOwner
            // 
            this.lblOwner.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblOwner.AutoSize = true;
            this.lblOwner.BackgroundStyle.Class = "";
            this.lblOwner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOwner.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOwner.ForeColor = System.Drawing.Color.Black;
            this.lblOwner.Location = new System.Drawing.Point(54, 45);
            this.lblOwner.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(38, 16);
            this.lblOwner.TabIndex = 0;
            this.lblOwner.Text = "Owner";
            // 
            // picbModel
            // 
            this.picbModel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picbModel.Image = null;
            this.picbModel.Location = new System.Drawing.Point(430, 42);
            this.picbModel.Margin = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.picbModel.Name = "picbModel";
            this.picbModel.Size = new System.Drawing.Size(270, 190);
            this.picbModel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbModel.TabIndex = 1;
            this.picbModel.TabStop = false;
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.txtChannels);
            this.panelEx4.Location = new System.Drawing.Point(140, 145);
            this.panelEx4.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(255, 20);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 2;
            // 
            // txtChannels
            // 
            this.txtChannels.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtChannels.AlwaysUpper = true;
            this.txtChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChannels.BackColor = System.Drawing.Color.White;
            this.txtChannels.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtChannels.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtChannels.Border.BorderColor = System.Drawing.Color.White;
            this.txtChannels.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtChannels.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtChannels.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtChannels.Border.Class = "";
            this.txtChannels.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtChannels.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtChannels.Location = new System.Drawing.Point(6, 3);
            this.txtChannels.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtChannels.MaxLength = 12;
            this.txtChannels.Name = "txtChannels";
            this.txtChannels.ReadOnly = true;
            this.txtChannels.BalloonTipText = null;
            this.txtChannels.Size = new System.Drawing.Size(243, 14);
            this.txtChannels.TabIndex = 12;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.BackgroundStyle.Class = "";
            this.lblSerialNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.lblSerialNumber.Location = new System.Drawing.Point(54, 71);
            this.lblSerialNumber.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(79, 16);
            this.lblSerialNumber.TabIndex = 1;
            this.lblSerialNumber.Text = "Serial Number";
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.txtOwner);
            this.panelEx1.Location = new System.Drawing.Point(140, 41);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Size = new System.Drawing.Size(255, 20);
            this.panelEx1.TabIndex = 1;
            // 
            // txtOwner
            // 
            this.txtOwner.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtOwner.AlwaysUpper = true;
            this.txtOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOwner.BackColor = System.Drawing.Color.White;
            this.txtOwner.BalloonTipText = null;
            this.txtOwner.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtOwner.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtOwner.Border.BorderColor = System.Drawing.Color.White;
            this.txtOwner.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtOwner.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtOwner.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtOwner.Border.Class = "";
            this.txtOwner.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOwner.ForeColor = System.Drawing.Color.Black;
            this.txtOwner.Location = new System.Drawing.Point(6, 3);
            this.txtOwner.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtOwner.MaxLength = 12;
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.Size = new System.Drawing.Size(243, 14);
            this.txtOwner.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.txtSerialNumber);
            this.panelEx3.Location = new System.Drawing.Point(140, 67);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.Size = new System.Drawing.Size(255, 20);
            this.panelEx3.TabIndex = 2;
            // 
            // txtSerialNumber
            // 
            this.txtSerialNumber.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtSerialNumber.AlwaysUpper = true;
            this.txtSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerialNumber.BackColor = System.Drawing.Color.White;
            this.txtSerialNumber.BalloonTipText = null;
            this.txtSerialNumber.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtSerialNumber.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtSerialNumber.Border.BorderColor = System.Drawing.Color.White;
            this.txtSerialNumber.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtSerialNumber.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtSerialNumber.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtSerialNumber.Border.Class = "";
            this.txtSerialNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSerialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtSerialNumber.Location = new System.Drawing.Point(6, 3);
            this.txtSerialNumber.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtSerialNumber.MaxLength = 12;
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.Size = new System.Drawing.Size(243, 14);
            this.txtSerialNumber.TabIndex = 9;
            // 
            // panelEx5
            // 
            this.panelEx5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.txtVersion);
            this.panelEx5.Location = new System.Drawing.Point(140, 171);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.Size = new System.Drawing.Size(255, 20);
            this.panelEx5.TabIndex = 2;
            // 
            // txtVersion
            // 
            this.txtVersion.AllowedChars = global::BusinessObject.TextFormatter.TextFormatterBase.AllowedCharsDefault;
            this.txtVersion.AlwaysUpper = true;
            this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVersion.BackColor = System.Drawing.Color.White;
            this.txtVersion.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVersion.Border.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtVersion.Border.BorderColor = System.Drawing.Color.White;
            this.txtVersion.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVersion.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVersion.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtVersion.Border.Class = "";
            this.txtVersion.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(88)))), ((int)(((byte)(90)))));
            this.txtVersion.Location = new System.Drawing.Point(6, 3);
            this.txtVersion.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtVersion.MaxLength = 12;
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.BalloonTipText = null;
            this.txtVersion.Size = new System.Drawing.Size(243, 14);
            this.txtVersion.TabIndex = 13;
            // 
            // lblGeneration
            // 
            this.lblGeneration.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblGeneration.AutoSize = true;
            this.lblGeneration.BackgroundStyle.Class = "";
            this.lblGeneration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblGeneration.ForeColor = System.Drawing.Color.Black;
            this.lblGeneration.Location = new System.Drawing.Point(54, 97);
            this.lblGeneration.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblGeneration.Name = "lblGeneration";
            this.lblGeneration.Size = new System.Drawing.Size(62, 16);
            this.lblGeneration.TabIndex = 2;
            this.lblGeneration.Text = "Generation";
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblVolume.AutoSize = true;
            this.lblVolume.BackgroundStyle.Class = "";
            this.lblVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVolume.ForeColor = System.Drawing.Color.Black;
            this.lblVolume.Location = new System.Drawing.Point(54, 123);
            this.lblVolume.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(43, 16);
            this.lblVolume.TabIndex = 2;
            this.lblVolume.Text = "Volume";
            // 
            // tabcPipettor
            // 
            this.tabcPipettor.Controls.Add(this.tabPipettorPanelInformation);
            this.tabcPipettor.Controls.Add(this.tabPipettorPanelCustomProgram);
            this.tabcPipettor.Controls.Add(this.tabPipettorPanelServiceHistory);
            this.tabcPipettor.Controls.Add(this.tabPipettorPanelStartupPictures);
            this.tabcPipettor.Controls.Add(this.tabPipettorPanelFirmware);
            this.tabcPipettor.ControlBox.CloseBox.Name = "";
            this.tabcPipettor.ControlBox.MenuBox.Name = "";
            this.tabcPipettor.ControlBox.Name = "";
            this.tabcPipettor.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabcPipettor.ControlBox.MenuBox,
            this.tabcPipettor.ControlBox.CloseBox});
            this.tabcPipettor.ControlBox.Visible = false;
            this.tabcPipettor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcPipettor.FixedTabSize = new System.Drawing.Size(0, 40);
            this.tabcPipettor.Location = new System.Drawing.Point(0, 0);
            this.tabcPipettor.Margin = new System.Windows.Forms.Padding(0);
            this.tabcPipettor.Name = "tabcPipettor";
            this.tabcPipettor.ReorderTabsEnabled = false;
            this.tabcPipettor.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcPipettor.SelectedTabIndex = 0;
            this.tabcPipettor.Size = new System.Drawing.Size(738, 583);
            this.tabcPipettor.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabcPipettor.TabIndex = 2;
            this.tabcPipettor.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabcPipettor.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabPipettorInformation,
            this.tabPipettorCustomProgram,
            this.tabPipettorStartupPictures,
            this.tabPipettorServiceHistory,
            this.tabPipettorFirmware});
            this.tabcPipettor.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabcPipettor.Text = "superTabControl1";
            this.tabcPipettor.TextAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.tabcPipettor.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);
            // 
            // tabPipettorPanelInformation
            // 
            this.tabPipettorPanelInformation.AutoSize = true;
            this.tabPipettorPanelInformation.Controls.Add(this.grpIdentity);
            this.tabPipettorPanelInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPipettorPanelInformation.Location = new System.Drawing.Point(0, 42);
            this.tabPipettorPanelInformation.Name = "tabPipettorPanelInformation";
            superTabLinearGradientColorTable1.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            superTabPanelItemColorTable1.Background = superTabLinearGradientColorTable1;
            superTabPanelColorTable1.Default = superTabPanelItemColorTable1;
            this.tabPipettorPanelInformation.PanelColor = superTabPanelColorTable1;
            this.tabPipettorPanelInformation.Size = new System.Drawing.Size(738, 541);
            this.tabPipettorPanelInformation.TabIndex = 1;
            this.tabPipettorPanelInformation.TabItem = this.tabPipettorInformation;
            // 
            // tabPipettorInformation
            // 
            this.tabPipettorInformation.AttachedControl = this.tabPipettorPanelInformation;
            this.tabPipettorInformation.GlobalItem = false;
            this.tabPipettorInformation.Name = "tabPipettorInformation";
            this.tabPipettorInformation.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superTabLinearGradientColorTable2.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable1.Background = superTabLinearGradientColorTable2;
            superTabColorStates1.MouseOver = superTabItemStateColorTable1;
            superTabLinearGradientColorTable3.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable2.Background = superTabLinearGradientColorTable3;
            superTabColorStates1.Normal = superTabItemStateColorTable2;
            superTabLinearGradientColorTable4.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable3.Background = superTabLinearGradientColorTable4;
            superTabItemStateColorTable3.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates1.Selected = superTabItemStateColorTable3;
            superTabLinearGradientColorTable5.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable4.Background = superTabLinearGradientColorTable5;
            superTabItemStateColorTable4.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates1.SelectedMouseOver = superTabItemStateColorTable4;
            superTabItemColorTable1.Default = superTabColorStates1;
            this.tabPipettorInformation.TabColor = superTabItemColorTable1;
            this.tabPipettorInformation.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorInformation.Text = "Information";
            // 
            // tabPipettorPanelCustomProgram
            // 
            this.tabPipettorPanelCustomProgram.Controls.Add(this.pCustomProgramSimpleView);
            this.tabPipettorPanelCustomProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPipettorPanelCustomProgram.Location = new System.Drawing.Point(0, 42);
            this.tabPipettorPanelCustomProgram.Margin = new System.Windows.Forms.Padding(0);
            this.tabPipettorPanelCustomProgram.Name = "tabPipettorPanelCustomProgram";
            superTabLinearGradientColorTable6.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            superTabPanelItemColorTable2.Background = superTabLinearGradientColorTable6;
            superTabPanelColorTable2.Default = superTabPanelItemColorTable2;
            this.tabPipettorPanelCustomProgram.PanelColor = superTabPanelColorTable2;
            this.tabPipettorPanelCustomProgram.Size = new System.Drawing.Size(738, 541);
            this.tabPipettorPanelCustomProgram.TabIndex = 0;
            this.tabPipettorPanelCustomProgram.TabItem = this.tabPipettorCustomProgram;
            this.tabPipettorPanelCustomProgram.Visible = false;
            // 
            // pCustomProgramSimpleView
            // 
            this.pCustomProgramSimpleView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pCustomProgramSimpleView.Content = null;
            this.pCustomProgramSimpleView.ContentDock = System.Windows.Forms.DockStyle.Fill;
            this.pCustomProgramSimpleView.Location = new System.Drawing.Point(0, 0);
            this.pCustomProgramSimpleView.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.pCustomProgramSimpleView.Name = "pCustomProgramSimpleView";
            this.pCustomProgramSimpleView.Size = new System.Drawing.Size(736, 541);
            this.pCustomProgramSimpleView.TabIndex = 0;
            // 
            // tabPipettorCustomProgram
            // 
            this.tabPipettorCustomProgram.AttachedControl = this.tabPipettorPanelCustomProgram;
            this.tabPipettorCustomProgram.GlobalItem = false;
            this.tabPipettorCustomProgram.Name = "tabPipettorCustomProgram";
            this.tabPipettorCustomProgram.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superTabLinearGradientColorTable7.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable5.Background = superTabLinearGradientColorTable7;
            superTabColorStates2.MouseOver = superTabItemStateColorTable5;
            superTabLinearGradientColorTable8.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable6.Background = superTabLinearGradientColorTable8;
            superTabColorStates2.Normal = superTabItemStateColorTable6;
            superTabLinearGradientColorTable9.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable7.Background = superTabLinearGradientColorTable9;
            superTabItemStateColorTable7.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates2.Selected = superTabItemStateColorTable7;
            superTabLinearGradientColorTable10.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable8.Background = superTabLinearGradientColorTable10;
            superTabItemStateColorTable8.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates2.SelectedMouseOver = superTabItemStateColorTable8;
            superTabItemColorTable2.Default = superTabColorStates2;
            this.tabPipettorCustomProgram.TabColor = superTabItemColorTable2;
            this.tabPipettorCustomProgram.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorCustomProgram.Text = "Custom Program";
            // 
            // tabPipettorPanelServiceHistory
            // 
            this.tabPipettorPanelServiceHistory.Controls.Add(this.ehoServiceHistory);
            this.tabPipettorPanelServiceHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPipettorPanelServiceHistory.Location = new System.Drawing.Point(0, 42);
            this.tabPipettorPanelServiceHistory.Name = "tabPipettorPanelServiceHistory";
            superTabLinearGradientColorTable11.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            superTabPanelItemColorTable3.Background = superTabLinearGradientColorTable11;
            superTabPanelColorTable3.Default = superTabPanelItemColorTable3;
            this.tabPipettorPanelServiceHistory.PanelColor = superTabPanelColorTable3;
            this.tabPipettorPanelServiceHistory.Size = new System.Drawing.Size(738, 541);
            this.tabPipettorPanelServiceHistory.TabIndex = 0;
            this.tabPipettorPanelServiceHistory.TabItem = this.tabPipettorServiceHistory;
            this.tabPipettorPanelServiceHistory.Visible = false;
            // 
            // ehoServiceHistory
            // 
            this.ehoServiceHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ehoServiceHistory.Location = new System.Drawing.Point(0, 0);
            this.ehoServiceHistory.Name = "ehoServiceHistory";
            this.ehoServiceHistory.Size = new System.Drawing.Size(738, 541);
            this.ehoServiceHistory.TabIndex = 0;
            this.ehoServiceHistory.Text = "elementHost1";
            // 
            // tabPipettorServiceHistory
            // 
            this.tabPipettorServiceHistory.AttachedControl = this.tabPipettorPanelServiceHistory;
            this.tabPipettorServiceHistory.GlobalItem = false;
            this.tabPipettorServiceHistory.Name = "tabPipettorServiceHistory";
            this.tabPipettorServiceHistory.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superTabLinearGradientColorTable12.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable9.Background = superTabLinearGradientColorTable12;
            superTabColorStates3.MouseOver = superTabItemStateColorTable9;
            superTabLinearGradientColorTable13.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable10.Background = superTabLinearGradientColorTable13;
            superTabColorStates3.Normal = superTabItemStateColorTable10;
            superTabLinearGradientColorTable14.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable11.Background = superTabLinearGradientColorTable14;
            superTabItemStateColorTable11.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates3.Selected = superTabItemStateColorTable11;
            superTabLinearGradientColorTable15.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable12.Background = superTabLinearGradientColorTable15;
            superTabItemStateColorTable12.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates3.SelectedMouseOver = superTabItemStateColorTable12;
            superTabItemColorTable3.Default = superTabColorStates3;
            this.tabPipettorServiceHistory.TabColor = superTabItemColorTable3;
            this.tabPipettorServiceHistory.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorServiceHistory.Text = "Service History";
            // 
            // tabPipettorPanelStartupPictures
            // 
            this.tabPipettorPanelStartupPictures.Controls.Add(this.btnCustom1ToLibrary);
            this.tabPipettorPanelStartupPictures.Controls.Add(this.btnCustom2ToPipettor);
            this.tabPipettorPanelStartupPictures.Controls.Add(this.btnCustom2ToLibrary);
            this.tabPipettorPanelStartupPictures.Controls.Add(this.btnCustom1ToPipettor);
            this.tabPipettorPanelStartupPictures.Controls.Add(this.grpStartupPictureLibrary);
            this.tabPipettorPanelStartupPictures.Controls.Add(this.grpStartupDisplay);
            this.tabPipettorPanelStartupPictures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPipettorPanelStartupPictures.Location = new System.Drawing.Point(0, 0);
            this.tabPipettorPanelStartupPictures.Name = "tabPipettorPanelStartupPictures";
            this.tabPipettorPanelStartupPictures.Size = new System.Drawing.Size(738, 583);
            this.tabPipettorPanelStartupPictures.TabIndex = 0;
            this.tabPipettorPanelStartupPictures.TabItem = this.tabPipettorStartupPictures;
            // 
            // btnCustom1ToLibrary
            // 
            this.btnCustom1ToLibrary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustom1ToLibrary.AutoSize = true;
            this.btnCustom1ToLibrary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCustom1ToLibrary.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCustom1ToLibrary.CommandParameter = "1";
            this.btnCustom1ToLibrary.Image = global::GARTATEC.Images.Resources.Right_16x16;
            this.btnCustom1ToLibrary.Location = new System.Drawing.Point(216, 128);
            this.btnCustom1ToLibrary.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.btnCustom1ToLibrary.Name = "btnCustom1ToLibrary";
            this.btnCustom1ToLibrary.Size = new System.Drawing.Size(25, 22);
            this.btnCustom1ToLibrary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCustom1ToLibrary.TabIndex = 9;
            // 
            // btnCustom2ToPipettor
            // 
            this.btnCustom2ToPipettor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustom2ToPipettor.AutoSize = true;
            this.btnCustom2ToPipettor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCustom2ToPipettor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCustom2ToPipettor.CommandParameter = "2";
            this.btnCustom2ToPipettor.Image = global::GARTATEC.Images.Resources.Left_16x16;
            this.btnCustom2ToPipettor.Location = new System.Drawing.Point(216, 321);
            this.btnCustom2ToPipettor.Margin = new System.Windows.Forms.Padding(20, 15, 20, 3);
            this.btnCustom2ToPipettor.Name = "btnCustom2ToPipettor";
            this.btnCustom2ToPipettor.Size = new System.Drawing.Size(25, 22);
            this.btnCustom2ToPipettor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCustom2ToPipettor.TabIndex = 8;
            // 
            // btnCustom2ToLibrary
            // 
            this.btnCustom2ToLibrary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustom2ToLibrary.AutoSize = true;
            this.btnCustom2ToLibrary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCustom2ToLibrary.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCustom2ToLibrary.CommandParameter = "2";
            this.btnCustom2ToLibrary.Image = global::GARTATEC.Images.Resources.Right_16x16;
            this.btnCustom2ToLibrary.Location = new System.Drawing.Point(216, 281);
            this.btnCustom2ToLibrary.Margin = new System.Windows.Forms.Padding(20, 3, 20, 3);
            this.btnCustom2ToLibrary.Name = "btnCustom2ToLibrary";
            this.btnCustom2ToLibrary.Size = new System.Drawing.Size(25, 22);
            this.btnCustom2ToLibrary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCustom2ToLibrary.TabIndex = 7;
            // 
            // btnCustom1ToPipettor
            // 
            this.btnCustom1ToPipettor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCustom1ToPipettor.AutoSize = true;
            this.btnCustom1ToPipettor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCustom1ToPipettor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCustom1ToPipettor.CommandParameter = "1";
            this.btnCustom1ToPipettor.Image = global::GARTATEC.Images.Resources.Left_16x16;
            this.btnCustom1ToPipettor.Location = new System.Drawing.Point(216, 168);
            this.btnCustom1ToPipettor.Margin = new System.Windows.Forms.Padding(20, 15, 20, 3);
            this.btnCustom1ToPipettor.Name = "btnCustom1ToPipettor";
            this.btnCustom1ToPipettor.Size = new System.Drawing.Size(25, 22);
            this.btnCustom1ToPipettor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCustom1ToPipettor.TabIndex = 6;
            // 
            // grpStartupPictureLibrary
            // 
            this.grpStartupPictureLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpStartupPictureLibrary.BackColor = System.Drawing.Color.Transparent;
            this.grpStartupPictureLibrary.CanvasColor = System.Drawing.Color.Transparent;
            this.grpStartupPictureLibrary.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpStartupPictureLibrary.Controls.Add(this.lblLibrary);
            this.grpStartupPictureLibrary.Controls.Add(this.picbLibrary);
            this.grpStartupPictureLibrary.Controls.Add(this.grpStartupPictures);
            this.grpStartupPictureLibrary.Location = new System.Drawing.Point(271, 10);
            this.grpStartupPictureLibrary.Margin = new System.Windows.Forms.Padding(10);
            this.grpStartupPictureLibrary.MinimumSize = new System.Drawing.Size(457, 515);
            this.grpStartupPictureLibrary.Name = "grpStartupPictureLibrary";
            this.grpStartupPictureLibrary.Size = new System.Drawing.Size(457, 557);
            this.grpStartupPictureLibrary.Style.BackColor = System.Drawing.Color.FromArgb(255, 214, 157);
            this.grpStartupPictureLibrary.Style.BackColor2 = System.Drawing.Color.White;
            this.grpStartupPictureLibrary.Style.BackColorGradientAngle = 90;
            this.grpStartupPictureLibrary.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictureLibrary.Style.BorderBottomWidth = 2;
            this.grpStartupPictureLibrary.Style.BorderColor = System.Drawing.Color.FromArgb(255, 174, 0);
            this.grpStartupPictureLibrary.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictureLibrary.Style.BorderLeftWidth = 2;
            this.grpStartupPictureLibrary.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictureLibrary.Style.BorderRightWidth = 2;
            this.grpStartupPictureLibrary.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictureLibrary.Style.BorderTopWidth = 2;
            this.grpStartupPictureLibrary.Style.Class = "";
            this.grpStartupPictureLibrary.Style.CornerDiameter = 4;
            this.grpStartupPictureLibrary.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpStartupPictureLibrary.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpStartupPictureLibrary.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpStartupPictureLibrary.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpStartupPictureLibrary.StyleMouseDown.Class = "";
            this.grpStartupPictureLibrary.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupPictureLibrary.StyleMouseOver.Class = "";
            this.grpStartupPictureLibrary.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpStartupPictureLibrary.TabIndex = 5;
            // 
            // lblLibrary
            // 
            this.lblLibrary.BackColor = System.Drawing.Color.Transparent;
            this.lblLibrary.BackgroundStyle.Class = "";
            this.lblLibrary.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLibrary.Location = new System.Drawing.Point(60, 10);
            this.lblLibrary.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblLibrary.Name = "lblLibrary";
            this.lblLibrary.Size = new System.Drawing.Size(377, 48);
            this.lblLibrary.TabIndex = 35;
            this.lblLibrary.Text = "Library";
            // 
            // picbLibrary
            // 
            this.picbLibrary.BackColor = System.Drawing.Color.Transparent;
            this.picbLibrary.Location = new System.Drawing.Point(13, 18);
            this.picbLibrary.Margin = new System.Windows.Forms.Padding(10);
            this.picbLibrary.Name = "picbLibrary";
            this.picbLibrary.Size = new System.Drawing.Size(32, 32);
            this.picbLibrary.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbLibrary.TabIndex = 34;
            this.picbLibrary.TabStop = false;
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
            this.grpStartupPictures.Location = new System.Drawing.Point(10, 66);
            this.grpStartupPictures.Margin = new System.Windows.Forms.Padding(10, 60, 10, 20);
            this.grpStartupPictures.Name = "grpStartupPictures";
            this.grpStartupPictures.Size = new System.Drawing.Size(431, 425);
            this.grpStartupPictures.Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpStartupPictures.Style.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpStartupPictures.Style.BackColorGradientAngle = 90;
            this.grpStartupPictures.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupPictures.Style.BorderBottomWidth = 1;
            this.grpStartupPictures.Style.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpStartupPictures.Style.BorderColor2 = System.Drawing.Color.FromArgb(255, 174, 0);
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
            this.pcStartupDisplayContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcStartupDisplayContainer.Location = new System.Drawing.Point(0, 0);
            this.pcStartupDisplayContainer.Name = "pcStartupDisplayContainer";
            this.pcStartupDisplayContainer.Padding = new System.Windows.Forms.Padding(1);
            this.pcStartupDisplayContainer.SelectedImage = null;
            this.pcStartupDisplayContainer.SelectionColor = System.Drawing.SystemColors.Highlight;
            this.pcStartupDisplayContainer.Size = new System.Drawing.Size(429, 423);
            this.pcStartupDisplayContainer.TabIndex = 0;
            // 
            // grpStartupDisplay
            // 
            this.grpStartupDisplay.BackColor = System.Drawing.Color.Transparent;
            this.grpStartupDisplay.CanvasColor = System.Drawing.Color.Transparent;
            this.grpStartupDisplay.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpStartupDisplay.Controls.Add(this.btnReadStartupPicture);
            this.grpStartupDisplay.Controls.Add(this.grpCustom2);
            this.grpStartupDisplay.Controls.Add(this.grpCustom1);
            this.grpStartupDisplay.Controls.Add(this.picbPipettor);
            this.grpStartupDisplay.Controls.Add(this.btnWriteStartupDisplay);
            this.grpStartupDisplay.Location = new System.Drawing.Point(10, 10);
            this.grpStartupDisplay.Margin = new System.Windows.Forms.Padding(10);
            this.grpStartupDisplay.MinimumSize = new System.Drawing.Size(176, 515);
            this.grpStartupDisplay.Name = "grpStartupDisplay";
            this.grpStartupDisplay.Size = new System.Drawing.Size(176, 515);
            this.grpStartupDisplay.Style.BackColor = System.Drawing.Color.FromArgb(191, 228, 227);
            this.grpStartupDisplay.Style.BackColor2 = System.Drawing.Color.FromArgb(242, 249, 251);
            this.grpStartupDisplay.Style.BackColorGradientAngle = 90;
            this.grpStartupDisplay.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpStartupDisplay.Style.BorderBottomWidth = 2;
            this.grpStartupDisplay.Style.BorderColor = System.Drawing.Color.FromArgb(0, 149, 142);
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
            this.grpStartupDisplay.TabIndex = 3;
            // 
            // btnReadStartupPicture
            // 
            this.btnReadStartupPicture.AutoSize = true;
            this.btnReadStartupPicture.CommandParameter = "1";
            this.btnReadStartupPicture.Font = new System.Drawing.Font("Arial", 9F);
            this.btnReadStartupPicture.Image = global::GARTATEC.Images.Resources.Refresh_16x16;
            this.btnReadStartupPicture.ImageSize = new System.Drawing.Size(16, 16);
            this.btnReadStartupPicture.Location = new System.Drawing.Point(24, 384);
            this.btnReadStartupPicture.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnReadStartupPicture.Name = "btnReadStartupPicture";
            this.btnReadStartupPicture.Size = new System.Drawing.Size(125, 16);
            this.btnReadStartupPicture.TabIndex = 37;
            this.btnReadStartupPicture.Text = "Read from pipettor";
            // 
            // grpCustom2
            // 
            this.grpCustom2.BackColor = System.Drawing.Color.Transparent;
            this.grpCustom2.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCustom2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCustom2.Controls.Add(this.picbCustom2);
            this.grpCustom2.Location = new System.Drawing.Point(16, 221);
            this.grpCustom2.Margin = new System.Windows.Forms.Padding(10, 60, 10, 20);
            this.grpCustom2.Name = "grpCustom2";
            this.grpCustom2.Size = new System.Drawing.Size(138, 154);
            this.grpCustom2.Style.BackColor = System.Drawing.Color.Transparent;
            this.grpCustom2.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.grpCustom2.Style.BackColorGradientAngle = 90;
            this.grpCustom2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom2.Style.BorderBottomWidth = 2;
            this.grpCustom2.Style.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpCustom2.Style.BorderColor2 = System.Drawing.Color.FromArgb(0, 149, 142);
            this.grpCustom2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom2.Style.BorderLeftWidth = 2;
            this.grpCustom2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom2.Style.BorderRightWidth = 2;
            this.grpCustom2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom2.Style.BorderTopWidth = 2;
            this.grpCustom2.Style.Class = "";
            this.grpCustom2.Style.CornerDiameter = 1;
            this.grpCustom2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCustom2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCustom2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCustom2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCustom2.StyleMouseDown.Class = "";
            this.grpCustom2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCustom2.StyleMouseOver.Class = "";
            this.grpCustom2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCustom2.TabIndex = 36;
            this.grpCustom2.Text = "Custom 2";
            // 
            // picbCustom2
            // 
            this.picbCustom2.BackColor = System.Drawing.Color.White;
            this.picbCustom2.Location = new System.Drawing.Point(3, 3);
            this.picbCustom2.Name = "picbCustom2";
            this.picbCustom2.Size = new System.Drawing.Size(128, 128);
            this.picbCustom2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbCustom2.TabIndex = 0;
            this.picbCustom2.TabStop = false;
            // 
            // grpCustom1
            // 
            this.grpCustom1.BackColor = System.Drawing.Color.Transparent;
            this.grpCustom1.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCustom1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpCustom1.Controls.Add(this.picbCustom1);
            this.grpCustom1.Location = new System.Drawing.Point(16, 60);
            this.grpCustom1.Margin = new System.Windows.Forms.Padding(10, 60, 10, 20);
            this.grpCustom1.Name = "grpCustom1";
            this.grpCustom1.Size = new System.Drawing.Size(138, 154);
            this.grpCustom1.Style.BackColor = System.Drawing.Color.Transparent;
            this.grpCustom1.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.grpCustom1.Style.BackColorGradientAngle = 90;
            this.grpCustom1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom1.Style.BorderBottomWidth = 2;
            this.grpCustom1.Style.BorderColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grpCustom1.Style.BorderColor2 = System.Drawing.Color.FromArgb(0, 149, 142);
            this.grpCustom1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom1.Style.BorderLeftWidth = 2;
            this.grpCustom1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom1.Style.BorderRightWidth = 2;
            this.grpCustom1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCustom1.Style.BorderTopWidth = 2;
            this.grpCustom1.Style.Class = "";
            this.grpCustom1.Style.CornerDiameter = 1;
            this.grpCustom1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCustom1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCustom1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpCustom1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCustom1.StyleMouseDown.Class = "";
            this.grpCustom1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCustom1.StyleMouseOver.Class = "";
            this.grpCustom1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCustom1.TabIndex = 35;
            this.grpCustom1.Text = "Custom 1";
            // 
            // picbCustom1
            // 
            this.picbCustom1.BackColor = System.Drawing.Color.White;
            this.picbCustom1.Location = new System.Drawing.Point(3, 3);
            this.picbCustom1.Name = "picbCustom1";
            this.picbCustom1.Size = new System.Drawing.Size(128, 128);
            this.picbCustom1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbCustom1.TabIndex = 0;
            this.picbCustom1.TabStop = false;
            // 
            // picbPipettor
            // 
            this.picbPipettor.BackColor = System.Drawing.Color.Transparent;
            this.picbPipettor.Location = new System.Drawing.Point(10, 10);
            this.picbPipettor.Margin = new System.Windows.Forms.Padding(10);
            this.picbPipettor.Name = "picbPipettor";
            this.picbPipettor.Size = new System.Drawing.Size(40, 43);
            this.picbPipettor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picbPipettor.TabIndex = 34;
            this.picbPipettor.TabStop = false;
            // 
            // btnWriteStartupDisplay
            // 
            this.btnWriteStartupDisplay.AutoSize = true;
            this.btnWriteStartupDisplay.CommandParameter = "";
            this.btnWriteStartupDisplay.Font = new System.Drawing.Font("Arial", 9F);
            this.btnWriteStartupDisplay.Image = global::GARTATEC.Images.Resources.Upload_16x16;
            this.btnWriteStartupDisplay.ImageSize = new System.Drawing.Size(16, 16);
            this.btnWriteStartupDisplay.Location = new System.Drawing.Point(50, 22);
            this.btnWriteStartupDisplay.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnWriteStartupDisplay.Name = "btnWriteStartupDisplay";
            this.btnWriteStartupDisplay.Size = new System.Drawing.Size(110, 16);
            this.btnWriteStartupDisplay.TabIndex = 11;
            this.btnWriteStartupDisplay.Text = "Write to pipettor";
            // 
            // tabPipettorStartupPictures
            // 
            this.tabPipettorStartupPictures.AttachedControl = this.tabPipettorPanelStartupPictures;
            this.tabPipettorStartupPictures.GlobalItem = false;
            this.tabPipettorStartupPictures.Name = "tabPipettorStartupPictures";
            this.tabPipettorStartupPictures.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            superTabLinearGradientColorTable16.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable13.Background = superTabLinearGradientColorTable16;
            superTabColorStates4.MouseOver = superTabItemStateColorTable13;
            superTabLinearGradientColorTable17.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable14.Background = superTabLinearGradientColorTable17;
            superTabColorStates4.Normal = superTabItemStateColorTable14;
            superTabLinearGradientColorTable18.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable15.Background = superTabLinearGradientColorTable18;
            superTabItemStateColorTable15.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates4.Selected = superTabItemStateColorTable15;
            superTabLinearGradientColorTable19.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable16.Background = superTabLinearGradientColorTable19;
            superTabItemStateColorTable16.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates4.SelectedMouseOver = superTabItemStateColorTable16;
            superTabItemColorTable4.Default = superTabColorStates4;
            this.tabPipettorStartupPictures.TabColor = superTabItemColorTable4;
            this.tabPipettorStartupPictures.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorStartupPictures.Text = "Startup display";
            // 
            // tabPipettorPanelFirmware
            // 
            this.tabPipettorPanelFirmware.Controls.Add(this.grpFirmware);
            this.tabPipettorPanelFirmware.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPipettorPanelFirmware.Location = new System.Drawing.Point(0, 0);
            this.tabPipettorPanelFirmware.Name = "tabPipettorPanelFirmware";
            superTabLinearGradientColorTable20.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White};
            superTabPanelItemColorTable4.Background = superTabLinearGradientColorTable20;
            superTabPanelColorTable4.Default = superTabPanelItemColorTable4;
            this.tabPipettorPanelFirmware.PanelColor = superTabPanelColorTable4;
            this.tabPipettorPanelFirmware.Size = new System.Drawing.Size(738, 583);
            this.tabPipettorPanelFirmware.TabIndex = 0;
            this.tabPipettorPanelFirmware.TabItem = this.tabPipettorFirmware;
            // 
            // grpFirmware
            // 
            this.grpFirmware.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpFirmware.BackColor = System.Drawing.Color.White;
            this.grpFirmware.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpFirmware.Controls.Add(this.rbtnBaseUnit);
            this.grpFirmware.Controls.Add(this.rbtnControlUnit);
            this.grpFirmware.Controls.Add(this.pbarProgress);
            this.grpFirmware.Controls.Add(this.lblProgress);
            this.grpFirmware.Controls.Add(this.lblFirmwareUpgradeInfo);
            this.grpFirmware.Controls.Add(this.txtFirmwareNew);
            this.grpFirmware.Controls.Add(this.btnFirmwareUpgrade);
            this.grpFirmware.Controls.Add(this.btnFirmwareOpen);
            this.grpFirmware.Controls.Add(this.lblFirmwareNew);
            this.grpFirmware.Controls.Add(this.lblFirmwareInstalled);
            this.grpFirmware.Controls.Add(this.txtFirmwareInstalled);
            this.grpFirmware.Location = new System.Drawing.Point(10, 10);
            this.grpFirmware.Margin = new System.Windows.Forms.Padding(10);
            this.grpFirmware.Name = "grpFirmware";
            this.grpFirmware.Size = new System.Drawing.Size(718, 300);
            this.grpFirmware.Style.BackColor = System.Drawing.Color.FromArgb(191, 228, 227);
            this.grpFirmware.Style.BackColor2 = System.Drawing.Color.FromArgb(242, 249, 251);
            this.grpFirmware.Style.BackColorGradientAngle = 90;
            this.grpFirmware.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFirmware.Style.BorderBottomWidth = 2;
            this.grpFirmware.Style.BorderColor = System.Drawing.Color.FromArgb(0, 149, 142);
            this.grpFirmware.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFirmware.Style.BorderLeftWidth = 2;
            this.grpFirmware.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFirmware.Style.BorderRightWidth = 2;
            this.grpFirmware.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFirmware.Style.BorderTopWidth = 2;
            this.grpFirmware.Style.Class = "";
            this.grpFirmware.Style.CornerDiameter = 4;
            this.grpFirmware.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFirmware.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpFirmware.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFirmware.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpFirmware.StyleMouseDown.Class = "";
            this.grpFirmware.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFirmware.StyleMouseOver.Class = "";
            this.grpFirmware.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFirmware.TabIndex = 3;
            // 
            // rbtnBaseUnit
            // 
            this.rbtnBaseUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbtnBaseUnit.AutoSize = true;
            this.rbtnBaseUnit.BackColor = System.Drawing.Color.Transparent;
            this.rbtnBaseUnit.BackgroundStyle.Class = "";
            this.rbtnBaseUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnBaseUnit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnBaseUnit.Location = new System.Drawing.Point(489, 47);
            this.rbtnBaseUnit.Name = "rbtnBaseUnit";
            this.rbtnBaseUnit.Size = new System.Drawing.Size(73, 16);
            this.rbtnBaseUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnBaseUnit.TabIndex = 20;
            this.rbtnBaseUnit.Text = "Base unit";
            // 
            // rbtnControlUnit
            // 
            this.rbtnControlUnit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbtnControlUnit.AutoSize = true;
            this.rbtnControlUnit.BackColor = System.Drawing.Color.Transparent;
            this.rbtnControlUnit.BackgroundStyle.Class = "";
            this.rbtnControlUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnControlUnit.Checked = true;
            this.rbtnControlUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtnControlUnit.CheckValue = "Y";
            this.rbtnControlUnit.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnControlUnit.Location = new System.Drawing.Point(489, 20);
            this.rbtnControlUnit.Name = "rbtnControlUnit";
            this.rbtnControlUnit.Size = new System.Drawing.Size(84, 16);
            this.rbtnControlUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnControlUnit.TabIndex = 19;
            this.rbtnControlUnit.Text = "Control unit";
            // 
            // pbarProgress
            // 
            this.pbarProgress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbarProgress.BackgroundStyle.Class = "";
            this.pbarProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbarProgress.Location = new System.Drawing.Point(136, 195);
            this.pbarProgress.Margin = new System.Windows.Forms.Padding(143, 3, 143, 3);
            this.pbarProgress.Name = "pbarProgress";
            this.pbarProgress.Size = new System.Drawing.Size(441, 25);
            this.pbarProgress.TabIndex = 18;
            this.pbarProgress.Text = "progressBarX2";
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblProgress.AutoSize = true;
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.BackgroundStyle.Class = "";
            this.lblProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgress.Location = new System.Drawing.Point(136, 173);
            this.lblProgress.Margin = new System.Windows.Forms.Padding(143, 3, 143, 3);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(61, 16);
            this.lblProgress.TabIndex = 15;
            this.lblProgress.Text = "Progress...";
            // 
            // lblFirmwareUpgradeInfo
            // 
            this.lblFirmwareUpgradeInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFirmwareUpgradeInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareUpgradeInfo.BackgroundStyle.Class = "";
            this.lblFirmwareUpgradeInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirmwareUpgradeInfo.ForeColor = System.Drawing.Color.Red;
            this.lblFirmwareUpgradeInfo.Location = new System.Drawing.Point(136, 105);
            this.lblFirmwareUpgradeInfo.Margin = new System.Windows.Forms.Padding(143, 3, 143, 3);
            this.lblFirmwareUpgradeInfo.Name = "lblFirmwareUpgradeInfo";
            this.lblFirmwareUpgradeInfo.Size = new System.Drawing.Size(441, 62);
            this.lblFirmwareUpgradeInfo.TabIndex = 14;
            this.lblFirmwareUpgradeInfo.Text = "Do not turn off computer, exit GARTATEC, disconnect or use pipettor and follow the" +
    " instructions displayed.";
            this.lblFirmwareUpgradeInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblFirmwareUpgradeInfo.WordWrap = true;
            // 
            // txtFirmwareNew
            // 
            this.txtFirmwareNew.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtFirmwareNew.BackColor = System.Drawing.Color.White;
            this.txtFirmwareNew.Border.Class = "TextBoxBorder";
            this.txtFirmwareNew.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFirmwareNew.Location = new System.Drawing.Point(255, 47);
            this.txtFirmwareNew.Margin = new System.Windows.Forms.Padding(15, 3, 25, 3);
            this.txtFirmwareNew.Name = "txtFirmwareNew";
            this.txtFirmwareNew.ReadOnly = true;
            this.txtFirmwareNew.Size = new System.Drawing.Size(40, 21);
            this.txtFirmwareNew.TabIndex = 13;
            this.txtFirmwareNew.Text = "2.78";
            this.txtFirmwareNew.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnFirmwareUpgrade
            // 
            this.btnFirmwareUpgrade.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFirmwareUpgrade.AutoSize = true;
            this.btnFirmwareUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.btnFirmwareUpgrade.Image = global::GARTATEC.Images.Resources.Refresh_16x16;
            this.btnFirmwareUpgrade.ImageSize = new System.Drawing.Size(16, 16);
            this.btnFirmwareUpgrade.Location = new System.Drawing.Point(136, 258);
            this.btnFirmwareUpgrade.Margin = new System.Windows.Forms.Padding(20, 3, 3, 20);
            this.btnFirmwareUpgrade.Name = "btnFirmwareUpgrade";
            this.btnFirmwareUpgrade.Size = new System.Drawing.Size(97, 16);
            this.btnFirmwareUpgrade.TabIndex = 12;
            this.btnFirmwareUpgrade.Text = "Start upgrade";
            // 
            // btnFirmwareOpen
            // 
            this.btnFirmwareOpen.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFirmwareOpen.AutoSize = true;
            this.btnFirmwareOpen.BackColor = System.Drawing.Color.Transparent;
            this.btnFirmwareOpen.Image = global::GARTATEC.Images.Resources.Open_16x16;
            this.btnFirmwareOpen.ImageSize = new System.Drawing.Size(16, 16);
            this.btnFirmwareOpen.Location = new System.Drawing.Point(315, 48);
            this.btnFirmwareOpen.Margin = new System.Windows.Forms.Padding(10, 20, 3, 3);
            this.btnFirmwareOpen.Name = "btnFirmwareOpen";
            this.btnFirmwareOpen.Size = new System.Drawing.Size(57, 16);
            this.btnFirmwareOpen.TabIndex = 11;
            this.btnFirmwareOpen.Text = "Select";
            // 
            // lblFirmwareNew
            // 
            this.lblFirmwareNew.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFirmwareNew.AutoSize = true;
            this.lblFirmwareNew.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareNew.BackgroundStyle.Class = "";
            this.lblFirmwareNew.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirmwareNew.Location = new System.Drawing.Point(136, 48);
            this.lblFirmwareNew.Margin = new System.Windows.Forms.Padding(143, 3, 3, 3);
            this.lblFirmwareNew.Name = "lblFirmwareNew";
            this.lblFirmwareNew.Size = new System.Drawing.Size(80, 16);
            this.lblFirmwareNew.TabIndex = 10;
            this.lblFirmwareNew.Text = "New Firmware";
            // 
            // lblFirmwareInstalled
            // 
            this.lblFirmwareInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblFirmwareInstalled.AutoSize = true;
            this.lblFirmwareInstalled.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmwareInstalled.BackgroundStyle.Class = "";
            this.lblFirmwareInstalled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFirmwareInstalled.Location = new System.Drawing.Point(136, 21);
            this.lblFirmwareInstalled.Margin = new System.Windows.Forms.Padding(143, 20, 3, 3);
            this.lblFirmwareInstalled.Name = "lblFirmwareInstalled";
            this.lblFirmwareInstalled.Size = new System.Drawing.Size(101, 16);
            this.lblFirmwareInstalled.TabIndex = 9;
            this.lblFirmwareInstalled.Text = "Installed Firmware";
            // 
            // txtFirmwareInstalled
            // 
            this.txtFirmwareInstalled.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtFirmwareInstalled.BackColor = System.Drawing.Color.White;
            this.txtFirmwareInstalled.Border.Class = "TextBoxBorder";
            this.txtFirmwareInstalled.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFirmwareInstalled.Location = new System.Drawing.Point(255, 20);
            this.txtFirmwareInstalled.Margin = new System.Windows.Forms.Padding(15, 3, 25, 3);
            this.txtFirmwareInstalled.Name = "txtFirmwareInstalled";
            this.txtFirmwareInstalled.ReadOnly = true;
            this.txtFirmwareInstalled.Size = new System.Drawing.Size(40, 21);
            this.txtFirmwareInstalled.TabIndex = 4;
            this.txtFirmwareInstalled.Text = "2.77";
            this.txtFirmwareInstalled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPipettorFirmware
            // 
            this.tabPipettorFirmware.AttachedControl = this.tabPipettorPanelFirmware;
            this.tabPipettorFirmware.GlobalItem = false;
            this.tabPipettorFirmware.Name = "tabPipettorFirmware";
            this.tabPipettorFirmware.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorFirmware.Stretch = true;
            superTabLinearGradientColorTable21.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable17.Background = superTabLinearGradientColorTable21;
            superTabColorStates5.MouseOver = superTabItemStateColorTable17;
            superTabLinearGradientColorTable22.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.White,
            System.Drawing.Color.FromArgb(226, 230, 236)};
            superTabItemStateColorTable18.Background = superTabLinearGradientColorTable22;
            superTabColorStates5.Normal = superTabItemStateColorTable18;
            superTabLinearGradientColorTable23.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable19.Background = superTabLinearGradientColorTable23;
            superTabItemStateColorTable19.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates5.Selected = superTabItemStateColorTable19;
            superTabLinearGradientColorTable24.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(226, 230, 236),
            System.Drawing.Color.White};
            superTabItemStateColorTable20.Background = superTabLinearGradientColorTable24;
            superTabItemStateColorTable20.Text = System.Drawing.Color.FromArgb(0, 149, 142);
            superTabColorStates5.SelectedMouseOver = superTabItemStateColorTable20;
            superTabItemColorTable5.Default = superTabColorStates5;
            this.tabPipettorFirmware.TabColor = superTabItemColorTable5;
            this.tabPipettorFirmware.TabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPipettorFirmware.Text = "Firmware";
            // 
            // lblEntryTime
            // 
            this.lblEntryTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEntryTime.AutoSize = true;
            this.lblEntryTime.BackgroundStyle.Class = "";
            this.lblEntryTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEntryTime.Font = new System.Drawing.Font("Arial", 7F);
            this.lblEntryTime.Location = new System.Drawing.Point(73, 10);
            this.lblEntryTime.Name = "lblEntryTime";
            this.lblEntryTime.TabIndex = 6;
            // 
            // PipetteView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabcPipettor);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PipetteView";
            this.Size = new System.Drawing.Size(738, 583);
            this.grpIdentity.ResumeLayout(false);
            this.grpIdentity.PerformLayout();
            this.panelEx6.ResumeLayout(false);
            this.panelEx11.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbModel)).EndInit();
            this.panelEx4.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabcPipettor)).EndInit();
            this.tabcPipettor.ResumeLayout(false);
            this.tabcPipettor.PerformLayout();
            this.tabPipettorPanelInformation.ResumeLayout(false);
            this.tabPipettorPanelInformation.PerformLayout();
            this.tabPipettorPanelCustomProgram.ResumeLayout(false);
            this.tabPipettorPanelServiceHistory.ResumeLayout(false);
            this.tabPipettorPanelStartupPictures.ResumeLayout(false);
            this.tabPipettorPanelStartupPictures.PerformLayout();
            this.grpStartupPictureLibrary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbLibrary)).EndInit();
            this.grpStartupPictures.ResumeLayout(false);
            this.grpStartupDisplay.ResumeLayout(false);
            this.grpStartupDisplay.PerformLayout();
            this.grpCustom2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbCustom2)).EndInit();
            this.grpCustom1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picbCustom1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbPipettor)).EndInit();
            this.tabPipettorPanelFirmware.ResumeLayout(false);
            this.grpFirmware.ResumeLayout(false);
            this.grpFirmware.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
