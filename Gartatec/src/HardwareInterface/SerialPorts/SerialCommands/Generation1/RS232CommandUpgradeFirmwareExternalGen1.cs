/*
 * Writes a firmware image to the device's external flash over the serial port for the
 * WriteExternalRom command. UpgradeFirmware loads the file into a buffer padded with 0xFF to whole
 * 4096-byte blocks and brings the flasher into a listening state. It then calls EraseExternalFlash
 * and streams the buffer block by block with command 0x4B; each block is preceded by a page number
 * and checksum, and the device must answer with 'Z'. ResyncComm is the shared recovery step: erase
 * and write retry a failed block only after it succeeds. VerifyBlockExtFlash reads back 16 pages
 * with command 0x55 and compares them with a buffer.
 */
using System;
using System.Linq;
using System.Text;

using IFC = HardwareInterface;
using HardwareInterface.SerialPorts;
using HardwareInterface.SerialPorts.SerialCommands;
using HardwareInterface.SerialPorts.SerialCommands.Generation1;
using HardwareInterface.Commands;
using HardwareInterface.Exceptions;

namespace HardwareInterface.SerialPorts.SerialCommands.Generation1
{
    [CommandGen1Mapping(Command.CommandType.WriteExternalRom)]
    class RS232CommandUpgradeFirmwareExternalGen1 : RS232CommandUpgradeFirmwareGen1
    {
        /// <summary>
        /// Adds nothing to the base constructor; the port, the command and the handler go straight
        /// to RS232CommandUpgradeFirmwareGen1.
        /// </summary>
        public RS232CommandUpgradeFirmwareExternalGen1(InterfaceRS232 interfaceSerial,
                                                                Command command,
                                                                CommandCompletedHandler commandCompletedHandler = null)
            : base(interfaceSerial,
                        command,
                        commandCompletedHandler)
        {
        }



        //------------------------------------------------------------------------------
        // Responsibility: Re-synchronize communication for external flash writing
        // Aktion in boot loader: 6x "c" entgegen nehmen, mit 5 x "Z" quittieren, falls der 6. Wert ein "c" ist.
        //
        //------------------------------------------------------------------------------
        private Boolean ResyncComm()
        {
            Boolean ret = false;

            int cntAttempts = 0;

            // Up to five rounds are made. Each round sends one 'T' and succeeds only if the first
            // byte back is 0x5A, so a reply with any other byte counts as a failed round.
            while (!ret && cntAttempts < 5)
            {
                // Stale bytes are dropped first so that the byte read below is the answer to this
                // 'T'.
                SerialPort.DiscardInBuffer();
                SerialPort.Write("T");

                int cnt = 0;
                Boolean timeout = false;

                // Polls in 1 ms sleeps; after 201 empty polls, roughly 200 ms plus scheduler
                // slack, the round ends as a timeout.
                while (SerialPort.BytesToRead == 0)
                {
                    System.Threading.Thread.Sleep(1);
                    cnt++;
                    if (cnt > 200)
                    {
                        timeout = true;
                        break;
                    }
                }

                if (!timeout && SerialPort.ReadByte() == 0x5A) // 'Z'
                {
                    ret = true;
                }
                else
                {
                    // The 500 ms pause comes before the next 'T'; five failed rounds take at least
                    // about 3.5 s in total.
                    System.Threading.Thread.Sleep(500);
                    cntAttempts++;
                }
            }

            if (ret)
            {
                Console.WriteLine("Resync OK.");
            }
            else
            {
                Console.WriteLine("Resync failed.");
            }

            // Callers use a true result as the condition for clearing their error flag and
            // retrying the step that failed.
            return ret;
        }



