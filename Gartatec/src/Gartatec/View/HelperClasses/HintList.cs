using System.Collections;
using System.Windows.Forms;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// Lists hints (bound to a view model's hints), one label per hint in the flow of the panel.
    /// </summary>
    public class HintList : FlowLayoutPanel
    {
        private IEnumerable _hints;

        public IEnumerable Hints
        {
            get { return _hints; }
            set
            {
                _hints = value;

                SuspendLayout();
                while (Controls.Count > 0)
                {
                    Controls[0].Dispose();
                }

                if (_hints != null)
                {
                    foreach (object hint in _hints)
                    {
                        Controls.Add(new Label { AutoSize = true, Text = hint?.ToString() });
                    }
                }
                ResumeLayout();
            }
        }
    }
}
