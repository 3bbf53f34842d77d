/*
 * Bundles a startup picture id and the Image to store under it into a WriteStartupImage command.
 * The optional completion handler goes to the base Command, and both values are fixed at
 * construction.
 */
using System.Drawing;

namespace HardwareInterface.Commands
{
    public class CommandWriteStartupPicture : Command
    {
        public int PictureId { get; private set; }
        public Image Picture { get; private set; }

        public CommandWriteStartupPicture(int pictureId, Image picture, CommandCompletedHandler commandCompletedHandler = null)
            : base(CommandType.WriteStartupImage, commandCompletedHandler)
        {
            PictureId = pictureId;
            Picture = picture;
        }
    }
}
