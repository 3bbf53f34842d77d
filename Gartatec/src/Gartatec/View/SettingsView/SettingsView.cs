/*
 * Builds the settings screen and hands every user action to a SettingsViewModel. The constructor
 * ties the port grid to the view model's ComPorts list with three columns it defines itself, binds
 * label text and the Enabled state of the two service radio buttons to view-model properties, and
 * gives each language, visibility and refresh control a view-model command.
 * OnComPortsCellContentClick commits check-box edits at once. ApplyStyle replaces the designer's
 * colours with those from the application configuration.
 */
using NLog;
using GARTATEC.Config;
using System.Windows.Forms;

namespace GARTATEC.View.SettingsView
{
    public partial class SettingsView : UserControl
    {
        #region Properties
        private SettingsViewModel DataContext { get; set; }
        #endregion

        #region Constructor
        internal SettingsView(SettingsViewModel dataContext)
        {
            // Must run first: every control used below is created here.
            InitializeComponent();

            DataContext = dataContext;
            // Runs after InitializeComponent so the configured colours replace the designer's
            // colours.
            ApplyStyle(ApplicationController.Configuration);

            // Set before DataSource, so the grid shows only the three columns added below and none
            // generated from the bound items' properties.
            dgvComPorts.AutoGenerateColumns = false;
            dgvComPorts.DataSource = DataContext.ComPorts;

            // The only editable column; it writes the check state back to the item's InUse
            // property.
            dgvComPorts.Columns.Add(new DataGridViewCheckBoxColumn()
            {
                DataPropertyName = "InUse",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader,
            });
            // Port name and description are display-only.
            dgvComPorts.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "PortName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader,
                ReadOnly = true
            });
            // Fill gives the description whatever width the first two columns leave.
            dgvComPorts.Columns.Add(new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Description",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            });
            dgvComPorts.CellContentClick += OnComPortsCellContentClick;
            // An empty handler keeps the grid from showing its default error dialog when a cell
            // value cannot be formatted or parsed.
            dgvComPorts.DataError += (sender, args) => { };

            //lblComPorts data context
            lblComPorts.DataBindings.Add(new System.Windows.Forms.Binding("Text", DataContext, "ComPortGroupBoxText") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });

            //lblLanguage data context
            lblLanguage.DataBindings.Add(new System.Windows.Forms.Binding("Text", DataContext, "LanguageGroupBoxText") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });

            //english checkbox data context
            ckbLanguageEnglish.CommandParameter = LocalizationManager.Languages.English;
            // Each language button has its own command and passes its language as the parameter.
            ckbLanguageEnglish.Command = DataContext.LanguageEnglishCommand;

            //german checkbox data context
            ckbLanguageGerman.CommandParameter = LocalizationManager.Languages.German;
            ckbLanguageGerman.Command = DataContext.LanguageGermanCommand;

            //french checkbox data context
            ckbLanguageFrench.CommandParameter = LocalizationManager.Languages.French;
            ckbLanguageFrench.Command = DataContext.LanguageFrenchCommand;

            //Italian checkbox data context
            ckbLanguageItalian.CommandParameter = LocalizationManager.Languages.Italian;
            ckbLanguageItalian.Command = DataContext.LanguageItalianCommand;

            //Spanish checkbox data context
            ckbLanguageSpanish.CommandParameter = LocalizationManager.Languages.Spanish;
            ckbLanguageSpanish.Command = DataContext.LanguageSpanishCommand;

            //not visible checkbox data context
            ckbNotVisible.Command = DataContext.NotVisibleCommand;
            // The parameter tells the command which choice was made: false here, true for
            // ckbVisible.
            ckbNotVisible.CommandParameter = false;
            ckbNotVisible.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", DataContext, "Enabled") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });

            //visible checkbox data context
            ckbVisible.Command = DataContext.VisibleCommand;
            ckbVisible.CommandParameter = true;
            ckbVisible.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", DataContext, "Enabled") { DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged });
            // The starting choice comes from the saved ShowServiceMode setting.
            ckbVisible.Checked = Properties.Settings.Default.ShowServiceMode;

            //text box service code data context
            txtServiceCode.TextChanged += DataContext.OnServiceCodeTextChanged;

            //button refresh data context
            btnRefresh.Command = DataContext.RefreshCommand;
        }
        #endregion

        #region Events

        /// <summary>
        /// A check-box click alone leaves the new value in edit mode; EndEdit commits it to InUse
        /// at once instead of when the cell loses focus.
        /// </summary>
        private void OnComPortsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks in other columns need no commit.
            if (dgvComPorts.Columns[e.ColumnIndex].DataPropertyName != "InUse")
                return;

            dgvComPorts.EndEdit();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Uses the two grey background colours as the gradient ends of the grid panel's border.
        /// </summary>
        private void ApplyStyle(IGartatecConfig style)
        {
            grpSettings.Style.BackColor = style.GreyBackColor1;
            grpSettings.Style.BackColor2 = style.GreyBackColor2;
            grpSettings.Style.BorderColor = style.GreyBorderColor;
            grpSettings.Style.BorderWidth = 2;

            grpComPortsDataGridView.Style.BorderColor = style.GreyBackColor2;
            grpComPortsDataGridView.Style.BorderColor2 = style.GreyBackColor1;

            dgvComPorts.ColumnHeadersDefaultCellStyle.BackColor = style.GreyBackColor1;
            dgvComPorts.ColumnHeadersDefaultCellStyle.SelectionBackColor = style.GreyBackColor1;
            // A white selection colour keeps selected rows looking the same as unselected ones.
            dgvComPorts.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
        }
        #endregion
    }
}
