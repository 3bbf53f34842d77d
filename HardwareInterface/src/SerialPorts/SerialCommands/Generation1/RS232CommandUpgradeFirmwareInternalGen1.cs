/*
 * Writes a hex image into internal flash over the serial port, using a character protocol with the
 * device's bootloader. UpgradeFirmware first validates the file with CheckHexFile, whose line
 * count also scales the progress reports. It then probes for the bootloader and erases the flash
 * through EraseInternalFlash. Next it streams the file line by line, expects each line echoed
 * back, and records the written bytes in a local image, then compares the device's 16-bit checksum
 * with one computed from that image. A failed pass leads to a fresh erase and a full rewrite,
 * repeated failure ends in FirmwareUpgradeException, and success ends by sending "g".
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using BusinessObject.Computations;
using HardwareInterface.AspirationSupervisions;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;
using HardwareInterface.HelperClasses;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteInternalRom)]
    internal class RS232CommandUpgradeFirmwareInternalGen1 : RS232CommandUpgradeFirmwareGen1
    {
        public RS232CommandUpgradeFirmwareInternalGen1(InterfaceRS232 interfaceSerial, Command command, CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial, command, commandCompletedHandler)
        {
        }

        private static int CheckHexFile(string filename)
        {
            string text = File.ReadAllText(filename);

            var tr = new StringReader(text);
            string line = tr.ReadLine();
            if (String.Compare(line, 0, "@4000", 0, 5) != 0)
            {
                return 0;
            }

            int lc = 0;
            foreach (char c in text)
            {
                if (c == '\n') lc++;
            }
            if (lc < 2000) lc = 0;
            return lc;
        }

        /// <summary>
        /// Each round sends "q", then "e", and expects exactly the 4 bytes "ePW?". It answers with
        /// "FFFF" and succeeds if the 8-byte reply starts with "FFFFK". Every failed round is
        /// followed by a 500 ms pause, and the method returns false after 21 failed rounds.
        /// </summary>
        private bool EraseInternalFlash()
        {
            bool flashOk = false;
            var sb = new StringBuilder();
            int errCount = 0;

            while (!flashOk)
            {
                SerialPort.Write("q");
                Thread.Sleep(100);
                // Discarding the input here drops any reply to "q", so only the answer to "e" is
                // counted.
                SerialPort.DiscardInBuffer();
                SerialPort.Write("e");
                Thread.Sleep(100);
                int n = SerialPort.BytesToRead;

                if (n == 4)
                {
                    sb.Length = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        var c = (char) SerialPort.ReadByte();
                        sb.Append(c.ToString(ParserMethods.CultureInfo));
                    }
                    string str = sb.ToString();
                    if (String.CompareOrdinal(str, "ePW?") == 0)
                    {
                        SerialPort.Write("FFFF");
                        // Polls for the 8-byte reply with 1 ms sleeps and gives up after 4001 of
                        // them, so a timeout takes at least about four seconds.
                        for (int j = 0;; j++)
                        {
                            if (SerialPort.BytesToRead >= 8) break;
                            Thread.Sleep(1);
                            if (j >= 4000)
                            {
                                Console.WriteLine("Timeout erase int. flash.");
                                break;
                            }
                        }

                        if (SerialPort.BytesToRead >= 8)
                        {
                            sb.Length = 0;
                            for (int i = 0; i < 8; i++)
                            {
                                var c = (char) SerialPort.ReadByte();
                                sb.Append(c.ToString(ParserMethods.CultureInfo));
                            }
                            if (String.Compare(sb.ToString(), 0, "FFFFK", 0, 5) == 0)
                            {
                                flashOk = true;
                                Console.WriteLine("Internal flash erased.");
                            }
                        }
                    }
                }

                if (flashOk) continue;

                Console.WriteLine("Error erase internal flash!");
                Thread.Sleep(500);
                errCount++;
                if (errCount > 20)
                {
                    Console.WriteLine("Int. flash erase not possible!");
                    break;
                }
            }

            return flashOk;
        }

        protected override void UpgradeFirmware(string filename)
        {
            ReportProgressChanged(0, null);

            int prozCount = CheckHexFile(filename);

            // A return of 0 from CheckHexFile covers both a wrong first line and a file that is
            // too short.
            if (prozCount == 0)
            {
                Console.WriteLine("Wrong file format!");
                throw new FirmwareUpgradeException("Wrong file format!");
            }

            int n;
            var sb = new StringBuilder();
            int errCount = 0;
            bool erased = false;

            // Loops until the bootloader answers "T" with exactly 4 bytes and the erase succeeds.
            // The loop throws after more than 20 failed rounds, counting unanswered probes and
            // failed erases together.
            for (;;)
            {
                SerialPort.DiscardInBuffer();
                bool btOk = false;
                SerialPort.Write("T");
                Thread.Sleep(100);
                n = SerialPort.BytesToRead;
                if (n == 4)
                {
                    sb.Length = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        var c = (char) SerialPort.ReadByte();
                        sb.Append(c.ToString(ParserMethods.CultureInfo));
                    }
                    if (String.CompareOrdinal(sb.ToString(), "T\r\n?") == 0)
                    {
                        btOk = true;
                        Console.WriteLine("Bootloader OK.");
                    }
                }
                if (!btOk)
                {
                    // When the probe fails, command 68 goes out through SendCommand, followed by
                    // nine "q" characters and a pause before the next probe.
                    SendCommand(68);
                    Thread.Sleep(10);
                    for (int i = 0; i < 9; i++)
                    {
                        SerialPort.Write("q");
                        Thread.Sleep(10);
                    }
                    Thread.Sleep(200);

                    errCount++;
                    if (errCount > 20)
                    {
                        Console.WriteLine("Enter bootloader not possible!");
                        throw new FirmwareUpgradeException("Enter bootloader not possible!");
                    }
                }

                if (btOk)
                {
                    // Each call makes up to 21 erase attempts of its own. A failed call adds one
                    // to errCount, and the probe repeats.
                    erased = EraseInternalFlash();
                    if (!erased && ++errCount > 20)
                    {
                        Console.WriteLine("Int. flash erase not possible!");
                        throw new FirmwareUpgradeException("Int. flash erase not possible!");
                    }
                }

                if (erased) break;
            }

            // Local image of the written bytes, indexed by address minus 0x4000. Every entry
            // starts at 0xff, so addresses the file never writes count as 0xff in the checksum.
            var ck = new int[48128];
            bool error = false;
            bool flashOk = false;
            for (int i = 0; i < 48128; i++)
            {
                ck[i] = 0xff;
            }
            errCount = 0;
            while ((!error) && (!flashOk))
            {
                string line;
                int adr = 0;
                int start = 0;
                int prozok = 0;

                // Each pass rereads the file from the start, so a retry rewrites everything after
                // the fresh erase.
                var tr = new StringReader(File.ReadAllText(filename));

                SerialPort.DiscardInBuffer();
                // The first line goes out prefixed with "u" and followed by " \n". The reply must
                // be longer than 8 bytes, and from its fourth character on it must match 7
                // characters of the sent line after the "u". For a first line of "@4000", those
                // characters are "@4000 \n".
                line = "u" + tr.ReadLine() + " \n";
                SerialPort.Write(line);
                Thread.Sleep(100);
                n = SerialPort.BytesToRead;
                if (n > 8)
                {
                    sb.Length = 0;
                    for (int i = 0; i < n; i++)
                    {
                        var c = (char) SerialPort.ReadByte();
                        sb.Append(c.ToString(ParserMethods.CultureInfo));
                    }
                    if (String.Compare(sb.ToString(), 3, line, 1, 7) == 0)
                    {
                        Console.WriteLine("Writing flash...");
                    }
                    else
                    {
                        error = true;
                        Console.WriteLine("Writing flash error...");
                    }
                }
                else
                {
                    error = true;
                }

                bool endseen = false;
                while ((!endseen) && (!error))
                {
                    line = tr.ReadLine();
                    // A file that runs out before a line starting with "q" fails the pass.
                    if (line == null)
                    {
                        error = true;
                    }
                    else
                    {
                        line += " \n";
                    }
                    if (!error)
                    {
                        bool wrFlag = false;
                        // An address line sets the current start address. For example, "@4200"
                        // gives start 0x4200 and image index 0x200.
                        if (String.Compare(line, 0, "@", 0, 1) == 0)
                        {
                            wrFlag = true;
                            start = Convert.ToInt32(line.Substring(1, 4), 16);
                            adr = start - 0x4000;
                        }
                        else if (String.Compare(line, 0, "q", 0, 1) == 0)
                        {
                            endseen = true;
                        }

                        // Lines are sent only while the start address is below 0xfc00 and not
                        // 0xfa00. The address line that opens any other section, and that
                        // section's data lines, are neither sent nor recorded nor counted, while
                        // the end line is always sent.
                        if (((start < 0xfc00) && (start != 0xfa00)) || endseen)
                        {
                            int sl = line.Length;
                            SerialPort.Write(line);
                            if ((!endseen) && (!wrFlag))
                            {
                                // Reads a hex byte pair at every third character. Example: "0A 1B
                                // 2C" becomes "0A 1B 2C \n", of length 10, so i takes 0, 3 and 6,
                                // and 0x0A, 0x1B and 0x2C land in three successive image slots.
                                for (int i = 0; i < (sl - 3); i += 3)
                                {
                                    ck[adr] = Convert.ToInt32(line.Substring(i, 2), 16);
                                    adr++;
                                }
                            }
                            // Waits with 1 ms polls for an echo at least as long as the sent line,
                            // and fails the pass after 2000 polls.
                            for (int j = 0;; j++)
                            {
                                if (SerialPort.BytesToRead >= sl) break;
                                Thread.Sleep(1);
                                if (j >= 2000)
                                {
                                    Console.WriteLine("Timeout writing flash.");
                                    error = true;
                                    break;
                                }
                            }
                            if (!error)
                            {
                                n = SerialPort.BytesToRead;
                                sb.Length = 0;
                                for (int i = 0; i < n; i++)
                                {
                                    var c = (char) SerialPort.ReadByte();
                                    sb.Append(c.ToString(ParserMethods.CultureInfo));
                                }
                                // Data and address lines must come back character for character,
                                // while any reply is accepted for the end line.
                                if ((String.CompareOrdinal(sb.ToString(), line) == 0) || (endseen && (String.Compare(line, 0, "q", 0, 1) == 0)))
                                {
                                    prozok++;
                                    // Progress is the number of accepted lines over the line count
                                    // from CheckHexFile. Example: 1250 of 2500 gives 50. Skipped
                                    // lines and the first line are never counted, so 100 is
                                    // reported outright at the end line.
                                    ReportProgressChanged((int)((100.0/prozCount)*prozok), null);

                                    SerialPort.DiscardInBuffer();
                                    if (endseen)
                                    {
                                        ReportProgressChanged(100, null);
                                        Console.WriteLine("Internal flash programmed.");
                                    }
                                }
                                else
                                {
                                    error = true;
                                }
                            }
                        }
                    }
                }
                if (!error)
                {
                    // After the end line, " \n" is sent and the device is asked for its checksum
                    // with "c", up to three times.
                    SerialPort.Write(" \n");
                    Thread.Sleep(100);
                    int cnt = 0;
                    for (;;)
                    {
                        SerialPort.DiscardInBuffer();
                        SerialPort.Write("c");
                        Thread.Sleep(100);
                        n = SerialPort.BytesToRead;
                        if (n >= 6)
                        {
                            sb.Length = 0;
                            for (int i = 0; i < n; i++)
                            {
                                var c = (char) SerialPort.ReadByte();
                                sb.Append(c.ToString(ParserMethods.CultureInfo));
                            }
                            string s = sb.ToString();
                            // The device's value is read as four hex digits, starting at the
                            // reply's third character.
                            int vg = Convert.ToInt32(s.Substring(2, 4), 16);
                            int csum = 0;
                            for (int i = 0; i < 48128; i += 2)
                            {
                                // The image is summed as 16-bit little-endian words modulo 65536.
                                // For example, ck[0] = 0x34 and ck[1] = 0x12 add 0x1234.
                                csum = (csum + (ck[i + 1]*256 + ck[i]))%65536;
                            }

                            if (vg == csum) break;
                        }

                        cnt++;
                        if (cnt >= 3)
                        {
                            error = true;
                            break;
                        }
                    }
                }
                // After a failed pass, the flash is erased again and the write restarts. Once
                // errCount reaches 20 the loop ends with error still true, and the method throws.
                if (error)
                {
                    errCount++;
                    if (errCount < 20)
                    {
                        // If this re-erase fails, error stays true, so the loop exits at once and
                        // the method throws without another pass.
                        error = !EraseInternalFlash();
                        continue;
                    }
                }
                else
                {
                    flashOk = true;
                }
            }

            if (!error)
            {
                // This is reached only after a matching checksum, since every failure path throws
                // instead.
                SerialPort.Write("g");
                Console.WriteLine("Exit bootloader.\n");
            }
            else
            {
                throw new FirmwareUpgradeException("Exit bootloader failed");
            }
        }
    }
}
