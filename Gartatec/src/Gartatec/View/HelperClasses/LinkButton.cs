using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// A flat button drawn as a link with a small image before its text. Like the DotNetBar
    /// buttons it runs its Command when clicked (with itself as the source, so the handler can read
    /// CommandParameter) and shows the command's text, image and state.
    /// </summary>
    public class LinkButton : ButtonX
    {
        private Size _imageSize = new Size(16, 16);
        private Image _image;

        public LinkButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            ForeColor = Color.RoyalBlue;
            Cursor = Cursors.Hand;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// The image, shown at ImageSize.
        /// </summary>
        public new Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                base.Image = value == null ? null : new Bitmap(value, ImageSize);
            }
        }

        public Size ImageSize
        {
            get { return _imageSize; }
            set
            {
                _imageSize = value;
                Image = _image;
            }
        }
    }
}
