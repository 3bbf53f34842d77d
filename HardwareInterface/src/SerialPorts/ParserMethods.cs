/*
 * Converts between the serial strings exchanged with the device and program values. Each character
 * of such a string carries one byte, multi-byte integers travel most significant byte first, and
 * decimals are read as text in the culture. The write overload of ParseCustomProgramStep appends
 * one step to a growing string, and the read overload consumes the same layout while advancing a
 * shared ref index, so the two must change together. Indexes passed in are positions in the full
 * response, and ReceiveDataOffset is subtracted from them before the string is read. Helper
 * conversions map motor counts to millimetres, volumes to scaled two-byte values, and tip spacing
 * to stops and back.
 */
namespace HardwareInterface.HelperClasses
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    using TorteNor.Spooler;

    using BusinessObject;
    using BusinessObject.CustomProgram;
    using BusinessObject.CustomProgram.Step;
    using BusinessObject.CustomProgram.Step.Type;

    /// <summary>
    /// Some methods needed to simplify and standardized access to serial port (gartaTec communication).
    /// </summary>
    public class ParserMethods
    {
        #region Constants

        /// <summary>
        /// LF
        /// </summary>
        public const int LineFeed = 10;

        /// <summary>
        /// CR
        /// </summary>
        public const int CarriageReturn = 13;

        /// <summary>
        /// Maximum ValueUsed in calculation
        /// </summary>
        private const int SpacingStopsMaxValue = 202;

        /// <summary>
        /// Text String for Prompt Step
        /// </summary>
        private const int SubTypePrompt = 3;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Stays null until CultureInfo is first read, which then fills it with en-US.
        /// </summary>
        private CultureInfo _cultureInfo;

        private int _receiveDataOffset;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Property
        /// </summary>
        internal CultureInfo CultureInfo
        {
            get
            {
                // Creates en-US on first read. Assigning null makes the next read create a fresh
                // en-US instance, so the getter never returns null.
                return this._cultureInfo ?? (this._cultureInfo = new CultureInfo("en-US"));
            }

            set
            {
                this._cultureInfo = value;
            }
        }

        /// <summary>
        /// gartatec results need to be parsed at different results
        /// this variable stores the offset
        /// which is used as a result index and modified by this value
        /// </summary>
        public int ReceiveDataOffset { get => this._receiveDataOffset; set => this._receiveDataOffset = value; }

        #endregion Properties

        #region Constructor

        public ParserMethods(int receiveDataOffset)
        {
            // The offset applies to every later parse on this instance until ReceiveDataOffset is
            // reassigned. For example, with offset 8 a caller index of 10 reads result[2].
            this.ReceiveDataOffset = receiveDataOffset;
        }

        #endregion Constructor

        #region Method

        public int ParseIntValue(string result, int index, int byteCount = 1, int defaultValue = 0)
        {
            // Copies index so the by-value overload can reuse the ref overload without moving the
            // caller's variable.
            var indexRef = index;
            return this.ParseIntValue(result, ref indexRef, byteCount, defaultValue);
        }

        /// <summary>
        /// Reads byteCount characters, most significant first, into an Int32 and advances index by
        /// one per character read. byteCount must be 1 to 4 because bytes has four slots. A larger
        /// count throws inside the try and returns defaultValue, as does a read past the end of
        /// result.
        /// </summary>
        public int ParseIntValue(string result, ref int index, int byteCount, int defaultValue = 0)
        {
            try
            {
                // Unused high slots stay zero, so counts below 4 always give non-negative values.
                // With 4 bytes, a first character of 128 or more gives a negative result.
                var bytes = new byte[4];
                // Maps the absolute index into result. An index below the offset is clamped to
                // read from position 0, while index itself still advances from the caller's value.
                var cc = index - this.ReceiveDataOffset;
                if (cc < 0)
                {
                    cc = 0;
                }

                // Fills bytes from the top down so the first character lands in the most
                // significant slot, and ToInt32 reads bytes[0] as the low byte on little-endian
                // hosts. Example with byteCount 2 and characters 11 and 184: bytes becomes {184,
                // 11, 0, 0}, which gives 11*256+184 = 3000.
                for (var c = byteCount - 1; c >= 0; c--)
                {
                    int temp = result[cc];
                    // Turns the character code into decimal text and parses it as a byte. Codes 0
                    // to 255 pass through unchanged, while a code above 255 fails TryParse and
                    // leaves 0 in that slot.
                    byte.TryParse(temp.ToString(this.CultureInfo), out bytes[c]);
                    cc = cc + 1;

                    index = index + 1;
                }

                return BitConverter.ToInt32(bytes, 0);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public decimal ParseDecimalValue(string result, int index, int byteCount)
        {
            var indexRef = index;
            return this.ParseDecimalValue(result, ref indexRef, byteCount);
        }

        /// <summary>
        /// Reads byteCount characters as text, not as binary, and parses them with NumberStyles.Any
        /// in CultureInfo, which is en-US by default. Text that does not parse gives 0 because
        /// TryParse sets the value to zero on failure. Example: the characters "12.5" give 12.5.
        /// </summary>
        public decimal ParseDecimalValue(string result, ref int index, int byteCount)
        {
            var hexValue = this.ParseStringValue(result, ref index, byteCount);
            decimal value;
            decimal.TryParse(hexValue, NumberStyles.Any, this.CultureInfo, out value);
            return value;
        }

        public string ParseStringValue(string result, int index, int length)
        {
            var indexRef = index;
            return this.ParseStringValue(result, ref indexRef, length);
        }

        /// <summary>
        /// Unlike ParseIntValue, there is no clamp and no catch here, so an index below the offset
        /// or past the end of result throws. It appends length characters and advances index by
        /// length.
        /// </summary>
        public string ParseStringValue(string result, ref int index, int length)
        {
            var resultString = string.Empty;

            for (var c = 0; c < length; c++)
            {
                resultString += result[index - this.ReceiveDataOffset];
                index = index + 1;
            }

            return resultString;
        }

        /// <summary>
        /// Emits the low byteCount bytes of value most significant first, one byte per character,
        /// which is the layout ParseIntValue reads back. Example: 3000 with byteCount 2 gives
        /// characters 11 and 184. Higher bytes are dropped, so 70000 with byteCount 2 gives 17 and
        /// 112.
        /// </summary>
        public string ConvertToByteString(int value, int byteCount)
        {
            var result = string.Empty;
            // GetBytes follows the host byte order, and the descending loop relies on index 0
            // being the least significant byte, as on little-endian hosts.
            var resultByte = BitConverter.GetBytes(value);
            for (var c = byteCount - 1; c >= 0; c--)
            {
                result += (char)resultByte[c];
            }

            return result;
        }

        /// <summary>
        /// Prints each character code with a running position that starts at 8 regardless of
        /// ReceiveDataOffset.
        /// </summary>
        public void DebugResult(string result)
        {
            var pos = 8;
            foreach (var c in result)
            {
                Console.WriteLine("{0}: {1}", pos, (int)c);
                pos++;
            }
        }

        /// <summary>
        /// Appends one step as SortId (2 bytes), ActionId (1 byte) and a type-specific payload.
        /// Every payload except Prompt, Call and TipAlign2Strengths is 4 bytes. The read overload
        /// below must consume the same layout. The layout is the same for every program
        /// generation; the generation's volume steps come in volumeStepsMultiplicator.
        /// </summary>
        public void ParseCustomProgramStep(
            ref string data,
            CustomProgramStep step,
            decimal volumeStepsMultiplicator,
            TipSpacingType tipSpacingType,
            CustomProgramGeneration generation)
        {
            // SortId goes out as two bytes, most significant first, so values above 65535 lose
            // their high bits. The ActionId then takes one byte.
            data += this.ConvertToByteString(step.SortId, 2);
            data += this.ConvertToByteString((int)step.ActionId, 1);

            // Each case must append exactly what the read overload consumes for that ActionId. An
            // ActionId with no case appends only the three header bytes.
            switch (step.ActionId)
            {
                case ActionId.Aspirate:
                    {
                        var obj = (CustomProgramStepAspirate)step;
                        // Two volume bytes come first, then a zero pad byte that the reader skips,
                        // then the speed, making four bytes in all.
                        data += this.ConvertVolume(obj.Volume, volumeStepsMultiplicator);
                        data += '\0';
                        data += (char)obj.Speed;
                    }

                    break;

                case ActionId.Dispense:
                    {
                        var obj = (CustomProgramStepDispense)step;
                        data += this.ConvertVolume(obj.Volume, volumeStepsMultiplicator);
                        data += '\0';
                        data += (char)obj.Speed;
                    }

                    break;

                case ActionId.Mix:
                    {
                        var obj = (CustomProgramStepMix)step;
                        // Mix puts Cycles where the other volume steps have their pad byte, so its
                        // four bytes are volume, cycles and speed.
                        data += this.ConvertVolume(obj.Volume, volumeStepsMultiplicator);
                        data += (char)obj.Cycles;
                        data += (char)obj.Speed;
                    }

                    break;

                // The steps added after the first firmware take the payload of the step they
                // extend; TipAlign2Strengths appends its second strength.
                case ActionId.DispenseNBO:
                    {
                        var obj = (CustomProgramStepDispenseNBO)step;
                        data += this.ConvertVolume(obj.Volume, volumeStepsMultiplicator);
                        data += '\0';
                        data += (char)obj.Speed;
                    }

                    break;

                case ActionId.MixNBO:
                    {
                        var obj = (CustomProgramStepMixNBO)step;
                        data += this.ConvertVolume(obj.Volume, volumeStepsMultiplicator);
                        data += (char)obj.Cycles;
                        data += (char)obj.Speed;
                    }

                    break;

                case ActionId.TipAlign2Strengths:
                    {
                        var obj = (CustomProgramStepTipAlign2Strengths)step;
                        // Booleans go out as 1 or 0, and the reader treats only 1 as true. The
                        // payload is five bytes, one more than TipAlign.
                        data += (char)(obj.PositionA ? 1 : 0);
                        data += (char)(obj.PositionB ? 1 : 0);
                        data += (char)obj.ColumnDetent;
                        data += (char)obj.AlignmentStrengthA;
                        data += (char)obj.AlignmentStrengthB;
                    }

                    break;

                case ActionId.MoveY:
                    // PositionY is sent as a raw four-byte count with no unit conversion, unlike
                    // the X and Z moves.
                    data += this.ConvertToByteString(((CustomProgramStepMoveY)step).PositionY, 4);
                    break;

                case ActionId.PipettingHeight:
                    // The height in millimetres goes through ConvertZPosition(decimal), which
                    // truncates to whole counts before the four bytes are written.
                    data += this.ConvertToByteString(this.ConvertZPosition(((CustomProgramStepPipettingHeight)step).CurrentHeight), 4);
                    break;

                case ActionId.Timer:
                    {
                        var obj = (CustomProgramStepTimer)step;
                        // Delay takes two bytes and Unit one byte as 1 or 0, and a zero pad
                        // completes the four bytes.
                        data += this.ConvertToByteString(obj.Delay, 2);
                        data += (char)(obj.Unit ? 1 : 0);
                        data += '\0';
                    }

                    break;

                case ActionId.Call:
                    {
                        var obj = (CustomProgramStepCall)step;
                        // Three zero bytes come first, then one character holding the name length,
                        // then the name itself, so this payload length varies with the name.
                        data += '\0';
                        data += '\0';
                        data += '\0';
                        data += (char)obj.NameSubProgram.Length;
                        data += obj.NameSubProgram;
                    }

                    break;

                case ActionId.Purge:
                    {
                        var obj = (CustomProgramStepPurge)step;
                        data += '\0';
                        data += '\0';
                        data += '\0';
                        // Speed sits in the fourth byte, after three zero bytes.
                        data += (char)obj.Speed;
                    }

                    break;

                case ActionId.Prompt:
                    {
                        var obj = (CustomProgramStepPrompt)step;
                        data += '\0';
                        data += '\0';
                        // Two zero bytes and the prompt sub-type come first, followed by a length
                        // character and the text.
                        data += (char)SubTypePrompt;

                        // Lines are joined with '\n', and size counts the separators. An empty
                        // Line2 with a non-empty Line3 still gets its own separator so the reader
                        // puts the text into Line3. For example, Line1 "AB", an empty Line2 and
                        // Line3 "C" give "AB\n\nC" with size 5.
                        var text = string.Empty;

                        var size = obj.Line1.Length;
                        text += obj.Line1;

                        if (!string.IsNullOrEmpty(obj.Line2))
                        {
                            size = size + 1;
                            text += '\n';
                            size += obj.Line2.Length;
                            text += obj.Line2;

                        }

                        if (!string.IsNullOrEmpty(obj.Line3))
                        {
                            if (string.IsNullOrEmpty(obj.Line2))
                            {
                                size = size + 1;
                                text += '\n';
                            }

                            size = size + 1;
                            text += '\n';
                            size += obj.Line3.Length;
                            text += obj.Line3;
                        }

                        data += (char)size;
                        data += text;
                    }

                    break;

                case ActionId.Spacing:
                    {
                        var obj = (CustomProgramStepSpacing)step;
                        data += '\0';
                        // The stop count goes in the second byte, between zero bytes. The reader
                        // takes the first two bytes as one big-endian value, which equals the stop
                        // count while it is below 256.
                        data += (char)this.ConvertTipSpacingToStops(obj.Spacing, tipSpacingType);
                        data += '\0';
                        data += '\0';
                    }

                    break;

                case ActionId.SetZHeight:
                    {
                        var obj = (CustomProgramStepSetZHeight)step;
                        // One byte holds ZHeightPos and only three bytes hold the converted Z
                        // count, matching the reader's one-plus-three split.
                        data += (char)obj.ZHeightPos;
                        data += this.ConvertToByteString(this.ConvertZPosition(obj.ZHeight), 3);
                    }

                    break;

                case ActionId.TipAlign:
                    {
                        var obj = (CustomProgramStepTipAlign)step;
                        data += (char)(obj.PositionA ? 1 : 0);
                        data += (char)(obj.PositionB ? 1 : 0);
                        data += (char)obj.ColumnDetent;
                        data += (char)obj.AlignmentStrength;
                    }

                    break;

                case ActionId.MoveAbsolute:
                    {
                        var obj = (CustomProgramStepMoveAbsolute)step;
                        // X and Z are converted to counts and sent as two four-byte values, so
                        // this payload is eight bytes.
                        data += this.ConvertToByteString(this.ConvertXPosition(obj.PositionX), 4);
                        data += this.ConvertToByteString(this.ConvertZPosition(obj.PositionZ), 4);
                    }

                    break;

                case ActionId.MoveX:
                    {
                        var obj = (CustomProgramStepMoveX)step;
                        // MoveX is multiplied by LineFeed, which is 10, and offset by 1888, then
                        // truncated to an int for the two-byte write. For example, 2.5 becomes
                        // 1913 and 2.55 also becomes 1913. Two zero bytes pad the payload to four.
                        var resizedXPos = (int)((obj.MoveX * LineFeed) + new decimal(1888));
                        data += this.ConvertToByteString(resizedXPos, 2);
                        data += '\0';
                        data += '\0';
                    }

                    break;

                case ActionId.MoveZ:
                    {
                        var obj = (CustomProgramStepMoveZ)step;
                        data += this.ConvertToByteString(this.ConvertZPosition(obj.PositionZ), 4);
                    }

                    break;

                // Steps without parameters send four zero bytes, which the reader skips.
                case ActionId.BlowOut:
                case ActionId.TipChange:
                case ActionId.TipLoad:
                case ActionId.TipEject:
                case ActionId.Beep:
                    data += '\0';
                    data += '\0';
                    data += '\0';
                    data += '\0';
                    break;

                case ActionId.BlowIn:
                    data += '\0';
                    data += '\0';
                    data += '\0';
                    data += '\0';
                    break;

                case ActionId.Delay:
                    {
                        var obj = (CustomProgramStepDelay)step;
                        data += '\0';
                        // Delay is multiplied by ten into the second byte. The reader takes the
                        // first two bytes and divides by ten, so 1.5 is sent as 15 and reads back
                        // as 1.5.
                        data += (char)(obj.Delay * LineFeed);
                        data += '\0';
                        data += '\0';
                    }

                    break;

                case ActionId.Loop:
                    {
                        var obj = (CustomProgramStepLoop)step;
                        // LoopToStep takes one byte and LoopCount two bytes, followed by a zero
                        // pad.
                        data += (char)obj.LoopToStep;
                        data += this.ConvertToByteString(obj.LoopCount, 2);
                        data += '\0';
                    }

                    break;
            }
        }


        /// <summary>
        /// Reads a step payload starting at index and advances index past it. Unknown step types
        /// return null without moving index. Spacing is converted with the program's tip spacing.
        /// </summary>
        public CustomProgramStep ParseCustomProgramStep(string result, ref int index, ActionId stepType, decimal volumeStepsMultiplicator, CustomProgram customProgram)
        {
            // Each case reads the fields in the writer's order and steps index over the pad bytes,
            // so index ends at the next step's header. Numeric fields come through ParseIntValue,
            // which yields 0 for a failed read.
            switch (stepType)
            {
                case ActionId.Aspirate:
                    var aspirateStep = new CustomProgramStepAspirate();
                    // Dividing the two volume bytes by the multiplicator undoes ConvertVolume, so
                    // 3000 with multiplicator 10 gives 300. A multiplicator of zero throws. The
                    // following index + 1 skips the pad byte.
                    aspirateStep.Volume = this.ParseIntValue(result, ref index, 2) / volumeStepsMultiplicator;
                    index = index + 1;
                    aspirateStep.Speed = this.ParseIntValue(result, ref index, 1);
                    return aspirateStep;

                case ActionId.Dispense:
                    var dispenseStep = new CustomProgramStepDispense();
                    dispenseStep.Volume = this.ParseIntValue(result, ref index, 2) / volumeStepsMultiplicator;
                    index = index + 1;
                    dispenseStep.Speed = this.ParseIntValue(result, ref index, 1);
                    return dispenseStep;

                case ActionId.Mix:
                    // Object-initializer assignments run in textual order, so the ref index
                    // advances field by field through volume, cycles and speed with no pad.
                    var mixStep = new CustomProgramStepMix
                    {
                        Volume = this.ParseIntValue(result, ref index, 2) / volumeStepsMultiplicator,
                        Cycles = this.ParseIntValue(result, ref index, 1),
                        Speed = this.ParseIntValue(result, ref index, 1)
                    };
                    return mixStep;

                case ActionId.DispenseNBO:
                    var dispenseNboStep = new CustomProgramStepDispenseNBO();
                    dispenseNboStep.Volume = this.ParseIntValue(result, ref index, 2) / volumeStepsMultiplicator;
                    index = index + 1;
                    dispenseNboStep.Speed = this.ParseIntValue(result, ref index, 1);
                    return dispenseNboStep;

                case ActionId.MixNBO:
                    return new CustomProgramStepMixNBO
                    {
                        Volume = this.ParseIntValue(result, ref index, 2) / volumeStepsMultiplicator,
                        Cycles = this.ParseIntValue(result, ref index, 1),
                        Speed = this.ParseIntValue(result, ref index, 1)
                    };

                case ActionId.TipAlign2Strengths:
                    // Reads five single bytes, and only a value of exactly 1 counts as true for
                    // PositionA and PositionB.
                    return new CustomProgramStepTipAlign2Strengths
                    {
                        PositionA = this.ParseIntValue(result, ref index, 1) == 1,
                        PositionB = this.ParseIntValue(result, ref index, 1) == 1,
                        ColumnDetent = (ColumnDetent)this.ParseIntValue(result, ref index, 1),
                        AlignmentStrengthA = this.ParseIntValue(result, ref index, 1),
                        AlignmentStrengthB = this.ParseIntValue(result, ref index, 1)
                    };

                case ActionId.MoveY:
                    // Reads the four-byte raw count exactly as it was written.
                    return new CustomProgramStepMoveY { PositionY = this.ParseIntValue(result, ref index, 4) };

                case ActionId.PipettingHeight:
                    // The four-byte count is converted back with ConvertZPosition(int), so 118355
                    // becomes (128355 - 118355) * 0.0015 = 15 mm.
                    return new CustomProgramStepPipettingHeight { CurrentHeight = this.ConvertZPosition(this.ParseIntValue(result, ref index, 4)) };

                case ActionId.Timer:
                    // Reads Delay from two bytes and Unit from one byte compared with 1, then
                    // index + 1 skips the pad.
                    var timerStep = new CustomProgramStepTimer
                    {
                        Delay = this.ParseIntValue(result, ref index, 2),
                        Unit = this.ParseIntValue(result, ref index, 1) == 1
                    };
                    index = index + 1;
                    return timerStep;

                case ActionId.Call:
                    // Skips the three zero bytes, reads the one-byte length, then reads that many
                    // name characters through ParseStringValue, which throws if the string is too
                    // short.
                    index = index + 3;
                    var nameLength = this.ParseIntValue(result, ref index, 1);
                    return new CustomProgramStepCall { NameSubProgram = this.ParseStringValue(result, ref index, nameLength) };

                case ActionId.TipChange:
                    // Parameterless steps only skip their four zero bytes.
                    index = index + 4;
                    return new CustomProgramStepTipChange();

                case ActionId.TipLoad:
                    index = index + 4;
                    return new CustomProgramStepTipLoad();

                case ActionId.TipEject:
                    index = index + 4;
                    return new CustomProgramStepTipEject();

                case ActionId.Beep:
                    index = index + 4;
                    return new CustomProgramStepBeep();

                case ActionId.Purge:
                    // Skips the three zero bytes so that the single speed byte is read next.
                    index = index + 3;
                    var purgeStep = new CustomProgramStepPurge
                    {
                        Speed = this.ParseIntValue(result, ref index, 1)
                    };
                    return purgeStep;

                case ActionId.Prompt:
                    var promptStep = new CustomProgramStepPrompt();
                    // Skips the two zero bytes and the sub-type byte without checking it, then
                    // reads the one-byte text length.
                    index = index + 2;
                    index = index + 1;

                    var size = this.ParseIntValue(result, ref index, 1);

                    // maxIndex limits the loop to size characters. Each '\n' moves on to the next
                    // line property by name, and other characters are appended to the current one
                    // through reflection. The writer emits at most two separators, so its output
                    // only reaches Line3.
                    var maxIndex = index + size;
                    var linePosition = 1;
                    var line = "Line" + linePosition;
                    while (index < maxIndex)
                    {
                        var currentChar = this.ParseStringValue(result, ref index, 1)[0];

                        if (currentChar == '\n')
                        {
                            linePosition = linePosition + 1;
                            line = "Line" + linePosition;
                        }
                        else
                        {
                            // A property that is still null concatenates as an empty string, so
                            // the first character simply starts the line.
                            var lineValue = (string)promptStep.GetType().GetProperty(line).GetValue(promptStep, null);
                            lineValue = lineValue + currentChar;
                            promptStep.GetType().GetProperty(line).SetValue(promptStep, lineValue, null);
                        }
                    }

                    return promptStep;

                case ActionId.Spacing:

                    var spacingStep = new CustomProgramStepSpacing();
                    // The first two bytes hold zero and the stop count, so the big-endian read
                    // gives the stops directly, and index + 2 skips the trailing zero bytes. The
                    // conversion uses the program's own TipSpacingType, whereas the writer
                    // receives the spacing type as a parameter.
                    var spacing = this.ParseIntValue(result, ref index, 2);
                    spacingStep.Spacing = this.ConvertStopsToTipSpacing(spacing, customProgram.TipSpacingType);

                    index = index + 2;
                    return spacingStep;

                case ActionId.SetZHeight:
                    // Reads ZHeightPos from one byte, then a three-byte Z count converted to
                    // millimetres.
                    var setZHeightStep = new CustomProgramStepSetZHeight()
                    {
                        ZHeightPos = (ZHeightPos)this.ParseIntValue(result, ref index, 1),
                        ZHeight = this.ConvertZPosition(this.ParseIntValue(result, ref index, 3))
                    };
                    return setZHeightStep;

                case ActionId.TipAlign:
                    var alignStep = new CustomProgramStepTipAlign()
                    {
                        PositionA = this.ParseIntValue(result, ref index, 1) == 1,
                        PositionB = this.ParseIntValue(result, ref index, 1) == 1,
                        ColumnDetent = (ColumnDetent)this.ParseIntValue(result, ref index, 1),
                        AlignmentStrength = this.ParseIntValue(result, ref index, 1)
                    };
                    return alignStep;

                case ActionId.MoveAbsolute:
                    // Reads eight bytes: a four-byte X count multiplied by 0.002032, and a
                    // four-byte Z count passed through ConvertZPosition.
                    var moveAbsoluteStep = new CustomProgramStepMoveAbsolute()
                    {
                        PositionX = this.ConvertXPosition(this.ParseIntValue(result, ref index, 4)),
                        PositionZ = this.ConvertZPosition(this.ParseIntValue(result, ref index, 4))
                    };
                    return moveAbsoluteStep;

                case ActionId.MoveX:
                    // Undoes the writer's scaling, so 1913 gives (1913 - 1888) / 10 = 2.5. The
                    // index + 2 below skips the pad.
                    var resizedXPos = this.ParseIntValue(result, ref index, 2);
                    var moveXStep = new CustomProgramStepMoveX()
                    {
                        MoveX = (resizedXPos - new decimal(1888)) / LineFeed
                    };
                    index = index + 2;
                    return moveXStep;

                case ActionId.MoveZ:
                    var moveZStep = new CustomProgramStepMoveZ()
                    {
                        PositionZ = this.ConvertZPosition(this.ParseIntValue(result, ref index, 4))
                    };

                    return moveZStep;

                case ActionId.BlowOut:
                    // Skips the four zero bytes of the parameterless step.
                    index = index + 4;
                    return new CustomProgramStepBlowOut();

                case ActionId.BlowIn:
                    index = index + 4;
                    return new CustomProgramStepBlowIn();

                case ActionId.Delay:
                    // Casting to decimal before dividing keeps the fraction, so 15 becomes 1.5
                    // rather than 1.
                    var delayStep = new CustomProgramStepDelay()
                    {
                        Delay = (decimal)this.ParseIntValue(result, ref index, 2) / LineFeed
                    };

                    index = index + 2;
                    return delayStep;

                case ActionId.Loop:
                    // Reads LoopToStep from one byte and LoopCount from two bytes, then index + 1
                    // skips the pad.
                    var loop = new CustomProgramStepLoop()
                    {
                        LoopToStep = this.ParseIntValue(result, ref index, 1),
                        LoopCount = this.ParseIntValue(result, ref index, 2)
                    };

                    index = index + 1;
                    return loop;
            }

            return null;
        }


        /// <summary>
        /// Searches linearly and returns the first volume type whose Id matches, or null when none
        /// does.
        /// </summary>
        public VolumeType GetVolumeTypeOfVialfo96Customprogram(int viaflo96VolumeId, IEnumerable<VolumeType> volumeTypes)
        {
            foreach (var volumeType in volumeTypes)
            {
                if (volumeType.Id == viaflo96VolumeId)
                {
                    return volumeType;
                }
            }

            return null;
        }

        /// <summary>
        /// Counts run inverted from 128355, so a count of 128355 gives 0 mm and each count below it
        /// adds 0.0015 mm. For example, 118355 gives 15 mm.
        /// </summary>
        internal decimal ConvertZPosition(int zPosition)
        {
            return (128355 - zPosition) * new decimal(0.0015);
        }

        /// <summary>
        /// Inverse of the overload above, with the int cast truncating toward zero. For example, 15
        /// mm gives 128355 - 10000 = 118355, while 15.001 mm gives 118354.33, truncated to 118354.
        /// </summary>
        internal int ConvertZPosition(decimal zPositionInMillimeter)
        {
            return (int)(128355 - (zPositionInMillimeter / new decimal(0.0015)));
        }

        /// <summary>
        /// A linear scale with no offset, so 1000 counts give 2.032 mm.
        /// </summary>
        internal decimal ConvertXPosition(int xPosition)
        {
            return xPosition * new decimal(0.002032);
        }

        internal int ConvertXPosition(decimal xPositionInMillimeter)
        {
            // Truncates toward zero, so 2.032 mm gives 1000 and 2.033 mm gives 1000 as well.
            return (int)(xPositionInMillimeter / new decimal(0.002032));
        }

        /// <summary>
        /// Positions reported over an ASSIST (Plus) are taken as thousandths of a millimetre, the
        /// unit of the Y position: X counts from 0, Z counts down from the highest Z position.
        /// </summary>
        internal decimal ConvertXPosition_Assist(int xPosition)
        {
            // Example: 2500 gives 2.5 mm. Dividing by the decimal literal keeps the fraction that
            // integer division would drop.
            return xPosition / 1000m;
        }

        internal decimal ConvertZPosition_Assist(int zPosition, decimal maxZPositionInMillimeter)
        {
            // Example: with a maximum of 120 mm, a count of 20000 gives 120 - 20 = 100 mm.
            return maxZPositionInMillimeter - (zPosition / 1000m);
        }

        /// <summary>
        /// Both Plus variants delegate, so they give the same results as the ASSIST conversions.
        /// </summary>
        internal decimal ConvertXPosition_Assist_Plus(int xPosition)
        {
            return this.ConvertXPosition_Assist(xPosition);
        }

        internal decimal ConvertZPosition_Assist_Plus(int zPosition, decimal maxZPositionInMillimeter)
        {
            return this.ConvertZPosition_Assist(zPosition, maxZPositionInMillimeter);
        }

        /// <summary>
        /// Scales the volume and splits it into a high byte and a low byte, most significant first.
        /// For example, 300 with multiplicator 10 gives 3000, sent as 11 and 184. The int cast
        /// drops any fraction, so 12.34 with multiplicator 10 gives 123, sent as 0 and 123.
        /// </summary>
        internal string ConvertVolume(decimal volume, decimal volumeStepsMultiplicator)
        {
            var volumeResized = volume * volumeStepsMultiplicator;

            var result = string.Empty;
            result += (char)((int)volumeResized / 256);
            result += (char)((int)volumeResized % 256);
            return result;
        }

        internal decimal ConvertTipSpacingToStops(decimal tipSpacingValue, TipSpacingType tipSpacing)
        {
            // Maps spacing linearly onto 0 to 202 stops. It takes the position within SpacingMin
            // to SpacingMax as a percentage (100.0 divided by the range) and multiplies it by
            // 2.02, then rounds. With min 4.5 and max 9, 6.75 gives 50 percent and 101 stops, and
            // 9 gives 202. Math.Round on decimal rounds half to even, so 100.5 becomes 100. Equal
            // min and max divide by zero.
            var spacingRange = tipSpacing.SpacingMax - tipSpacing.SpacingMin;
            var valueInPercent = new decimal(1000, 0, 0, false, 1) / spacingRange * (tipSpacingValue - tipSpacing.SpacingMin);
            var result = new decimal(SpacingStopsMaxValue, 0, 0, false, 2) * valueInPercent;
            return Math.Round(result);
        }

        internal decimal ConvertStopsToTipSpacing(int tipSpacingStops, TipSpacingType tipSpacing)
        {
            // Inverse mapping: the stop count is multiplied by the constant to give a percentage,
            // which is then scaled by the range over 100.0 and offset by SpacingMin.
            var valueInPercent = new decimal(-1560114977, 1880164929, 26836687, false, 27) * tipSpacingStops;
            var spacingRange = tipSpacing.SpacingMax - tipSpacing.SpacingMin;

            var result = (spacingRange / new decimal(1000, 0, 0, false, 1)) * valueInPercent;

            return result + tipSpacing.SpacingMin;
        }

        #endregion Method
    }
}
