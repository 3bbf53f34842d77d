using System.Windows.Forms;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// A panel that shows one exchangeable control, its Content (bound to a view model's child
    /// view), docked as ContentDock says. Other controls of the panel stay.
    /// </summary>
    public class ContentPanel : Panel
    {
        private Control _content;
        private DockStyle _contentDock = DockStyle.Fill;

        public Control Content
        {
            get { return _content; }
            set
            {
                if (_content == value)
                {
                    return;
                }

                SuspendLayout();
                if (_content != null)
                {
                    Controls.Remove(_content);
                }

                _content = value;
                if (_content != null)
                {
                    _content.Dock = ContentDock;
                    Controls.Add(_content);
                    _content.BringToFront();
                }
                ResumeLayout();
            }
        }

        public DockStyle ContentDock
        {
            get { return _contentDock; }
            set
            {
                _contentDock = value;
                if (_content != null)
                {
                    _content.Dock = value;
                }
            }
        }
    }
}