        //------------------------------------------------------------------------------
        // Responsibility: Erase external flash for programming
        //
        //------------------------------------------------------------------------------
        private Boolean EraseExternalFlash(int lastStartPageForErase)
        {
            // Erasing is done by writing a 4096-byte block of 0xFF with the same 0x4B command that
            // UpgradeFirmware uses for data. This happens twice, first at page 0 and then at
            // lastStartPageForErase, and the method returns true only after both are answered with
            // 'Z'.
            Boolean ret = false;
            int cntAttempts = 0;
            byte[] startPageNoAndCheckSum = new byte[3];
            byte[] pageData = new byte[4096];

            Boolean error = false;
            int cntErases = 0;

            for (int i = 0; i < 4096; i++)
            {
                pageData[i] = 0xFF;
            }

            while (!error)
            {
                // A true return from SendCommand is treated as a failure and sends the loop to the
                // resync and retry path below.
                error = SendCommand(0x4B);

                if (!error)
                {
                    SerialPort.DiscardInBuffer();

                    // cntErases is kept across retries, so after a resync only the erase that
                    // failed is repeated, not the whole sequence.
                    if (cntErases == 0)
                    {
                        startPageNoAndCheckSum[0] = 0;
                        startPageNoAndCheckSum[1] = 0;
                    }
                    else
                    {
                        // Page numbers go out low byte first; for example, page 1952 (0x07A0) is
                        // sent as 0xA0 and then 0x07.
                        startPageNoAndCheckSum[0] = (byte)(lastStartPageForErase % 256);
                        startPageNoAndCheckSum[1] = (byte)(lastStartPageForErase / 256);
                    }
                    int startPageNoAndCheckSumSum = startPageNoAndCheckSum[0] + startPageNoAndCheckSum[1];
                    for (int i = 0; i < 4096; i++)
                    {
                        startPageNoAndCheckSumSum += pageData[i];
                    }
                    // The checksum byte makes header plus data sum to 0 mod 256. For page 0, the
                    // 4096 bytes of 0xFF sum to 1044480, a multiple of 256, so the byte is 0. For
                    // page 1952 the header adds 0xA0 + 0x07 = 167, giving 256 - 167 = 89. The
                    // outer % 256 turns 256 into 0.
                    startPageNoAndCheckSumSum = (256 - (startPageNoAndCheckSumSum % 256)) % 256;
                    startPageNoAndCheckSum[2] = (byte)startPageNoAndCheckSumSum;

                    SerialPort.Write(startPageNoAndCheckSum, 0, 3);
                    SerialPort.Write(pageData, 0, 4096);

                    int cnt = 0;

                    // Waits up to about 2 s for the first byte of the answer.
                    while (SerialPort.BytesToRead == 0)
                    {
                        System.Threading.Thread.Sleep(1);
                        cnt++;
                        if (cnt > 2000)
                        {
                            error = true;
                            System.Console.WriteLine("Timeout erase int. flash.");
                            break;
                        }
                    }
                    // The pause lets the rest of a longer reply arrive before it is read.
                    System.Threading.Thread.Sleep(50);

                    // Only the first byte is judged. Any other byte is an error, and the bytes
                    // still waiting are read off the port into bufferSb.
                    if (!error && (char)SerialPort.ReadByte() != 'Z')
                    {
                        error = true;
                        StringBuilder bufferSb = new StringBuilder() { Length = 0 };
                        for (int i = 0; i < SerialPort.BytesToRead; i++)
                        {
                            char bufferAsChar =  (char)SerialPort.ReadByte();
                            bufferSb.Append(bufferAsChar.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                        System.Console.WriteLine("Answer not 'Z' (erase int. flash)");
                    }


                    if (!error)
                    {
                        cntErases++;
                        if (cntErases >= 2)
                        {
                            ret = true;
                            break;
                        }
                    }
                }

                if (error)
                {
                    cntAttempts++;
                    // Short-circuit: the tenth failure ends the loop without a resync, and a
                    // failed resync ends it at once; either way ret stays false.
                    if ((cntAttempts < 10) && ResyncComm())
                    {
                        error = false;
                    }
                }
            }

            return ret;
        }



        /// <summary>
        /// Reads 16 consecutive 256-byte pages starting at startPageNumber with command 0x55 and
        /// compares each page with the matching bytes of byteArray. Unlike the other helpers, it
        /// returns true on failure.
        /// </summary>
        private Boolean VerifyBlockExtFlash(byte[] byteArray, int startPageNumber)
        {
            int i;
            Boolean allPagesVerified = false;
            int pageNo = startPageNumber;

            Boolean error = false;
            int cntAttempts = 0;

            while (!allPagesVerified && !error)
            {
                byte[] aryCommand = new byte[2];

                error = SendCommand(0x55);

                if (!error)
                {
                    SerialPort.DiscardInBuffer();

                    // The page number goes out low byte first, as in the erase and write headers.
                    aryCommand[0] = (byte)(pageNo % 256);
                    aryCommand[1] = (byte)(pageNo / 256);

                    SerialPort.Write(aryCommand, 0, 2);

                    int cnt = 0;
                    int bufferToRead = 0;

                    StringBuilder bufferSb = new StringBuilder();

                    // Entgegennehmen...
                    while (bufferToRead < 3 + 256)
                    {
                        // Waits until the whole reply, 3 header bytes plus 256 data bytes, is
                        // buffered, and gives up after about 2 s.
                        System.Threading.Thread.Sleep(1);
                        bufferToRead = SerialPort.BytesToRead;
                        cnt++;
                        if (cnt > 2000)
                        {
                            error = true;
                            System.Console.WriteLine("Timeout at reading for verify.");
                            break;
                        }
                    }

                    if (!error)
                    {
                        bufferSb.Length = 0;
                        byte[] buffer = new byte[256 + 3];
                        for (i = 0; i < 259; i++)
                        {
                            buffer[i] = (byte)(SerialPort.ReadByte());
                        }

                        for (i = 0; i < 256; i++)
                        {
                            // The 3 header bytes are skipped. Page pageNo maps to byteArray offset
                            // 256 * pageNo, so byteArray must hold the image from offset 0; for
                            // example, page 32 is compared with bytes 8192 to 8447.
                            if (buffer[3 + i] != byteArray[256 * pageNo + i])
                            {
                                error = true;
                                System.Console.WriteLine("Error verify.");
                                break;
                            }
                        }
                    }
                }
                else
                {
                    error = true;
                    System.Console.WriteLine("Error reading for verify.\n");
                }

                if (!error)
                {
                    pageNo++;

                    // gesamt 16 Seiten...
                    if (pageNo >= startPageNumber + 16)
                    {
                        allPagesVerified = true;
                    }
                }
                else
                {
                    // Only the first failure in a call is forgiven, and the same page is read
                    // again; a second failure ends the loop with error set.
                    cntAttempts++;
                    if (cntAttempts < 2)
                    {
                        error = false;
                    }
                }
            }


            return error;
        }



        //------------------------------------------------------------------------------
        // Responsibility: Upgrade external flash
        //
        //------------------------------------------------------------------------------
        override protected void UpgradeFirmware(string filename)
        {
            System.IO.FileStream firmwareFile = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            int fileLength = (int)firmwareFile.Length;

            // Only sizes from 500000 to 2000000 bytes inclusive are accepted; anything else throws
            // before the device is touched.
            if (fileLength < 500000 || fileLength > 2000000)
            {
                System.Console.WriteLine("Illegal file size!");
                throw new Exceptions.FirmwareUpgradeException("Illegal file size!");
            }

            int remainder = fileLength;
            int position = 0;

            int arrayLength;

            // The buffer is rounded up to whole 4096-byte blocks because each write sends exactly
            // one block. For example, 500001 bytes leave 289 over 122 blocks, so the buffer is
            // 503808 bytes, or 123 blocks.
            if (remainder % 4096 == 0)
            {
                arrayLength = remainder;
            }
            else
            {
                arrayLength = remainder + (4096 - (remainder % 4096));
            }

            ReportProgressChanged(0, null);

            byte[] fileBuffer = new byte[arrayLength];

            // FileStream.Read may return fewer bytes than asked for, so reading continues at
            // position until the whole file is in; a zero return before then throws.
            while (remainder > 0)
            {
                // funzt nur in 4096er-Schritten!
                int read = firmwareFile.Read(fileBuffer, position, remainder);

                if (0 >= read)
                    throw new System.IO.EndOfStreamException(string.Format("End of stream reached with {0} bytes left to read", remainder));

                remainder -= read;
                position += read;
            }

            // The padding after the file data is set to 0xFF, the same value EraseExternalFlash
            // writes.
            for (int i = position; i < arrayLength; i++)
            {
                fileBuffer[i] = 0xFF;
            }



            Boolean error = false;

            //------ Bringe Flasher-ASICs in Lauschposition...

            while (!error)
            {
                // Five 'T's are sent, then a 2 s pause, then a single 'T' that must be answered
                // within 100 ms; a 'Z' ends the loop. Here error serves only as the loop's exit
                // flag and is overwritten by the erase result below.
                for (int i = 0; i < 5; i++)
                {
                    SerialPort.Write("T");
                }

                System.Threading.Thread.Sleep(2000);

                SerialPort.DiscardInBuffer();
                SerialPort.Write("T");
                System.Threading.Thread.Sleep(100);

                if (0 < SerialPort.BytesToRead)
                {
                    if (SerialPort.ReadByte() == 0x5A) //'Z'
                    {
                        error = true;
                    }
                    else
                    {
                        // Any byte other than 'Z' is answered with 'g' and a 2 s wait, and the
                        // whole sequence is repeated; this path keeps no count.
                        SerialPort.Write("g");
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                else if (!ResyncComm())
                {
                    // If no reply comes at all, the code falls back to ResyncComm; when that
                    // succeeds, the sequence above runs again rather than ending the loop.
                    throw new Exceptions.FirmwareUpgradeException("Resync failed");
                }
            }


            // Letzte(!) Seite zum erasen bestimmen...
            int lastStartPageForErase;

            if (fileLength % 4096 == 0)
            {
                // Pages are 256 bytes and there are 16 to a block, so this is the first page of
                // the last block holding file data. A file of 503808 bytes (123 whole blocks)
                // gives 122 * 16 = 1952, and a file of 500001 bytes gives the same page.
                lastStartPageForErase = ((fileLength / 4096) - 1) * 16;
            }
            else
            {
                lastStartPageForErase = (fileLength / 4096) * 16;
            }


            //------ Erase Serial Flash...
            error = !EraseExternalFlash(lastStartPageForErase);


            // Alles ok?
            if (!error)
            {
                System.Console.WriteLine("External flash erased.");
                System.Console.WriteLine("Start writing external flash...");
            }
            else
            {
                System.Console.WriteLine("Erasing external flash not possible!");
                throw new Exceptions.FirmwareUpgradeException("Erasing external flash not possible!");
            }

            int startPos = 0;
            byte[] startPageNoAndCheckSum = new byte[3];
            Boolean blockOk = false;
            int cntErr = 0;


            // startPos moves through the buffer in 4096-byte steps. After a successful resync, a
            // failed block is sent again from the same startPos.
            while (!blockOk && !error)
            {
                error = SendCommand(0x4B);

                if (!error)
                {
                    SerialPort.DiscardInBuffer();

                    // The header carries a page number, not a block number: startPos 8192 gives
                    // page 32, sent as 0x20, 0x00. The checksum that follows is computed as in
                    // EraseExternalFlash.
                    int startBlockNumber = startPos / 256;
                    startPageNoAndCheckSum[0] = (byte)(startBlockNumber % 256);
                    startPageNoAndCheckSum[1] = (byte)(startBlockNumber / 256);
                    int startPageNoAndCheckSumSum = startPageNoAndCheckSum[0] + startPageNoAndCheckSum[1];

                    for (int i = startPos; i < startPos + 4096; i++)
                    {
                        startPageNoAndCheckSumSum += fileBuffer[i];
                    }
                    startPageNoAndCheckSumSum = (256 - (startPageNoAndCheckSumSum % 256)) % 256;
                    startPageNoAndCheckSum[2] = (byte)startPageNoAndCheckSumSum;

                    SerialPort.Write(startPageNoAndCheckSum, 0, 3);

                    SerialPort.Write(fileBuffer, startPos, 4096);

                    int cnt = 0;
                    while (SerialPort.BytesToRead == 0)
                    {
                        System.Threading.Thread.Sleep(1);
                        cnt++;
                        if (cnt > 2000)
                        {
                            error = true;
                            System.Console.WriteLine("Timeout answer.");
                            break;
                        }
                    }

                    if (!error)
                    {
                        if (SerialPort.ReadByte() != 0x5A)
                        {
                            error = true;
                            System.Console.WriteLine("Answer not 'Z'");
                        }
                    }


                    if (!error)
                    {
                        // Progress counts the bytes already confirmed before startPos advances, so
                        // the explicit 100 below is what marks the end.
                        ReportProgressChanged((int)(100.0 / arrayLength * startPos), null);

                        startPos += 4096;

                        // The failure count is reset after every good block, so the limit of ten
                        // applies to consecutive failures.
                        cntErr = 0;
                        if (startPos >= arrayLength)
                        {
                            ReportProgressChanged(100, null);
                            blockOk = true;
                        }
                    }
                }

                if (error)
                {
                    cntErr++;
                    if ((cntErr < 10) && ResyncComm())
                    {
                        error = false;
                    }
                }
            }


            if (!error)
            {
                // Command 0x44 is sent only after every block has been confirmed, and the 1 s wait
                // comes before the file is closed.
                SendCommand(0x44);
                System.Threading.Thread.Sleep(1000); // Schachmatt!
            }
            else
            {
                throw new Exceptions.FirmwareUpgradeException();
            }

            firmwareFile.Close();

        }
    }
}
