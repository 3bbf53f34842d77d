#region [Usings]
using System;
using System.Management;
using System.ComponentModel;
#endregion

namespace HardwareInterface.SerialPorts
{
    public class PortInformationRS232 : IPortInformation, INotifyPropertyChanged, INotifyPropertyChanging
    {
        #region << Constructors >>
        public PortInformationRS232(string portName)
        {
            this.PortName = portName;
        }
        #endregion
        #region >> Interface <<
        /// <summary>
        /// Get the Port's Name.
        /// </summary>
        private String _portName;
        public String PortName
        {
            get { return _portName; }
            private set
            {
                this._portName = value;
                // Setting the name runs a WMI query every time, so building one of these objects
                // costs a system lookup.
                // Without WMI (under Mono it throws) the description stays empty.
                try
                {
                    this.Description = GetInterface(this.PortName);
                }
                catch (Exception)
                {
                    this.Description = string.Empty;
                }

            }
        }

        /// <summary>
        /// Get the Port's Number.
        /// </summary>
        private int _portNumber = -1;
        public int PortNumber
        {
            get
            {

                // -1 marks "not yet parsed"; the number is worked out once, on first read, from
                // PortName.
                if (this._portNumber == -1)
                {
                    this._portNumber = 0;
                    // TryParse writes 0 into the field when the text after removing "COM" is not a
                    // whole number, so "COM3" gives 3 while a name like "USB" stays 0 and is never
                    // parsed again.
                    int.TryParse(PortName.Replace("COM", String.Empty), out this._portNumber);
                }
                return _portNumber;
            }
        }

        /// <summary>
        /// Get the Port's Description.
        /// </summary>
        private String _description = null;
        public String Description
        {
            get { return _description; }
            private set { _description = value; }
        }

        /// <summary>
        /// Get (or Set) the port's state: is it in use (opened)?
        /// </summary>
        private bool _inUse = false;
        public bool InUse
        {
            get { return _inUse; }
            set
            {
                // Setting the same value again raises no events.
                if (this._inUse == value)
                    return;

                // Changing is raised before the field is written and Changed after it, so
                // listeners can see the old value and then the new one.
                this.RaisePropertyChanging("InUse");
                this._inUse = value;
                this.RaisePropertyChanged("InUse");
            }
        }




        /// <summary>
        /// a method for checking equality.
        /// </summary>
        /// <param name="otherPort"></param>
        /// <returns></returns>
        public bool Equals(IPortInformation otherPort)
        {

            // Any port that is not a PortInformationRS232, or null, is never equal to this one.
            var _portRS232 = otherPort as PortInformationRS232;
            //test for null
            if (_portRS232 == null)
                return false;

            //if the names are the equal chances are we've got identical port objects
            return this.PortName.Equals(_portRS232.PortName);
        }
        #endregion
        #region >> Get the hardware's description <<

        /// <summary>
        /// Leverage the Win32_PnPEntity WMI class to search for any devices with this port in its caption.
        /// This will only work for hardware registered through the Port Class Installer
        /// </summary>
        /// <param name="portName"></param>
        /// <returns>The name of the device found at the given port</returns>
        public static String GetInterface(String portName)
        {
            var path  = new ManagementPath { Server = ".", NamespacePath = @"root\CIMV2", RelativePath = "Win32_PnPentity" };
            var scope = new ManagementScope(path);

            // The caption is matched on "(COMn)", so "COM1" does not also match a device shown as
            // "(COM10)".
            var query = new ObjectQuery(string.Format("SELECT Caption FROM Win32_PnPentity WHERE Caption LIKE '%({0})%'", EscapeWql(portName)));


            var searcher = new ManagementObjectSearcher(scope, query);
            var collection = searcher.Get();

            foreach (var entity in collection)
            {
                var caption = entity["Caption"].ToString();
                // Only the first matching device is used; its caption minus the "(COMn)" part
                // becomes the description, e.g. "USB Serial Port (COM4)" gives "USB Serial Port".
                return caption.Replace(String.Format("({0})", portName), "").Trim();
            }
            // if a device was not found on the given port, return an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted WQL string literal.
        /// </summary>
        private static String EscapeWql(String value)
        {
            if (value == null)
                return null;

            // Backslashes are doubled before quotes are escaped, so the backslash added in front
            // of a quote is not doubled again.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        #endregion
        #region[Methods]
        /// <summary>
        /// method to override Object string representation
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return String.Format("{0} [{1}]", this.PortName, this.Description);
        }
        #endregion
        #region << INotifyPropertyChanged / INotifyPropertyChanging implementation >>
        /// <summary>
        /// INotifyPropertyChanged / INotifyPropertyChanging handlers
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyname)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));

            }
        }
        public event PropertyChangingEventHandler PropertyChanging;
        private void RaisePropertyChanging(string propertyname)
        {

            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyname));
            }

        }
        #endregion
    }
}
