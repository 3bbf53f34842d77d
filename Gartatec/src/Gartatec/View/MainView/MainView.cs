/*
 * Builds the main window in code and ties it to a MainViewModel in two ways. Menu buttons, the
 * menu label and the tabs are given the view model's Command objects and take their text, image,
 * enabled state and visibility from them. The child view, status text, progress, selected tab,
 * form enabled state and cursor follow view model properties through Windows Forms data bindings.
 * Each navigation tab lists the NavigationControl of every element in a BindingList and keeps that
 * list current through ListChanged. Controls are created and docked first, and bindings and event
 * handlers are attached after layout resumes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GARTATEC.View.HelperClasses;
using GARTATEC.View.Navigation;
using LANGUAGE;

namespace GARTATEC.View.MainView
{
    /// <summary>
    /// The main window: the menu commands (Home, Settings, Update, About, Help, Service, Exit) at
    /// the top, the Pipettor and Library tabs on the left with the navigation control of each
    /// element, the child view filling the rest, and the status text with the progress at the
    /// bottom.
    /// </summary>
    public class MainView : Form
    {
        /// <summary>
        /// Used only for the exit button, and its text is set only when the view model reports a
        /// change of ToolTipTextExit.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly ButtonX _exitButton;
        private readonly SuperTabControl _navigationTabs;

        private MainViewModel DataContext { get; set; }

        public MainView(MainViewModel dataContext)
        {
            DataContext = dataContext;

            SuspendLayout();
            Text = ApplicationController.Configuration.WindowsTitle;
            Icon = ApplicationController.Configuration.Symbol;
            ClientSize = new Size(1180, 760);
            MinimumSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font("Arial", 9F);

            // ...menu
            var menu = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64, Padding = new Padding(4), WrapContents = false };
            menu.Controls.Add(new LabelX { Command = DataContext.RibbonMenuTabCommand, AutoSize = false, Size = new Size(70, 52), Font = new Font(Font, FontStyle.Bold) });
            // The array order is the left-to-right order of the buttons; with WrapContents off
            // they stay on one row even when the window is narrow.
            foreach (var command in new[] { DataContext.MenuHomeCommand, DataContext.MenuSettingsCommand, DataContext.MenuUpdateCommand, DataContext.MenuAboutCommand, DataContext.MenuHelpCommand, DataContext.MenuServiceCommand })
            {
                menu.Controls.Add(CreateMenuButton(command));
            }
            // Kept in a field so OnDataContextPropertyChanged can attach the exit tooltip to it.
            _exitButton = CreateMenuButton(DataContext.ExitCommand);
            menu.Controls.Add(_exitButton);

            // ...navigation tabs, each listing the navigation controls of its elements
            _navigationTabs = new SuperTabControl { Dock = DockStyle.Left, Width = 250 };
            AddNavigationTab(DataContext.TabPipettorCommand, DataContext.Pipettors);
            AddNavigationTab(DataContext.TabLibraryCommand, DataContext.Libraries);
            // Subscribed only after both tabs exist, so the view model's handler is told about tab
            // switches between the Pipettor and Library tabs.
            _navigationTabs.SelectedTabChanging += DataContext.OnNavigationTabChanging;

            // ...child view
            var content = new ContentPanel { Dock = DockStyle.Fill };

            // ...status bar
            var status = new Panel { Dock = DockStyle.Bottom, Height = 24 };
            var statusText = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            var progress = new ProgressBarX { Dock = DockStyle.Right, Width = 200, Maximum = 100 };
            status.Controls.Add(statusText);
            status.Controls.Add(progress);

            // Windows Forms docks the last-added control first, so the status bar takes the
            // bottom, the menu the top, and the tabs the left. The Fill panel is docked last and
            // gets what remains, so it must stay first in this order.
            Controls.Add(content);
            Controls.Add(_navigationTabs);
            Controls.Add(menu);
            Controls.Add(status);
            ResumeLayout();

            content.DataBindings.Add("Content", DataContext, nameof(MainViewModel.ChildControl));
            statusText.DataBindings.Add("Text", DataContext, nameof(MainViewModel.StatusText));
            progress.DataBindings.Add("Value", DataContext, nameof(MainViewModel.ProgressValue));
            // By default this binding writes back to the view model only on validation, so the
            // SelectedTabChanged handler below pushes each switch at once.
            _navigationTabs.DataBindings.Add("SelectedTabIndex", DataContext, nameof(MainViewModel.SelectedTabIndex));
            _navigationTabs.SelectedTabChanged += (sender, e) => DataContext.SelectedTabIndex = _navigationTabs.SelectedTabIndex;
            // Binding Enabled on the form itself greys out every child control together whenever
            // the view model turns Enabled off.
            DataBindings.Add("Enabled", DataContext, nameof(MainViewModel.Enabled));
            DataBindings.Add("Cursor", DataContext, nameof(MainViewModel.Cursor));

            DataContext.PropertyChanged += OnDataContextPropertyChanged;
            // SetLanguage is also called once right away, so the three menu texts are filled
            // before the first language change.
            DataContext.LanguageManager.LanguageChanged += (sender, e) => SetLanguage();
            SetLanguage();
            // The service button is hidden through its command's Visible, which the button
            // follows, and not through the button itself.
            DataContext.MenuServiceCommand.Visible = ApplicationController.Configuration.ServiceFunctionsVisible;
        }

        /// <summary>
        /// The texts of the menu commands that the view model leaves to the view.
        /// </summary>
        private void SetLanguage()
        {
            DataContext.MenuUpdateCommand.Text = DataContext.LanguageManager[TEXT.TEXT_Update];
            DataContext.MenuHelpCommand.Text = DataContext.LanguageManager[TEXT.TEXT_Help];
            DataContext.MenuServiceCommand.Text = DataContext.LanguageManager[TEXT.TEXT_Service];
        }

        /// <summary>
        /// Only the exit tooltip needs this handler, because a ToolTip cannot be data-bound; every
        /// other view model property reaches the view through DataBindings.
        /// </summary>
        private void OnDataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MainViewModel.ToolTipTextExit))
            {
                _toolTip.SetToolTip(_exitButton, DataContext.ToolTipTextExit);
            }
        }

        /// <summary>
        /// ImageAboveText puts the command's image over its text inside the fixed 90 by 52 button.
        /// </summary>
        private static ButtonX CreateMenuButton(Command command)
        {
            return new ButtonX
            {
                Command = command,
                Size = new Size(90, 52),
                TextImageRelation = TextImageRelation.ImageAboveText,
                FlatStyle = FlatStyle.Flat
            };
        }

        /// <summary>
        /// A tab whose panel lists the navigation controls of the elements, top down, following the
        /// list as elements are added or removed.
        /// </summary>
        private void AddNavigationTab<T>(Command command, BindingList<T> elements) where T : GartatecNavigationElement
        {
            // One scrolling column, top down, so a long element list scrolls instead of wrapping
            // into a second column.
            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            var panel = new SuperTabControlPanel { Dock = DockStyle.Fill };
            // The tab and its panel refer to each other; the panel goes into the control's
            // Controls and the tab into its Tabs.
            var tab = new SuperTabItem { Command = command, AttachedControl = panel };
            panel.TabItem = tab;
            panel.Controls.Add(list);
            _navigationTabs.Controls.Add(panel);
            _navigationTabs.Tabs.Add(tab);

            // Rebuilds the panel from the whole list; Controls.Clear removes the controls without
            // disposing them, so each element's NavigationControl is reused as is.
            Action fill = () =>
            {
                list.SuspendLayout();
                list.Controls.Clear();
                foreach (T element in elements)
                {
                    list.Controls.Add(element.NavigationControl);
                }
                list.ResumeLayout();
            };
            fill();
            // An added element's control is appended at the end of the panel, which keeps list
            // order when elements are added at the end. ItemChanged is ignored because it does not
            // change which controls are shown. Deletes, moves and resets rebuild the panel; for
            // example, removing the second of three elements leaves two controls in list order.
            elements.ListChanged += (sender, e) =>
            {
                if (e.ListChangedType == ListChangedType.ItemAdded)
                {
                    list.Controls.Add(elements[e.NewIndex].NavigationControl);
                }
                else if (e.ListChangedType != ListChangedType.ItemChanged)
                {
                    fill();
                }
            };
        }
    }
}
