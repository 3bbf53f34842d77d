using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GARTATEC.View.HelperClasses
{
	/// <summary>
	/// Custom control. Its purpose is to display a picture with an option of changing the border color.
	/// </summary>
	public class PictureControl : UserControl, INotifyPropertyChanged
	{
		private bool _selected;
		private ToolTip _toolTip;
		private IContainer components;
		private DevComponents.DotNetBar.PanelEx pPicture;
		private PictureBox picbPicture;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public PictureControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Controlling whether the control is selected, to highlight its border
		/// </summary>
		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				// Equal values return early, so re-setting the current state neither touches the
				// panel style nor raises PropertyChanged.
				if (_selected == value)
					return;
				_selected = value;

				// The border is drawn on all sides only while selected; BorderColor and the
				// 2-pixel width set in InitializeComponent apply only then.
				pPicture.Style.BorderSide = _selected ? DevComponents.DotNetBar.eBorderSide.All : DevComponents.DotNetBar.eBorderSide.None;

				RaisePropertyChanged("Selected");
			}
		}

		/// <summary>
		/// The border color of the control
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return pPicture.Style.BorderColor.Color;
			}
			set
			{
				pPicture.Style.BorderColor.Color = value;
			}
		}

		/// <summary>
		/// The image shown on the control.
		/// </summary>
		public Image Image
		{
			get
			{
				return picbPicture.Image;
			}
			set
			{
				picbPicture.Image = value;
			}
		}

		/// <summary>
		/// User defined Click event to select the control.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">click event</param>
		private void OnPictureControlClick(object sender, EventArgs e)
		{
			// Clicking only ever selects; deselecting is left to the caller setting Selected to
			// false.
			Selected = true;
		}

		/// <summary>
		/// Tooltip for the image.
		/// </summary>
		public string ToolTip
		{
			get
			{
				// Before any tooltip is assigned the getter returns an empty string rather than
				// null.
				if (_toolTip == null)
					return string.Empty;
				return _toolTip.GetToolTip(picbPicture);
			}
			set
			{
				// Each assignment creates a fresh ToolTip, so the last value set is the one shown.
				_toolTip = new ToolTip();

				// Display tool tip
				_toolTip.SetToolTip(picbPicture, value);
			}
		}

		#region INotifyPropertyChanged Members

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Invoking property changed event
		/// </summary>
		/// <param name="propertyname">propertyname</param>
		private void RaisePropertyChanged(string propertyname)
		{
			// PropertyChanged stays null until a handler subscribes, so the check avoids a
			// NullReferenceException.
			if (PropertyChanged != null)
			{
				PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyname));
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pPicture = new DevComponents.DotNetBar.PanelEx();
			this.picbPicture = new PictureBox();
			this.pPicture.SuspendLayout();
			((ISupportInitialize)this.picbPicture).BeginInit();
			this.SuspendLayout();
			// 
			// pPicture
			// 
			this.pPicture.CanvasColor = SystemColors.Control;
			this.pPicture.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pPicture.Controls.Add(this.picbPicture);
			this.pPicture.Dock = DockStyle.Fill;
			this.pPicture.Location = new Point(0, 0);
			this.pPicture.Name = "pPicture";
			this.pPicture.Size = new Size(128, 128);
			this.pPicture.Style.Alignment = StringAlignment.Center;
			this.pPicture.Style.BackColor1.Color = Color.White;
			this.pPicture.Style.BackColor2.Color = Color.White;
			this.pPicture.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pPicture.Style.BorderColor.Color = Color.FromArgb(0, 149, 142);
			this.pPicture.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
			this.pPicture.Style.BorderWidth = 2;
			this.pPicture.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pPicture.Style.GradientAngle = 90;
			this.pPicture.TabIndex = 0;
			this.pPicture.Text = "panelEx1";
			// 
			// picbPicture
			// 
			this.picbPicture.Location = new Point(3, 3);
			this.picbPicture.Name = "picbPicture";
			this.picbPicture.Size = new Size(122, 122);
			this.picbPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picbPicture.TabIndex = 0;
			this.picbPicture.TabStop = false;
			this.picbPicture.Click += new EventHandler(this.OnPictureControlClick);
			// 
			// PictureControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.pPicture);
			this.Name = "PictureControl";
			this.Size = new Size(128, 128);
			this.pPicture.ResumeLayout(false);
			((ISupportInitialize)this.picbPicture).EndInit();
			this.ResumeLayout(false);
		}
	}
}
