// Stand-in for a pipette (a device), for running and testing the program without one. It opens a
// pseudo-terminal, prints the path of its terminal side on the first line of its output (link it to a
// /dev/ttyUSB<n> name so that SerialPort.GetPortNames() lists it), and answers there as one pipette
// of generation 1, 2 or 3 whose identity comes from the command line:
//   mono PipetteStandIn.exe --firmware-id 10 --serial 3000000001 --owner "Lab 1" --volume 300 --channels 8
// and optionally --version 4.10 (its firmware; 3.50 for generation 2, else 5.0), --required-version 9.0
// (the program version it asks for; 1.0), --write-protect 4 (its write-protection bits; 4 = custom programs)
// and --over-assist 0 (it reports a connection over an ASSIST of that version: 0 ASSIST, 1 ASSIST PLUS).
// It speaks the framed protocol (STX, body with escaped 02/03/1B, ETX; body = length(2) checksum
// sequence(2) resend type(2) data; a reply carries the request's sequence and type and data that begins
// with a two-byte status), keeps what is written to it (owner, custom programs, service history
// entries, startup pictures) in memory and returns it on read, and plays the firmware-upgrade dialog
// (enter bootloader, banner, UOK, a dot per line, RUN) without storing the firmware. As generation 1 it
// also plays the raw bootloader dialog of an internal-flash upgrade (AA 32 1E "D" outside frames; then
// "T", "e" with password "FFFF" to erase, "u" and the "@" address and hex byte lines up to "q", "c" for
// the checksum, "g" to start), keeping only the checksum of what it is sent. A VIAFLO 96 (6)
// also takes transparent mode (its control unit's upgrade) and, like a generation-1 VIAFLO 96 (2), once the
// line "charger" comes on its standard input (the user connects the base unit's charger to power, as the
// program asks), plays its base unit's bootloader: "VIAFLO96" until the host sends U, UOK, the firmware lines, RUN.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PipetteStandIn
{
    internal static class Program
    {
        private const int OpenReadWriteNoControllingTerminalNonBlocking = 0x2 | 0x100 | 0x800;

        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int write(int fd, byte[] buffer, IntPtr count);
        private const int InputOutputError = 5;

        private static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (var i = 0; i + 1 < args.Length; i += 2)
                options[args[i].TrimStart('-')] = args[i + 1];
            string Option(string name, string fallback) => options.TryGetValue(name, out var value) ? value : fallback;

            var master = posix_openpt(OpenReadWriteNoControllingTerminalNonBlocking);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                Console.Error.WriteLine("no pseudo-terminal");
                return 1;
            }

            var pipette = new Pipette(
                int.Parse(Option("firmware-id", "10"), CultureInfo.InvariantCulture),
                Option("serial", "3000000001"),
                Option("owner", string.Empty),
                decimal.Parse(Option("volume", "300"), CultureInfo.InvariantCulture),
                int.Parse(Option("channels", "1"), CultureInfo.InvariantCulture),
                Option("version", null),
                Version.Parse(Option("required-version", "1.0")),
                int.Parse(Option("write-protect", "0"), CultureInfo.InvariantCulture),
                Option("over-assist", null),
                bytes =>
                {
                    // A full buffer is waited out; with nobody on the terminal side (EIO) the rest is dropped.
                    for (var sent = 0; sent < bytes.Length;)
                    {
                        var n = write(master, bytes.Skip(sent).ToArray(), (IntPtr)(bytes.Length - sent));
                        if (n > 0) sent += n;
                        else if (Marshal.GetLastWin32Error() == InputOutputError) return;
                        else Thread.Sleep(1);
                    }
                });
            Console.WriteLine(Marshal.PtrToStringAnsi(ptsname(master)));
            Console.Out.Flush();
            new Thread(() =>
            {
                for (string line; (line = Console.ReadLine()) != null;)
                    if (line == "charger") pipette.ChargerConnected = true;
            }) { IsBackground = true }.Start();

            var buffer = new byte[4096];
            while (true)
            {
                // Nothing to read (EAGAIN), or nobody has the terminal side open (EIO): wait a little.
                var count = read(master, buffer, (IntPtr)buffer.Length);
                if (count <= 0)
                {
                    Thread.Sleep(5);
                    pipette.Tick();
                    continue;
                }
                for (var i = 0; i < count; i++)
                    pipette.Receive(buffer[i]);
            }
        }
    }

    /// <summary>One pipette: its identity, what was written to it, and the state of its serial dialog.</summary>
    internal class Pipette
    {
        private const byte Stx = 0x02, Etx = 0x03, Esc = 0x1B;
        private const int NotAvailable = 104, ServiceHistoryEntryNotAvailable = 103, StartupScreenNotAvailable = 106, UnknownCommand = 100, WrongMode = 0x72;
        private const int ServiceHistoryCapacity = 40;
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        // Generation 1: the preamble of a raw command, and the internal flash that the bootloader writes.
        private static readonly byte[] RawPreamble = { 0xAA, 0x32, 0x1E };
        private const int FlashStart = 0x4000, FlashEnd = 0xFBFF;

        private readonly int _firmwareId;
        private readonly string _serialNumber;
        private readonly decimal _volume;
        private readonly int _channels;
        private readonly Version _version, _requiredVersion;
        private readonly int _writeProtect;
        private readonly string _overAssist;
        private readonly Action<byte[]> _send;
        private string _owner;
        private bool _slewing;

        // Generation 2 and 3 programs by (program id, assist mode): what follows the assist byte in the write.
        private readonly Dictionary<(int, int), byte[]> _programs = new Dictionary<(int, int), byte[]>();
        // Generation 1 programs by id: the description (name length, name, extra) and the step records.
        private readonly Dictionary<int, (byte[] Description, List<byte[]> Steps)> _programsGen1 = new Dictionary<int, (byte[], List<byte[]>)>();
        private readonly List<byte[]> _pendingStepsGen1 = new List<byte[]>();
        private (int Id, byte[] Description) _pendingDescriptionGen1;
        private readonly List<byte[]> _serviceHistory = new List<byte[]>();
        private readonly Dictionary<(int, int), byte[]> _startupPictureBlocks = new Dictionary<(int, int), byte[]>();

        private readonly List<byte> _frame = new List<byte>();
        private bool _inFrame, _escaped;

        private enum Mode { Framed, Banner, Unlock, Lines, BaseUnitBanner, BootloaderGen1, UploadGen1 }
        private Mode _mode = Mode.Framed;
        private readonly StringBuilder _text = new StringBuilder();
        private DateTime _lastBanner, _lastLine;
        private int _rawPreamble, _address, _flashChecksum;

        /// <summary>Set (from another thread) when the VIAFLO 96's base-unit charger is connected: its bootloader starts.</summary>
        public volatile bool ChargerConnected;

        public Pipette(int firmwareId, string serialNumber, string owner, decimal volume, int channels, string version, Version requiredVersion, int writeProtect, string overAssist, Action<byte[]> send)
        {
            _writeProtect = writeProtect;
            _overAssist = overAssist;
            _version = Version.Parse(version ?? (firmwareId >= 4 && firmwareId <= 9 ? "3.50" : "5.0"));
            _requiredVersion = requiredVersion;
            _firmwareId = firmwareId;
            _serialNumber = serialNumber;
            _owner = owner;
            _volume = volume;
            _channels = channels;
            _send = send;
        }

        // Firmware ids 1-3 are generation 1, 4-9 generation 2, 10 and above generation 3.
        private int Generation => _firmwareId <= 3 ? 1 : _firmwareId <= 9 ? 2 : 3;

        private string DeviceString
        {
            get
            {
                switch (_firmwareId)
                {
                    case 5: return "ASSIST";
                    case 6: return "CU-II";
                    case 9: return "ASSIST_PLUS";
                    default: return Generation == 2 ? "PIPETTE-II" : "PIPETTE-III";
                }
            }
        }

        /// <summary>Called every few milliseconds while nothing arrives.</summary>
        public void Tick()
        {
            if (ChargerConnected && (_firmwareId == 6 || _firmwareId == 2))
            {
                ChargerConnected = false;
                _mode = Mode.BaseUnitBanner;
            }
            // A bootloader announces itself until the host answers (the base unit's as "VIAFLO96"); the host
            // discards what came before it listens.
            if ((_mode == Mode.Banner || _mode == Mode.BaseUnitBanner) && (DateTime.Now - _lastBanner).TotalMilliseconds > 200)
            {
                _lastBanner = DateTime.Now;
                _send(Latin1.GetBytes((_mode == Mode.Banner ? DeviceString : "VIAFLO96") + "\r\n"));
            }
            // The firmware has arrived when no line has come for half a second after the first: the new firmware starts.
            if (_mode == Mode.Lines && (DateTime.Now - _lastLine).TotalMilliseconds > 500)
            {
                _mode = Mode.Framed;
                _send(Latin1.GetBytes("RUN\r\n"));
            }
        }

        public void Receive(byte b)
        {
            switch (_mode)
            {
                case Mode.Banner:
                case Mode.Unlock:
                    // The host unlocks the bootloader with "U2E5BF271" and gets "UOK".
                    if (b == 'U') { _mode = Mode.Unlock; _text.Clear(); }
                    _text.Append((char)b);
                    if (_mode == Mode.Unlock && _text.ToString() == "U2E5BF271")
                        Unlocked();
                    return;
                case Mode.BaseUnitBanner:
                    // The base unit's bootloader takes a plain "U".
                    if (b == 'U')
                        Unlocked();
                    return;
                case Mode.Lines:
                    if (b == '\n')
                    {
                        _lastLine = DateTime.Now;
                        _send(new[] { (byte)'.' });
                    }
                    return;
                case Mode.BootloaderGen1:
                    // The generation-1 bootloader echoes what it gets. "T" answers "\r\n?"; "e" asks for the
                    // password ("PW?"), and "FFFF" erases the flash ("K\r\n?"); "u" starts an upload ("\r\n");
                    // "c" gives the checksum ("=" and 4 hex digits, then "\r\n?"); "g" starts the firmware.
                    _send(new[] { b });
                    _text.Append((char)b);
                    var input = _text.ToString();
                    if (input[0] == 'e' && input.Length < 5)
                    {
                        if (input == "e") _send(Latin1.GetBytes("PW?"));
                        return;
                    }
                    if (input == "eFFFF")
                    {
                        _flashChecksum = (FlashEnd - FlashStart + 1) / 2 * 0xFFFF % 0x10000;
                        _send(Latin1.GetBytes("K\r\n?"));
                    }
                    if (input == "T") _send(Latin1.GetBytes("\r\n?"));
                    if (input == "u") { _mode = Mode.UploadGen1; _send(Latin1.GetBytes("\r\n")); }
                    if (input == "c") _send(Latin1.GetBytes("=" + _flashChecksum.ToString("X4") + "\r\n?"));
                    if (input == "g") _mode = Mode.Framed;
                    _text.Clear();
                    return;
                case Mode.UploadGen1:
                    // Each character is echoed. A line "@" and 4 hex digits sets the address, other lines are
                    // hex bytes from there on, "q" ends the upload. The checksum is the sum of the flash's
                    // little-endian 16-bit words: each byte written in the flash replaces an erased 0xFF.
                    _send(new[] { b });
                    if (b == 'q') { _mode = Mode.BootloaderGen1; _text.Clear(); }
                    else if (b != '\n') _text.Append((char)b);
                    else
                    {
                        var line = _text.ToString().Trim();
                        _text.Clear();
                        if (line.StartsWith("@"))
                            _address = Convert.ToInt32(line.Substring(1, 4), 16);
                        else
                            foreach (var value in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                if (_address >= FlashStart && _address <= FlashEnd)
                                    _flashChecksum = (_flashChecksum + ((Convert.ToInt32(value, 16) - 0xFF) << _address % 2 * 8)) & 0xFFFF;
                                _address++;
                            }
                    }
                    return;
            }

            if (!_inFrame)
            {
                // Generation 1 also takes raw commands between frames: AA 32 1E, each acknowledged with
                // "X", then the command; "D" starts the bootloader, which acknowledges nothing.
                if (Generation == 1 && _rawPreamble == RawPreamble.Length && b == 'D')
                {
                    _mode = Mode.BootloaderGen1;
                    _text.Clear();
                }
                _rawPreamble = Generation == 1 && _rawPreamble < RawPreamble.Length && b == RawPreamble[_rawPreamble] ? _rawPreamble + 1 : 0;
                if (_rawPreamble > 0)
                    _send(new[] { (byte)'X' });
                if (b == Stx) { _inFrame = true; _escaped = false; _frame.Clear(); }
                return;
            }
            if (_escaped) { _frame.Add(b); _escaped = false; }
            else if (b == Esc) _escaped = true;
            else if (b == Stx) _frame.Clear();
            else if (b == Etx) { _inFrame = false; Handle(_frame.ToArray()); }
            else _frame.Add(b);
        }

        /// <summary>The bootloader is unlocked ("UOK"): the firmware lines follow.</summary>
        private void Unlocked()
        {
            _mode = Mode.Lines;
            _lastLine = DateTime.MaxValue;
            _send(Latin1.GetBytes("UOK\r\n"));
        }

        private void Handle(byte[] body)
        {
            // A frame with a wrong length or checksum is dropped; the host sends it again.
            if (body.Length < 8 || body[0] * 256 + body[1] != body.Length || body.Sum(x => (int)x) % 256 != 0)
                return;
            var sequence = body[3] * 256 + body[4];
            var type = body[6] * 256 + body[7];
            var data = body.Skip(8).ToArray();
            var reply = Answer(type, data, out var status);
            if (reply != null || status != 0)
                Send(sequence, type, status, reply ?? new byte[0]);
            // The bootloader takes over after the answer (generation 2) or at once (generation 3).
            if (type == 200)
            {
                _mode = Mode.Banner;
                _lastBanner = DateTime.MinValue;
            }
        }

        /// <summary>The data after the status for a command, or null for no answer; status is the error code.</summary>
        private byte[] Answer(int type, byte[] data, out int status)
        {
            status = 0;
            var none = new byte[0];
            switch (type)
            {
                case 1: // GetInfo
                    return Info();
                case 18: // SetInfo: 02, length, owner
                    if (data.Length > 1 && data[0] == 2)
                        _owner = Latin1.GetString(data, 2, Math.Min(data[1], data.Length - 2));
                    return none;
                case 23: // generation 1 read: 00 id 00 n; n = 0 gives the description, n > 0 the steps from n on
                    if (!_programsGen1.TryGetValue(data[1], out var program))
                        return none;
                    var header = new byte[] { 0, data[1], 1, 0, 0 };
                    return data[3] == 0
                        ? header.Concat(program.Description).ToArray()
                        : header.Concat(Word(program.Steps.Count)).Concat(program.Steps.Skip(data[3] - 1).SelectMany(x => x)).ToArray();
                case 24: // generation 1 write: 01 step ..., 02 00 id description, 03
                    if (data[0] == 1) _pendingStepsGen1.Add(data.Skip(1).ToArray());
                    if (data[0] == 2) _pendingDescriptionGen1 = (data[2], data.Skip(3).ToArray());
                    if (data[0] == 3)
                    {
                        _programsGen1[_pendingDescriptionGen1.Id] = (_pendingDescriptionGen1.Description, _pendingStepsGen1.ToList());
                        _pendingStepsGen1.Clear();
                    }
                    return none;
                case 26: // TerminateHighLevelProtokoll (disconnect): no answer
                    return null;
                case 35: // generation 1 delete: 00 id
                    _programsGen1.Remove(data[1]);
                    return none;
                case 100: // write service history entry: yyyyMMddHHmm \r text \n
                    if (_serviceHistory.Count == ServiceHistoryCapacity)
                        _serviceHistory.RemoveAt(0);
                    _serviceHistory.Add(data);
                    return none;
                case 101: // read service history entry: 00 index, from 1 (the oldest)
                    var index = data[0] * 256 + data[1];
                    if (index < 1 || index > _serviceHistory.Count)
                        status = ServiceHistoryEntryNotAvailable;
                    return status == 0 ? _serviceHistory[index - 1] : null;
                case 102: // read custom program: id(2) assist(1)
                    if (!_programs.TryGetValue((data[0] * 256 + data[1], data[2]), out var stored))
                        status = NotAvailable;
                    return status == 0 ? data.Take(2).Concat(stored).ToArray() : null;
                case 103: // write custom program: id(2) assist(1) volume type(2) mode name length name step count(2) steps
                    _programs[(data[0] * 256 + data[1], data[2])] = data.Skip(3).ToArray();
                    return none;
                case 104: // delete custom program: id(2) assist(1); clears that slot and every slot after it
                    foreach (var key in _programs.Keys.Where(k => k.Item1 >= data[0] * 256 + data[1] && k.Item2 == data[2]).ToList())
                        _programs.Remove(key);
                    return none;
                case 105: // read startup picture block: picture(2) block(1)
                    if (!_startupPictureBlocks.TryGetValue((data[0] * 256 + data[1], data[2]), out var block))
                        status = StartupScreenNotAvailable;
                    return status == 0 ? data.Take(3).Concat(block).ToArray() : null;
                case 106: // write startup picture block: picture(2) block(1) 4096 bytes
                    _startupPictureBlocks[(data[0] * 256 + data[1], data[2])] = data.Skip(3).ToArray();
                    return none;
                case 0x80: // actual position: x,z,z-height position,error; away from home, so that a copy shows
                    return Latin1.GetBytes("10000,28355,1,0");
                case 0x81: // slewing mode: 00 off, 01 on, 02 ask; the answer is the mode as text
                    if (data.Length > 0 && data[0] < 2)
                        _slewing = data[0] == 1;
                    return Latin1.GetBytes(_slewing ? "1" : "0");
                case 0x83: // reset uncritical error
                    return none;
                case 0x85: // action state: 0x72 (wrong mode) means normal mode, success would mean remote mode
                    status = WrongMode;
                    return null;
                case 0x82: // enter transparent mode: a VIAFLO 96's base unit passes what follows on to its control unit
                    if (_firmwareId != 6) goto default;
                    return none;
                case 0x84: // actual Y position: y,error
                    return Latin1.GetBytes("0,0");
                case 200: // enter bootloader
                    return Generation == 2 ? none : null;
                default:
                    status = UnknownCommand;
                    return null;
            }
        }

        /// <summary>The GetInfo block after the status: index i of the array is the host's index i + 10.</summary>
        private byte[] Info()
        {
            var info = new byte[106];
            void Put(int index, string text) => Latin1.GetBytes(text).CopyTo(info, index - 10);
            Put(10, _owner.PadRight(12).Substring(0, 12));
            Put(22, _serialNumber.PadRight(10).Substring(0, 10));
            info[32 - 10] = (byte)_version.Major;  // firmware version
            info[33 - 10] = (byte)_version.Minor;
            info[34 - 10] = 1;  // bootloader version 1.0
            Put(36, _volume.ToString(CultureInfo.InvariantCulture).PadLeft(5));
            info[41 - 10] = (byte)(_channels > 1 ? 2 : 1);
            info[42 - 10] = (byte)_channels;
            info[46 - 10] = 1;  // protocol version 1.0.0
            Word(_firmwareId).CopyTo(info, 79 - 10);
            info[105 - 10] = (byte)_requiredVersion.Major; // required program version
            info[106 - 10] = (byte)_requiredVersion.Minor;
            info[109 - 10] = (byte)_writeProtect;
            info[110 - 10] = 5; // pipette version 5.0
            if (_overAssist != null)
            {
                info[112 - 10] = 1;
                info[114 - 10] = byte.Parse(_overAssist, CultureInfo.InvariantCulture);
            }
            info[115 - 10] = 0xFF; // model not recognised: the type is found by volume and channels
            return info;
        }

        private static byte[] Word(int value) => new[] { (byte)(value >> 8), (byte)value };

        private void Send(int sequence, int type, int status, byte[] payload)
        {
            var body = Word(8 + 2 + payload.Length).Concat(new byte[] { 0 }).Concat(Word(sequence)).Concat(new byte[] { 0 })
                .Concat(Word(type)).Concat(Word(status)).Concat(payload).ToArray();
            body[2] = (byte)(256 - body.Sum(x => (int)x) % 256);
            var frame = new List<byte> { Stx };
            foreach (var b in body)
            {
                if (b == Stx || b == Etx || b == Esc)
                    frame.Add(Esc);
                frame.Add(b);
            }
            frame.Add(Etx);
            _send(frame.ToArray());
        }
    }
}
