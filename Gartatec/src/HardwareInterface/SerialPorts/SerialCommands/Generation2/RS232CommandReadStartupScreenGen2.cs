/*
 * Reads a 128x128 startup picture from the device in eight blocks and returns it as a Bitmap.
 * ReadBlock is called again from each reply: it checks the reply's error code, appends that
 * block's 16-bit pixels to _pixelData at _bufferIndex, and then either requests the next block or,
 * once block 8 has arrived, calls OnReadCompleted to build the image.
 */
using System.Drawing;
using BusinessObject;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation2
{
	[CommandGen2Mapping(Command.CommandType.ReadStartupImage)]
	class RS232CommandReadStartupScreenGen2 : RS232Command
	{
		const int TotalNbrOfPixels = 16384;

		readonly int _pictureId;
		int _blockNumber;
		int _bufferIndex;
		readonly char[] _pixelData = new char[TotalNbrOfPixels + 1];

		public RS232CommandReadStartupScreenGen2(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
			: base(interfaceSerial, command, commandCompletedHandler)
		{
			_pictureId = ((CommandReadStartupPicture)command).PictureId;
		}

		void ReadBlock(string result = "")
		{
			// 12 per block requested, so progress reaches 96 before the final 100 in
			// OnReadCompleted.
			var percent = 12 * _blockNumber;
			ReportProgressChanged(percent);
			if (_blockNumber > 0)
			{
				// The error code is the first two chars, high byte first; e.g. chars 1 and 2 give
				// 258.
				var errorCode = 256 * result[0] + result[1];
				if (errorCode != 0)
				{
					OnFailed(new RS232ExceptionEventArgs(new RS232Exception(errorCode)));
					return;
				}
				// Drops the five-char header in front of the pixel data.
				result = result.Remove(0, 5);
				for (var i = 0; i < result.Length; i += 2)
				{
					// Each pixel is two chars, low byte first: chars 0x34, 0x12 give 0x1234.
					_pixelData[_bufferIndex] = (char)(256 * result[i + 1] + result[i]);
					_bufferIndex++;
				}
			}
			if (_blockNumber < 8)
			{
				var str = string.Empty;
				// Startup picture id 
				str += ParserMethods.ConvertToByteString(_pictureId, 2);
				// Block number!
				str += ParserMethods.ConvertToByteString(_blockNumber, 1);
				_blockNumber++;

				Add(SerialPortCommandType.ReadStartupScreen, str, OnReadBlockCompleted, true);
			}
			else
			{
				OnReadCompleted();
			}
		}

		void OnReadCompleted()
		{
			var bitmap = new Bitmap(128, 128);
			var cntr = 0;
			for (var j = 0; j < bitmap.Height; j++)
			{
				for (var k = 0; k < bitmap.Width; k++)
				{
					// The value is split into 5-6-5 bit fields, each moved to the top of an 8-bit
					// channel, and the low bits are filled above small values so full intensity
					// reaches 255: 0xFFFF gives R = 0xF8|7, G = 0xFC|3, B = 0xF8|7, all 255.
					var R = (_pixelData[cntr] & 0xf800) >> (8);
					if (R > 16) R |= 7;

					var G = (_pixelData[cntr] & 0x7E0) >> (3);
					if (G > 8) G |= 3;

					var B = (_pixelData[cntr] & 31) << 3;
					if (B > 16) B |= 7;

					bitmap.SetPixel(k, j, Color.FromArgb(R, G, B));
					cntr++;
				}
			}
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);

			ReportProgressChanged(100, "Reading startup screen picture (" + _pictureId + ") completed!");
			OnCompleted(new RS232CommandCompletedEventArgs(bitmap));
		}

		private void OnReadBlockCompleted(object sender, RS232CommunicatorCompletedEventArgs e)
		{
			ReadBlock(e.Result);
		}

		protected override void ExecuteCommandInternal()
		{
			ReportProgressChanged(0, "Reading startup screen picture (" + _pictureId + ")...");
			ReadBlock();
		}
	}
}
