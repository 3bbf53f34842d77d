/*
 * Programs the device's internal flash from a text image file for the WriteInternalRom command.
 * UpgradeFirmware first checks the file with CheckHexFile, then syncs with the bootloader using
 * 'T' and erases with EraseInternalFlash. After that it sends the file line by line, requiring
 * each line to be echoed back, while it builds a byte image of the range 0x4000 to 0xFBFF. The
 * device's 'c' checksum must match a checksum of that image. Any failure leads to a fresh erase
 * and a full resend from the first line, and a final 'g' ends the session.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

using IFC = HardwareInterface;
using HardwareInterface.SerialPorts;
using HardwareInterface.SerialPorts.SerialCommands;
using HardwareInterface.SerialPorts.SerialCommands.Generation1;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteInternalRom)]
    class RS232CommandUpgradeFirmwareInternalGen1 : RS232CommandUpgradeFirmwareGen1
    {
        /// <summary>
        /// Passes its arguments to the base class unchanged.
        /// </summary>
        public RS232CommandUpgradeFirmwareInternalGen1(InterfaceRS232 interfaceSerial,
                                                                Command command,
                                                                CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial,
                        command,
                        commandCompletedHandler)
        {
        }



        //------------------------------------------------------------------------------
        // Responsibility: Check if the file is a hex file and check the length
        //
        //------------------------------------------------------------------------------
        private static int CheckHexFile(string filename)
        {
            string str;
            int linesOfFile = 0;

            // The whole file is read as text. It is accepted only if its first line begins with
            // '@4000', the low end of the address range written later.
            str = System.IO.File.ReadAllText(filename);

            StringReader strReader = new StringReader(str);
            string strLine = strReader.ReadLine();

            if (0 != String.Compare(strLine, 0, "@4000", 0, 5))
                return 0;


            // Counts '\n' characters, so a last line without a line break is not counted;
            // UpgradeFirmware uses the count as its progress denominator.
            foreach (char ch in str)
            {
                if (ch == '\n')
                    linesOfFile++;
            }

            // Fewer than 2000 lines is treated like a wrong header: a result of 0 tells the caller
            // to reject the file.
            if (linesOfFile < 2000)
                linesOfFile = 0;

            return linesOfFile;
        }


        //------------------------------------------------------------------------------
        // Responsibility: Erase internal flash for programming 
        //
        //------------------------------------------------------------------------------
        private Boolean EraseInternalFlash()
        {
            // Tries up to 21 times, 500 ms apart. Returns true once the device confirms the erase,
            // and false after errCount passes 20.
            Boolean ret = false;
            StringBuilder strBuffer = new StringBuilder();
            int errCount = 0;

            while (!ret)
            {
                // A 'q' goes out first; the input is then cleared so that only the reply to 'e' is
                // read.
                SerialPort.Write("q");
                System.Threading.Thread.Sleep(100);
                SerialPort.DiscardInBuffer();
                SerialPort.Write("e");
                System.Threading.Thread.Sleep(100);

                // Exactly four bytes must be waiting after 100 ms; more or fewer count as a failed
                // try.
                if (SerialPort.BytesToRead == 4)
                {
                    strBuffer.Length = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        char bufferAsChar = (char)SerialPort.ReadByte();
                        strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                    }

                    if (String.CompareOrdinal(strBuffer.ToString(), "ePW?") == 0)
                    {
                        // 'FFFF' answers the 'ePW?' prompt. The confirmation needs 8 bytes within
                        // about 4 s, and only the first five, 'FFFFK', are checked.
                        SerialPort.Write("FFFF");
                        int timeout = 0;
                        while (SerialPort.BytesToRead < 8)
                        {
                            System.Threading.Thread.Sleep(1);
                            timeout++;
                            if (timeout > 4000)
                            {
                                System.Console.WriteLine("Timeout erase int. flash.");
                                break;
                            }
                        }
                        if (SerialPort.BytesToRead >= 8)
                        {
                            strBuffer.Length = 0;
                            for (int i = 0; i < 8; i++)
                            {
                                char bufferAsChar = (char)SerialPort.ReadByte();
                                strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                            }
                            if (String.Compare(strBuffer.ToString(), 0, "FFFFK", 0, 5) == 0)
                            {
                                ret = true;
                                System.Console.WriteLine("Internal flash erased.");
                            }
                        }
                    }
                }


                if (!ret)
                {
                    System.Console.WriteLine("Error erase internal flash!");
                    System.Threading.Thread.Sleep(500);
                    errCount++;
                    if (errCount > 20)
                    {
                        System.Console.WriteLine("Int. flash erase not possible!");
                        break;
                    }
                }
            }
            return ret;
        }


        //------------------------------------------------------------------------------
        // Responsibility; Upgrade internal flash
        //
        //------------------------------------------------------------------------------
        protected override void UpgradeFirmware(string filename)
        {
            // Progress starts at 0 before the file is checked, so even a rejected file leaves a 0
            // report.
            ReportProgressChanged(0, null);


            //------  Check for file length...
            int linesOfFile = CheckHexFile(filename);

            // A result of 0 covers both a wrong first line and a file of fewer than 2000 lines.
            if (linesOfFile == 0)
            {
                System.Console.WriteLine("Wrong file format!");
                throw new Exceptions.FirmwareUpgradeException("Wrong file format!");
            }


            // Bootloader... Sync communication

            int bufferToRead;

            StringBuilder strBuffer = new StringBuilder();
            int errCount = 0;
            Boolean ret = false;


            // Sync needs exactly the 4 bytes "T\r\n?" in reply to "T". Otherwise it sends 0x44 and
            // nine "q" and tries again. Failed syncs and failed erases count together; the 21st
            // failure throws.
            while (!ret)
            {
                SerialPort.DiscardInBuffer();

                Boolean bootloader = false;

                SerialPort.Write("T");
                System.Threading.Thread.Sleep(100);

                bufferToRead = SerialPort.BytesToRead;

                if (bufferToRead == 4)
                {
                    strBuffer.Length = 0;

                    for (int i = 0; i < 4; i++)
                    {
                        char bufferAsChar =  (char)SerialPort.ReadByte();
                        strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                    }

                    if (String.CompareOrdinal(strBuffer.ToString(), "T\r\n?") == 0)
                    {
                        bootloader = true;
                        System.Console.WriteLine("Bootloader OK.");
                    }
                }

                if (!bootloader)
                {
                    SendCommand(0x44);
                    System.Threading.Thread.Sleep(10);

                    for (int i = 0; i < 9; i++)
                    {
                        SerialPort.Write("q");
                        System.Threading.Thread.Sleep(10);
                    }
                    System.Threading.Thread.Sleep(200);

                    errCount++;
                    if (errCount > 20)
                    {
                        System.Console.WriteLine("Enter bootloader not possible!");
                        throw new Exceptions.FirmwareUpgradeException("Enter bootloader not possible!");
                    }
                }



                // Flash erasen
                if (bootloader)
                {
                    // EraseInternalFlash makes up to 21 tries itself; a false return adds one more
                    // failure to the count shared with syncing.
                    ret = EraseInternalFlash();
                    if (!ret && ++errCount > 20)
                    {
                        System.Console.WriteLine("Int. flash erase not possible!");
                        throw new Exceptions.FirmwareUpgradeException("Int. flash erase not possible!");
                    }
                }
            }


            // Nun erst beginnen den Flash zu schreiben...


            int REFLASH_ADDR_RANGE_LOW = 0x4000;
            // The image covers 0x4000 to 0xFBFF inclusive, which is 0xBC00 = 48128 entries, one
            // byte value per int. All entries start at 0xFF, so addresses absent from the file
            // count as 0xFF in the checksum.
            int REFLASH_ADDR_RANGE_HIGH = 0xFBFF;
            int[] byteRamFileContent = new int[REFLASH_ADDR_RANGE_HIGH - REFLASH_ADDR_RANGE_LOW + 1];
            Boolean error = false;
            Boolean bootfinished = false;

            for (int i = 0; i < REFLASH_ADDR_RANGE_HIGH - REFLASH_ADDR_RANGE_LOW + 1; i++)
            {
                byteRamFileContent[i] = 0xFF;
            }


            // errCount restarts here, so the limit below applies to write attempts alone.
            errCount = 0;
            while (!error && !bootfinished)
            {
                int ramadd = 0;
                int myaddr = 0;
                int linecnt = 0;

                // Each attempt reads the file again from its first line, because a failed attempt
                // is repeated in full after a new erase.
                StringReader datfile_line = new StringReader(System.IO.File.ReadAllText(filename));
                SerialPort.DiscardInBuffer();
                // The first line is sent with a 'u' in front: '@4000' goes out as 'u@4000 \n'.
                // Reply characters 3 to 9 must then equal '@4000 \n', which is characters 1 to 7
                // of what was sent.
                string strLine = "u" + datfile_line.ReadLine() + " \n";
                SerialPort.Write(strLine);
                System.Threading.Thread.Sleep(100);

                bufferToRead = SerialPort.BytesToRead;

                // A reply of eight bytes or fewer after 100 ms is an error.
                if (bufferToRead > 8)
                {
                    strBuffer.Length = 0;
                    for (int i = 0; i < bufferToRead; i++)
                    {
                        char bufferAsChar =  (char)SerialPort.ReadByte();
                        strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                    }

                    if (0 == String.Compare(strBuffer.ToString(), 3, strLine, 1, 7))
                    {
                        System.Console.WriteLine("Writing flash...");
                    }
                    else
                    {
                        error = true;
                        System.Console.WriteLine("Writing flash error...");
                    }
                }
                else
                    error = true;


                Boolean blockended = false;

                while (!blockended && !error)
                {
                    string fileLine = datfile_line.ReadLine();
                    strLine = fileLine + " \n";

                    // If the file runs out before a 'q' line, the attempt fails and goes on to a
                    // new erase.
                    if (null == fileLine)
                    {
                        error = true;
                    }

                    // skippen wir mal die records und gehen nur auf bytes...
                    if (!error)
                    {
                        Boolean addrsend = false;

                        // An '@' line sets the address for the data lines after it; ramadd is its
                        // offset into the image, so '@4400' gives 0x400.
                        if (0 == String.Compare(strLine, 0, "@", 0, 1))
                        {
                            addrsend = true;
                            myaddr = System.Convert.ToInt32(strLine.Substring(1, 4), 16);
                            ramadd = myaddr - REFLASH_ADDR_RANGE_LOW;
                        }

                        if (0 == String.Compare(strLine, 0, "q", 0, 1))
                        {
                            blockended = true;
                        }

                        // ...in den Bereicher?
                        if ((myaddr < REFLASH_ADDR_RANGE_HIGH + 1 && myaddr != 0xFA00) || blockended)
                        {
                            // document size
                            int charsToSend = strLine.Length;

                            SerialPort.Write(strLine);

                            // jetzt die Zeile noch in den Zeilenarray...
                            if (!blockended && !addrsend)
                            {
                                // für jedes Byte!
                                for (int strcnt = 0; strcnt < charsToSend - 3; strcnt = strcnt + 3)
                                {
                                    // Each byte takes three characters, two hex digits and a
                                    // space. For example, '01 02 03' becomes '01 02 03 \n', which
                                    // is ten characters, and strcnt values 0, 3 and 6 store 0x01,
                                    // 0x02 and 0x03 from ramadd onward.
                                    byteRamFileContent[ramadd] = System.Convert.ToInt32(strLine.Substring(strcnt, 2), 16);
                                    ramadd++;
                                }
                            }

                            int cnt = 0;
                            // Waits up to about 2 s until at least as many bytes as were sent have
                            // come back.
                            while (SerialPort.BytesToRead < charsToSend)
                            {
                                // do nothing but wait until response for speed optimization
                                System.Threading.Thread.Sleep(1);
                                cnt++;
                                if (cnt > 2000)
                                {
                                    System.Console.WriteLine("Timeout writing flash.");
                                    error = true;
                                    break;
                                }
                            }

                            if (!error)
                            {
                                bufferToRead = SerialPort.BytesToRead;
                                strBuffer.Length = 0;
                                for (int i = 0; i < bufferToRead; i++)
                                {
                                    char bufferAsChar =  (char)SerialPort.ReadByte();
                                    strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                                }

                                // A line counts only if the echo equals it exactly; the 'q' line
                                // is accepted whatever comes back.
                                if (String.CompareOrdinal(strBuffer.ToString(), strLine) == 0 || ((blockended == true) && (0 == String.Compare(strLine, 0, "q", 0, 1))))
                                {
                                    linecnt++;
                                    // Progress is the number of lines confirmed over the line
                                    // count from CheckHexFile; for example, 1250 of 2500 gives 50.
                                    ReportProgressChanged((int)(100.0 / linesOfFile * linecnt), null);

                                    SerialPort.DiscardInBuffer();
                                    if (blockended == true)
                                    {
                                        ReportProgressChanged(100, null);
                                        System.Console.WriteLine("Internal flash programmed.");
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
                    // After the 'q' line, a ' \n' is sent before the checksum is requested with
                    // 'c', up to three times.
                    SerialPort.Write(" \n");
                    System.Threading.Thread.Sleep(100);

                    // mehrmals versuchen
                    int cntcs = 0;

                    do
                    {
                        int checksum = 0;

                        SerialPort.DiscardInBuffer();
                        SerialPort.Write("c");
                        System.Threading.Thread.Sleep(100);

                        bufferToRead = SerialPort.BytesToRead;

                        if (bufferToRead >= 6)
                        {
                            strBuffer.Length = 0;
                            for (int i = 0; i < bufferToRead; i++)
                            {
                                char bufferAsChar =  (char)SerialPort.ReadByte();
                                strBuffer.Append(bufferAsChar.ToString(this.ParserMethods.CultureInfo));
                            }

                            // erste 2 Zeichen sind immer 'c=' werden hier weggelassen...
                            int hisum = System.Convert.ToInt32(strBuffer.ToString().Substring(2, 4), 16);
                            // hisum is compared with mysum, which adds up the image as
                            // little-endian 16-bit words mod 0x10000. A byte 0x34 followed by 0x12
                            // adds 0x1234, and each pair of untouched 0xFF entries adds 0xFFFF.
                            // The image length is even, so cnt + 1 stays in range.
                            int mysum = 0;

                            // byteRamFileContent ist 16 Bit...
                            // offensichtlich rechnet der Flasher das Checksum auch in 16 Bit-Space...
                            for (int cnt = 0; cnt < byteRamFileContent.Length; cnt += 2)
                                mysum = (mysum + ((byteRamFileContent[cnt + 1] * 256) + byteRamFileContent[cnt])) % 0x10000;

                            if (hisum == mysum)
                            {
                                checksum = 0;
                            }
                            else
                            {
                                // checksum is only a pass or fail flag; 5 stands for a mismatch or
                                // a reply that was too short.
                                checksum = 5;
                            }
                        }
                        else
                        {
                            checksum = 5;
                        }

                        if (checksum == 0)
                        {
                            break;
                        }

                        cntcs++;

                    } while (cntcs < 3);

                    // cntcs reaches 3 only when all three tries failed; a match leaves the loop
                    // earlier with cntcs below 3.
                    if (cntcs == 3)
                        error = true;
                }

                if (error)
                {
                    // eintelliges? pruefendes? forschendes? neuversuchendes erase flash...
                    errCount++;
                    // After a failed attempt, a fresh erase runs while errCount is under 20. If
                    // the erase succeeds, error is cleared and the outer loop sends the whole file
                    // again, so at most 20 write attempts are made.
                    if (errCount < 20)
                    {
                        error = !EraseInternalFlash();
                    }
                }
                else
                {
                    bootfinished = true;
                }
            } // while(!error && !bootfinished)

            if (!error)
            {
                // 'g' is sent only after the checksum has matched; every other outcome throws.
                SerialPort.Write("g");
                System.Console.WriteLine("Exit bootloader.\n");
            }
            else
            {
                throw new Exceptions.FirmwareUpgradeException("Exit bootloader failed");
            }
        }
    }
}
