using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevComponents.DotNetBar;
using GARTATEC.Config;
using GARTATEC.Library;
using GARTATEC.View.HelperClasses;

namespace GARTATEC.View.Navigation.Library
{
    partial class LibraryControlView : UserControl, INavigationControl, ICommandSource
    {
        /// <summary>
        /// Only the value setter changes the border and raises SelectedChanged.
        /// </summary>
        bool _selected;
        ICommand _command;

        private IGartatecConfig Style { get; set; }

        public LibraryControlView(GARTATEC.Library.Library library, IGartatecConfig style)
        {
            InitializeComponent();
            Style = style;
            ApplyStyle(style);

            // The children are subscribed too, so a click on the icon or title also runs the
            // command, not just a click on the tile.
            RegisterClickEventsOfAllChildControls(this);

            // The Name binding shows the text that the library element constructor has already
            // prefixed.
            lblTitle.DataBindings.Add(new Binding("Text", library, "Name") {FormattingEnabled = true});
            picbIcon.DataBindings.Add(new Binding("Image", library, "Image") {FormattingEnabled = true});
        }

        /// <summary>
        /// Recursive: every nested control except LinkButton instances is subscribed to OnClick.
        /// </summary>
        void RegisterClickEventsOfAllChildControls(Control control)
        {
            foreach (Control childControl in control.Controls)
            {
                RegisterClickEventsOfAllChildControls(childControl);
            }

            // Dont want to browse through the link buttons
            if (control is LinkButton)
                return;

            // The control passed in at the top, the view itself, is also subscribed.
            control.Click += OnClick;
        }

        public void OnClick(object sender, EventArgs e)
        {
            if(Command != null)
                Command.Execute(this);
        }

        /// <summary>
        /// This event is fired whenever the Selected property changes its value no matter if it is set
        /// by the user (by clicking on the view) or by the program (Model changes).
        /// </summary>
        public event EventHandler SelectedChanged;

        /// <summary>
        /// Fires the SelectedChanged event.
        /// </summary>
        protected void OnSelectedChanged(EventArgs e)
        {
            if (SelectedChanged != null)
                SelectedChanged(this, e);
        }

        /// <summary>
        /// Getter/Setter for the Selected property.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // A repeated value returns early, so the border is left alone and SelectedChanged
                // does not fire again.
                if (_selected == value)
                {
                    return;
                }

                _selected = value;

                if (_selected)
                {
                    // The active tile gets a 2-pixel border and an inactive tile 1 pixel.
                    pControl.Style.BorderColor.Color = Style.LibraryBorderColorActiv;
                    pControl.Style.BorderWidth = 2;
                }
                else
                {
                    pControl.Style.BorderColor.Color = Style.LibraryBorderColorInactiv;
                    pControl.Style.BorderWidth = 1;
                }

                OnSelectedChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates the devComponents style objects.
        /// </summary>
        private void ApplyStyle(IGartatecConfig style)
        {
            // This reads the Style property, so Style must already be set before ApplyStyle is
            // called, as the constructor does.
            pControl.Style.BorderColor.Color = Style.LibraryBorderColorInactiv;
            pControl.Style.BorderWidth = 1;

            pControl.Style.BackColor1.Color = style.LibraryBackColor1;
            pControl.Style.BackColor2.Color = style.LibraryBackColor2;
        }

        #region ICommandSource Members

        /// <summary>
        /// Gets or sets the Command object currently associated with the ICommandSource.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                if (_command == value)
                    return;
                // The old command is unregistered, but its Executed handler stays attached, so
                // executing the old command still selects this view.
                if (_command != null)
                    CommandManager.UnRegisterCommandSource(this, _command);
                _command = value;
                if (_command != null)
                {
                    CommandManager.RegisterCommand(this, value);
                    _command.Executed += OnCommandExecuted;
                }
            }
        }

        private void OnCommandExecuted(object sender, EventArgs e)
        {
            // Executing the command from anywhere selects this view; deselecting other views is
            // left to others.
            Selected = true;
        }

        /// <summary>
        /// Gets or sets the command parameter currently assigned to the command source.
        /// </summary>
        public object CommandParameter { get; set; }

        #endregion
    }
}
