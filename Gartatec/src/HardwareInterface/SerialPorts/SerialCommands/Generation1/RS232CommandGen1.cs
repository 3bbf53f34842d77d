/*
 * Base class for the first-generation serial commands, with two helpers. One reads an error code
 * from a reply string. The other sends one command byte after a fixed three-byte preamble, one
 * byte at a time, and checks for an acknowledgement after each byte.
 */
using System;
using System.Threading;
using HardwareInterface.Commands;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    internal abstract class RS232CommandGen1 : RS232Command
    {
        protected RS232CommandGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
    }

    /// <summary>
    /// Delegates to the parser's ParseIntValue, passing the reply with the arguments 8 and 2.
    /// </summary>
    protected int GetErrorCode(string result)
    {
      return this.ParserMethods.ParseIntValue(result, 8, 2);
    }

    /// <summary>
    /// Returns true when a reply is missing (about 2000 one-millisecond polls) or wrong, and false
    /// when all four bytes are acknowledged: 'X' after each preamble byte and 'Z' after the command
    /// byte. For 'D' it returns false right after writing the last byte, without waiting for 'Z'.
    /// </summary>
    protected bool SendCommand(byte command)
    {
      byte[] tCommand = new byte[4];

      tCommand[0] = 0xAA;
      tCommand[1] = 0x32;
      tCommand[2] = 0x1e;
      tCommand[3] = command;

      int sncounter = 0;

      do
      {
        SerialPort.DiscardInBuffer();

        SerialPort.Write(tCommand, sncounter, 1);

        if ((command == 'D') && (sncounter == 3))
        {
          return false;
        }

        int i = 0;
        int bytesAvailable = 0;
        while (bytesAvailable == 0)
        {
          Thread.Sleep(1);

          bytesAvailable = SerialPort.BytesToRead;

          i++;
          if (i > 2000)
          {
            System.Console.WriteLine("Timeout at <preamble>");
            // no response received
            return true;
          }
        }

        char c = (char) SerialPort.ReadByte();
        if ((sncounter != 3) && (c != 'X')) // 'X' = expected answer as acknowledge
        {
          System.Console.WriteLine("Wrong answer at command");
          // an error on command level!
          return true;
        }
        else if ((sncounter == 3) && (c != 'Z')) // 'Z' = expected answer as acknowledge
        {
          System.Console.WriteLine("Wrong answer at command");
          // an error on command level!
          return true;
        }

        sncounter++;

      } while (sncounter < 4);
      return false;
    }
  }
}
