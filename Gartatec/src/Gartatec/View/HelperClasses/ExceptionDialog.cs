using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LANGUAGE;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// Shows an exception: a message, the exception's details and the buttons asked for. Ok answers
    /// OK, Ignore answers Ignore and Exit answers Abort, which the caller takes as "end the
    /// application".
    /// </summary>
    internal static class ExceptionDialog
    {
        /// <summary>
        /// The dialog for an unhandled exception: the user may ignore it or exit the application.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, Exception exception, LocalizationManager languageManager)
        {
            return Show(owner, languageManager[TEXT.TEXT_UnhandledExceptionOccurredYouMayIgnoreThisExceptionNotRecommendedOrExitTheApplication],
                        exception, languageManager, ExceptionDialogButtons.Ignore | ExceptionDialogButtons.Exit, SystemIcons.Error);
        }

        public static DialogResult Show(IWin32Window owner, string text, Exception exception, LocalizationManager languageManager,
                                        ExceptionDialogButtons buttons, Icon icon)
        {
            using (var dialog = new Form
                   {
                       Text = Application.ProductName,
                       FormBorderStyle = FormBorderStyle.FixedDialog,
                       MinimizeBox = false,
                       MaximizeBox = false,
                       ShowInTaskbar = false,
                       StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                       ClientSize = new Size(520, 330)
                   })
            {
                var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
                AddButton(buttonPanel, buttons, ExceptionDialogButtons.Exit, languageManager[TEXT.TEXT_ExitApplication], DialogResult.Abort);
                AddButton(buttonPanel, buttons, ExceptionDialogButtons.Ignore, languageManager[TEXT.TEXT_Ignore], DialogResult.Ignore);
                AddButton(buttonPanel, buttons, ExceptionDialogButtons.Ok, "OK", DialogResult.OK);

                var details = new TextBox
                {
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    Text = ExpandExceptionMessage(exception, languageManager) + Environment.NewLine + exception?.StackTrace
                };
                var message = new Label { Dock = DockStyle.Top, Height = 70, Text = text, ImageAlign = ContentAlignment.MiddleLeft, Padding = new Padding(icon == null ? 6 : 44, 6, 6, 6) };
                if (icon != null)
                {
                    message.Image = icon.ToBitmap();
                }

                dialog.Controls.Add(details);
                dialog.Controls.Add(message);
                dialog.Controls.Add(buttonPanel);
                return dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// The messages of the exception and of its inner exceptions, one per line, each with its
        /// type, under the heading "exception details".
        /// </summary>
        public static string ExpandExceptionMessage(Exception exception, LocalizationManager languageManager)
        {
            var text = new StringBuilder(languageManager[TEXT.TEXT_ExceptionDetails] + ":");
            for (var e = exception; e != null; e = e.InnerException)
            {
                text.AppendLine().Append(e.GetType().Name).Append(": ").Append(e.Message);
            }

            return text.ToString();
        }

        private static void AddButton(FlowLayoutPanel panel, ExceptionDialogButtons buttons, ExceptionDialogButtons button,
                                      string text, DialogResult result)
        {
            if ((buttons & button) == 0)
            {
                return;
            }

            panel.Controls.Add(new Button { Text = text, DialogResult = result, AutoSize = true });
        }
    }
}
