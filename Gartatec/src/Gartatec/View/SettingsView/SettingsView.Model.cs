#region Using Directives
// General


using System.Collections.Generic;
using System.ComponentModel;
using HardwareInterface.SerialPorts;

using System.Windows.Forms;
using DevComponents.DotNetBar;
#endregion


namespace GARTATEC.View.SettingsView
{
    /// <summary>
    /// Backs the settings view: the COM-port list, whose changes rewrite the stored serial-port
    /// blacklist, the language choice commands, a hidden refresh command, and service-function
    /// visibility gated by a service code. Commands are created lazily on first read, with their
    /// checked state taken from the configuration at that moment.
    /// </summary>
    internal class SettingsViewModel : ViewModel
    {
        #region Fields

        /// <summary>
        /// OnServiceCodeTextChanged compares the text box against this with an ordinal, exact
        /// match, so extra whitespace or a different length fails.
        /// </summary>
        private const string ServiceCode = "9147";

        private BindingSource _comPorts;
        private bool _enabled;

        // Language
        private Command _languageEnglishCommand;
        private Command _languageGermanCommand;
        private Command _languageFrenchCommand;
        private Command _languageItalianCommand;
        private Command _languageSpanishCommand;

        // Refresh
        private Command _refreshCommand;

        // Service
        private Command _notVisibleCommand;
        private Command _visibleCommand;
        /// <summary>
        /// Last value taken from a checked service-function command; false until one executes, so a
        /// wrong code disables the view from the start.
        /// </summary>
        private bool _visible;

        // ServiceCode
        bool _serviceCodeOk;

        #endregion // Fields

        #region Construction and Initialization

        public SettingsViewModel(ApplicationController context) : base(context) { }

        /// <summary>
        /// Group titles and the refresh text come from LanguageManager, while each language name is
        /// written in its own language so it stays recognisable whatever UI language is active.
        /// </summary>
        public override void SetLanguage()
        {
            ComPortGroupBoxText = LanguageManager[(int)LocalizationManager.Kind.COMPortGroupBoxText];
            LanguageGroupBoxText = LanguageManager[(int)LocalizationManager.Kind.LanguageGroupBoxText];

            LanguageEnglishCommand.Text = "English";
            LanguageGermanCommand.Text = "Deutsch";
            LanguageFrenchCommand.Text = "Français";
            LanguageItalianCommand.Text = "Italiano ";
            LanguageSpanishCommand.Text = "Español";

            RefreshCommand.Text = LanguageManager[(int)LocalizationManager.Kind.RefreshSettingsCommand];
        }

        #endregion // Construction and Intialization

        #region Public Interface

        #region COM-Port related declarations

        // COM-Port GroupBox
        public BindingSource ComPorts
        {
            get
            {
                // The list-change handlers are attached only here, together with the first
                // creation of the binding, so they are subscribed exactly once and only after the
                // first read.
                if (this._comPorts == null)
                {
                    // An empty data member binds the BindingSource to the Ports list itself.
                    this._comPorts = new BindingSource(this.Context.ComPortManager.Ports, string.Empty);
                    this.Context.ComPortManager.Ports.ListChanging += this.OnPortsListChanging;
                    this.Context.ComPortManager.Ports.ListChanged += this.OnPortsListChanged;
                }
                return this._comPorts;
            }
        }


        private void OnPortsListChanging(object sender, BusinessObject.HelperClasses.ListChangingEventArgs<global::HardwareInterface.IPortInformation> e)
        {
            // A Remove_All only refreshes the bindings and returns without the wait cursor. Every
            // other pending change shows the wait cursor, which OnPortsListChanged restores.
            if (e.ListChangingType == BusinessObject.HelperClasses.ListChangingType.Remove_All)
            {
                this.ComPorts.ResetBindings(false);
                return;
            }
            this.Context.MainViewModel.Cursor = Cursors.WaitCursor;
        }

        private void OnPortsListChanged(object sender, ListChangedEventArgs e)
        {
            // Reset notifications skip both the blacklist rewrite and the cursor restore.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                return;
            }
            // Stores every port that is not in use. For example, COM1 in use and COM3 not in use
            // gives a blacklist of just COM3.
            ApplicationController.Configuration.SerialPortBlackList = this.GetBlackList();
            this.Context.MainViewModel.Cursor = Cursors.Default;
        }

        private List<string> GetBlackList()
        {
            var blackList = new List<string>();

            // The foreach casts each entry, so every item in Ports must be a PortInformationRS232,
            // or an InvalidCastException is thrown.
            foreach (PortInformationRS232 comPort in this.ComPorts)
            {
                if (!comPort.InUse)
                {
                    blackList.Add(comPort.PortName);
                }
            }
            return blackList;
        }

        // COM-Port GroupBox
        private string _comPortGroupBoxText = string.Empty;
        public string ComPortGroupBoxText
        {
            get { return this._comPortGroupBoxText; }
            set { this.Set(ref this._comPortGroupBoxText, value, "ComPortGroupBoxText"); }
        }

        #endregion // COM-Port related declarations

        #region Language related declarations

        // Language Groupbox

        private string _languageGroupBoxText = string.Empty;
        public string LanguageGroupBoxText
        {
            get { return this._languageGroupBoxText; }
            set { this.Set(ref this._languageGroupBoxText, value, "LanguageGroupBoxText"); }
        }

