using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using HardwareInterface;
using HardwareInterface.Commands;
using HardwareInterface.SerialPorts;
using Xunit;

namespace Gartatec.Tests
{
    /// <summary>
    /// Runs stubs/pipette's PipetteStandIn as a process on a pseudo-terminal linked to a /dev/ttyUSB name,
    /// and finds it through the program's own InterfaceManager and PortManagerRS232, which use only that port.
    /// </summary>
    public sealed class StandInPipette : IDisposable
    {
        [DllImport("libc")] private static extern int symlink(string target, string linkPath);
        [DllImport("libc")] private static extern int unlink(string path);
        [DllImport("libc")] private static extern int kill(int pid, int signal);

        private const int SignalStop = 19;
        private readonly Process _process;
        private readonly PortManagerRS232 _portManager = new PortManagerRS232(false, 10);

        public StandInPipette(int firmwareId, string serialNumber = "3000000001", string owner = "Lab 1", int volume = 300, int channels = 8)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PipetteStandIn.exe");
            _process = Process.Start(new ProcessStartInfo("mono",
                $"\"{exe}\" --firmware-id {firmwareId} --serial {serialNumber} --owner \"{owner}\" --volume {volume} --channels {channels}")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            var terminal = _process.StandardOutput.ReadLine();
            var n = 60;
            while (symlink(terminal, "/dev/ttyUSB" + n) != 0)
                n++;
            PortName = "/dev/ttyUSB" + n;
            Manager = new InterfaceManager();
            _portManager.SynchronizePorts(SerialPort.GetPortNames().Where(name => name != PortName).ToList());
            Manager.AddPortManager(_portManager);
        }

        public string PortName { get; }

        public InterfaceManager Manager { get; }

        /// <summary>The interface of the stand-in's port.</summary>
        public IInterface Interface => Manager.InterfaceCache.Values.Single();

        /// <summary>Stops the stand-in: its port stays, but nothing answers there any more.</summary>
        public void Silence() => kill(_process.Id, SignalStop);

        /// <summary>The user connects a VIAFLO 96's base-unit charger to power: its bootloader starts.</summary>
        public void ConnectCharger() => _process.StandardInput.WriteLine("charger");

        public IInterface Connect()
        {
            using (var connected = new ManualResetEventSlim())
            {
                Manager.PipettorConnected += (sender, e) => connected.Set();
                // Connects again each second while idle, as the program's own timer does.
                var tries = 0;
                do Manager.ConnectPipettors();
                while (!connected.Wait(1000) && ++tries < 15);
                Assert.True(connected.IsSet, "the pipette did not connect");
            }
            return Interface;
        }

        /// <summary>Queues the command on the interface and waits for it to end.</summary>
        public static Command Run(IInterface pipette, Command command)
        {
            using (var done = new ManualResetEventSlim())
            {
                command.CommandCompletedHandler += c => done.Set();
                pipette.Add(command);
                Assert.True(done.Wait(20000), command.Type + " did not end");
            }
            return command;
        }

        public void Dispose()
        {
            Manager.Dispose();
            _process.Kill();
            unlink(PortName);
        }
    }
}
