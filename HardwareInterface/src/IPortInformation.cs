/*
 * Describes a port by name and description, with a settable InUse flag, change notification and
 * port equality.
 */
namespace HardwareInterface
{
    using HardwareInterface.SerialPorts;

    using System.ComponentModel;

    public interface IPortInformation : INotifyPropertyChanged
    {
        string PortName { get; }

        string Description { get; }

        bool InUse { get; set; }

        bool Equals(IPortInformation otherPort);

        string ToString();
    }
}
