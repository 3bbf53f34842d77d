namespace GARTATEC.View.HelperClasses
{
    /// <summary>
    /// The picture box of the views; its Image is bound to the view models.
    /// </summary>
    public class PictureBox : System.Windows.Forms.PictureBox
    {
    }
}
