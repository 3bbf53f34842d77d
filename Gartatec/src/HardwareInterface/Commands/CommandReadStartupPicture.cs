/*
 * Command carrying a picture id that maps to CommandType.ReadStartupImage. The enum member says
 * Image, not Picture.
 */
namespace HardwareInterface.Commands
{
    public class CommandReadStartupPicture : Command
    {
        public int PictureId { get; private set; }

        public CommandReadStartupPicture(int pictureId, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.ReadStartupImage, commandCompletedHandler)
        {
            PictureId = pictureId;
        }
    }
}
