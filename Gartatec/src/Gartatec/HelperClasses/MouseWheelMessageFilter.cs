/*
 * Message filter that sends mouse-wheel messages to the control under the cursor instead of the
 * focused control. For each WM_MOUSEWHEEL it finds the window at the cursor with user32
 * WindowFromPoint and resends the message there. It then swallows the original message; in all
 * other cases the message passes through unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GARTATEC.HelperClasses
{
    class MouseWheelMessageFilter : IMessageFilter
    {
        private const int WM_MOUSEWHEEL = 0x020A;
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern System.IntPtr WindowFromPoint(Point pt);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern System.IntPtr SendMessage(System.IntPtr hWnd, int msg, System.IntPtr wp,
            System.IntPtr lp);

        #region IMessageFilter Members

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEWHEEL)
            {
                System.IntPtr controlUnderMouseHandle;
                try
                {
                    // LParam packs the screen position with x in the low 16 bits and y in the high
                    // 16 bits. For example, 0x00C80064 gives the point (100, 200).
                    controlUnderMouseHandle = WindowFromPoint(new Point(m.LParam.ToInt32() & 0xFFFF,
                                                                        m.LParam.ToInt32() >> 16));
                }
                catch (System.EntryPointNotFoundException)
                {
                    // Mono mend: Mono has no WindowFromPoint; the wheel goes to the focused control.
                    return false;
                }
                // Forwards only to a different window that is a WinForms control of this
                // application. Skipping the window that already received the message keeps it from
                // being resent to itself. Returning true stops the original message.
                if (controlUnderMouseHandle != System.IntPtr.Zero
                    && controlUnderMouseHandle != m.HWnd
                    && Control.FromHandle(controlUnderMouseHandle) != null)
                {
                    SendMessage(controlUnderMouseHandle, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
