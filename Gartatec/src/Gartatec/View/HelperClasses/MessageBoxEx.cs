using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// The program's own message box: a text with an icon and one button, whose result the
    /// DialogResult argument gives. Shown modeless (Show) it stays open until the caller closes it;
    /// its button then raises ButtonClicked, so the caller can cancel what it waits for. ShowDialog
    /// shows it modal and returns when the button is clicked.
    /// </summary>
    public class MessageBoxEx : Form
    {
        public event EventHandler ButtonClicked;

        public MessageBoxEx(string text, string caption, DialogResult button, Icon icon, IWin32Window owner = null)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;

            var layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            if (icon != null)
            {
                layout.Controls.Add(new System.Windows.Forms.PictureBox { Image = icon.ToBitmap(), Size = icon.Size, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
            }
            layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0) }, 1, 0);

            var buttonControl = new Button { Text = button.ToString(), DialogResult = button, Anchor = AnchorStyles.Right, Margin = new Padding(0, 12, 0, 0) };
            buttonControl.Click += (sender, args) => ButtonClicked?.Invoke(this, EventArgs.Empty);
            layout.Controls.Add(buttonControl, 1, 1);
            Controls.Add(layout);
            AcceptButton = buttonControl;
            CancelButton = buttonControl;
        }

        public static DialogResult ShowDialog(string text, string caption, DialogResult button, Icon icon, IWin32Window owner)
        {
            using (var dialog = new MessageBoxEx(text, caption, button, icon, owner))
            {
                return dialog.ShowDialog(owner);
            }
        }
    }
}
