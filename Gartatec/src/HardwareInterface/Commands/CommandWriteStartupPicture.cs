/*
 * Command of type WriteStartupImage carrying a picture id and a System.Drawing.Image. The image
 * reference is stored as given, not copied, and both values are fixed at construction.
 */
namespace HardwareInterface.Commands
{
    public class CommandWriteStartupPicture : Command
    {
        public int PictureId { get; private set;}
        public System.Drawing.Image Picture { get; private set; }

        public CommandWriteStartupPicture(int pictureId, System.Drawing.Image picture,
            CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteStartupImage, commandCompletedHandler)
        {
            PictureId = pictureId;
            Picture = picture;
        }
    }
}
