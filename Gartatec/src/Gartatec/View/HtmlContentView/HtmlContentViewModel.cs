/*
 * Downloads a web page in the background and shows it as plain text in a read-only text box.
 * CreateView binds the box to PageText, runs LoadPageText on a worker thread and assigns its
 * result on the synchronization context that is current when CreateView runs, so the change
 * reaches the binding there. If loading fails, the address itself is shown.
 */
namespace GARTATEC.View.HtmlContentView
{
    using System;
    using System.Drawing;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using UTILS.Logging;

    /// <summary>
    /// Shows an HTML page, such as the advertising page on Home (online, or its offline copy as a
    /// file). The page is loaded in the background and shown the plainest way: as its text.
    /// </summary>
    public class HtmlContentViewModel : ViewModel
    {
        private string _pageText = string.Empty;

        public HtmlContentViewModel(Uri uri, ApplicationController context)
            : base(context)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        /// <summary>
        /// The text of the page, without its markup.
        /// </summary>
        public string PageText
        {
            get { return _pageText; }
            private set { Set(ref _pageText, value); }
        }

        protected override Control CreateView()
        {
            var view = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                BorderStyle = BorderStyle.None,
                BackColor = Color.White,
                Font = new Font("Arial", 11F)
            };
            view.DataBindings.Add("Text", this, nameof(PageText));

            // task.Result cannot throw here because LoadPageText catches every exception and
            // returns a string.
            Task.Run(() => LoadPageText(Uri)).ContinueWith(task => PageText = task.Result, TaskScheduler.FromCurrentSynchronizationContext());
            return view;
        }

        private static string LoadPageText(Uri uri)
        {
            try
            {
                string html;
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    html = client.DownloadString(uri);
                }

                // Script, style and head blocks go first, with their content; otherwise the
                // generic tag strip below would leave their inner text. Singleline lets the lazy
                // match span lines, and \1 requires the matching closing name.
                html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                // Line-ending tags become newlines before all tags are removed, so "a<br>b" turns
                // into two lines.
                html = Regex.Replace(html, @"<(br|/p|/div|/h\d|/li|/tr)\b[^>]*>", Environment.NewLine, RegexOptions.IgnoreCase);
                // Entities are decoded only after stripping, so "&lt;b&gt;" is shown as "<b>" and
                // is not removed as a tag.
                return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty)).Trim();
            }
            catch (Exception exception)
            {
                Logger.Instance().Write(LogLevel.Warning, "Page " + uri + " not loaded: " + exception.Message);
                // The failure is logged as a warning, and the address is returned as the page
                // text.
                return uri.ToString();
            }
        }
    }
}
