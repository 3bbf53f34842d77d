using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace HardwareInterface.SerialPorts
{
    /// <summary>
    /// Keeps one PortInformationRS232 for each serial port of the computer. A port on the blacklist
    /// is kept but not in use, so no interface talks to it.
    /// </summary>
    public class PortManagerRS232 : PortManagerBase
    {
        private readonly Timer _synchronizeTimer;
        private List<string> _blacklist;

        /// <summary>
        /// With autoSynchronize the ports are synchronized every synchronizeIntervalSeconds against
        /// the last blacklist given; without it only when SynchronizePorts is called.
        /// </summary>
        public PortManagerRS232(bool autoSynchronize, int synchronizeIntervalSeconds)
        {
            if (autoSynchronize)
                _synchronizeTimer = new Timer(state => SynchronizePorts(_blacklist), null, synchronizeIntervalSeconds * 1000, synchronizeIntervalSeconds * 1000);
        }

        /// <summary>
        /// Adds the ports that appeared, removes those that are gone, and sets each port in use
        /// unless it is on the blacklist.
        /// </summary>
        public override void SynchronizePorts(List<string> blacklist = null)
        {
            lock (this)
            {
                var names = SerialPort.GetPortNames();
                foreach (var port in Ports.Where(port => !names.Contains(port.PortName)).ToList())
                    Ports.Remove(port);
                foreach (var name in names)
                {
                    var inUse = blacklist == null || !blacklist.Contains(name);
                    var port = Ports.FirstOrDefault(known => known.PortName == name);
                    if (port == null)
                        Ports.Add(new PortInformationRS232(name) { InUse = inUse });
                    else
                        port.InUse = inUse;
                }
                _blacklist = blacklist;
            }
        }

        public override void Dispose()
        {
            if (_synchronizeTimer != null)
                _synchronizeTimer.Dispose();
        }
    }
}