        // Language Commands
        public Command LanguageEnglishCommand
        {
            get
            {
                if (this._languageEnglishCommand == null)
                {
                    // English is the only language command created enabled; the other four start
                    // with Enabled set to false.
                    this._languageEnglishCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.Language == LocalizationManager.Languages.English,
                    };
                    this._languageEnglishCommand.Executed += this.OnLanguageCommandExecuted;
                }
                return this._languageEnglishCommand;
            }
        }

        public Command LanguageGermanCommand
        {
            get
            {
                if (this._languageGermanCommand == null)
                {
                    this._languageGermanCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.Language == LocalizationManager.Languages.German,
                        Enabled = false
                    };
                    this._languageGermanCommand.Executed += this.OnLanguageCommandExecuted;
                }
                return this._languageGermanCommand;
            }
        }
        public Command LanguageFrenchCommand
        {
            get
            {
                if (this._languageFrenchCommand == null)
                {
                    this._languageFrenchCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.Language == LocalizationManager.Languages.French,
                        Enabled = false
                    };
                    this._languageFrenchCommand.Executed += this.OnLanguageCommandExecuted;
                }
                return this._languageFrenchCommand;
            }
        }

        public Command LanguageItalianCommand
        {
            get
            {
                if (this._languageItalianCommand == null)
                {
                    this._languageItalianCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.Language == LocalizationManager.Languages.Italian,
                        Enabled = false
                    };
                    this._languageItalianCommand.Executed += this.OnLanguageCommandExecuted;
                }
                return this._languageItalianCommand;
            }
        }

        public Command LanguageSpanishCommand
        {
            get
            {
                if (this._languageSpanishCommand == null)
                {
                    this._languageSpanishCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.Language == LocalizationManager.Languages.Spanish,
                        Enabled = false

                    };
                    this._languageSpanishCommand.Executed += this.OnLanguageCommandExecuted;
                }
                return this._languageSpanishCommand;
            }
        }


        private void OnLanguageCommandExecuted(object sender, System.EventArgs e)
        {
            // Only a checked ICommandSource proceeds, so the unchecking of the previous choice
            // does nothing. CommandParameter must be a Languages value, or the cast throws.
            if (!(sender is ICommandSource item) || !item.Command.Checked)
            {
                return;
            }
            // The stored configuration is written before the live LanguageManager switches.
            ApplicationController.Configuration.Language = (LocalizationManager.Languages)item.CommandParameter;
            this.Context.LanguageManager.Language = (LocalizationManager.Languages)item.CommandParameter;
        }

        #endregion // Language related declarations

        #region Refresh related declarations

        // Refresh
        public Command RefreshCommand
        {
            get
            {
                if (this._refreshCommand == null)
                {
                    // Hidden by default; it is only reachable once something sets Visible to true.
                    this._refreshCommand = new Command
                    {
                        Visible = false
                    };
                    this._refreshCommand.Executed += this.OnRefreshCommandExecuted;
                }
                return this._refreshCommand;
            }
        }

        private void OnRefreshCommandExecuted(object sender, System.EventArgs e)
        {
            // The wait cursor surrounds a synchronous resynchronisation that passes the stored
            // blacklist to ComPortManager.
            this.Context.MainViewModel.Cursor = Cursors.WaitCursor;
            this.Context.ComPortManager.SynchronizePorts(ApplicationController.Configuration.SerialPortBlackList);
            this.Context.MainViewModel.Cursor = Cursors.Default;
        }

        #endregion // Refresh related declarations

        #region Service related declarations

        // Service
        public Command NotVisibleCommand
        {
            get
            {
                if (this._notVisibleCommand == null)
                {
                    // Checked is the inverse of VisibleCommand's, so at creation exactly one of
                    // the pair is checked.
                    this._notVisibleCommand = new Command
                    {
                        Checked = !ApplicationController.Configuration.ServiceFunctionsVisible,
                    };
                    this._notVisibleCommand.Executed += this.OnServiceFunctionCommandExecuted;
                }
                return this._notVisibleCommand;
            }
        }

        public Command VisibleCommand
        {
            get
            {
                if (this._visibleCommand == null)
                {
                    this._visibleCommand = new Command
                    {
                        Checked = ApplicationController.Configuration.ServiceFunctionsVisible,
                    };
                    this._visibleCommand.Executed += this.OnServiceFunctionCommandExecuted;
                }
                return this._visibleCommand;
            }
        }

        private void OnServiceFunctionCommandExecuted(object sender, System.EventArgs e)
        {
            // As with the language commands, only the checked sender is handled, and its
            // CommandParameter must be a bool.
            if (!(sender is ICommandSource item) || !item.Command.Checked)
            {
                return;
            }

            this._visible = (bool)item.CommandParameter;

            // service code check
            if (!this._serviceCodeOk && !this._visible)
            {
                this.Enabled = false;
            }

            // Persists the choice and shows or hides the main menu's service entry right away.
            ApplicationController.Configuration.ServiceFunctionsVisible = this._visible;

            this.Context.MainViewModel.MenuServiceCommand.Visible = this._visible;
        }

        public void OnServiceCodeTextChanged(object sender, System.EventArgs e)
        {
            if (!(sender is TextBox item))
            {
                return;
            }

            this._serviceCodeOk = string.CompareOrdinal(item.Text, SettingsViewModel.ServiceCode) == 0;
            // Enabled becomes true when the code matches or service functions are currently
            // visible. For example, with _visible false, a wrong code gives false and the correct
            // code gives true.
            if (!this._serviceCodeOk && !this._visible)
            {
                this.Enabled = false;
                return;
            }
            this.Enabled = true;
        }

        #endregion // Service related declarations

        #endregion // Public Interface

        #region Control Creation

        protected override System.Windows.Forms.Control CreateView()
        {
            return new SettingsView(this);
        }

        /// <summary>
        /// Written only by the two service handlers; Set raises the change so bindings update.
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set { this.Set(ref this._enabled, value, "Enabled"); }
        }

        #endregion // Control Creation
    }
}
