/*
 * Wraps a startup picture id in a ReadStartupImage command and passes the optional completion
 * handler to the base Command.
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
