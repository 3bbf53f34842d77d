using System.Windows.Forms;

namespace GARTATEC.View.HelperClasses
{
	/// <summary>
	/// This component can be used to double-buffer the display of the table layout panel. This is useful
	/// to prevent the panel flickering while displaying dynamical changes. 
	/// </summary>
	public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
	{
		/// <summary>
		/// Turns on double buffering so repainting during dynamic layout changes does not flicker.
		/// </summary>
		public DoubleBufferedTableLayoutPanel()
		{
			DoubleBuffered = true; //set to double buffer to reduce flickering
		}
	}
}
