/*
 * A string-keyed dictionary of arbitrary values. Its Set methods add a key or overwrite the value
 * it already has, so setting a key twice keeps the last value instead of throwing as Add would.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TorteNor.Spooler;

namespace HardwareInterface.HelperClasses
{
    public class ParameterCollection : Dictionary<string, object>
    {
        public void Set(string key, object value)
        {
            if (ContainsKey(key))
            {
                this[key] = value;
            }
            else
            {
                Add(key, value);
            }
        }

        public void Set(KeyValuePair<string, object> entry)
        {
            if (ContainsKey(entry.Key))
            {
                this[entry.Key] = entry.Value;
            }
            else
            {
                Add(entry.Key, entry.Value);
            }
        }
    }
}
