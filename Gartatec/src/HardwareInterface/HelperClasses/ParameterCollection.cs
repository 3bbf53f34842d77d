/*
 * Dictionary whose Set adds a missing key or overwrites an existing one, for a key or for a
 * key/value pair.
 */
using System.Collections.Generic;

namespace HardwareInterface.HelperClasses
{
  public class ParameterCollection : Dictionary<string, object>
  {
    public void Set(string key, object value)
    {
      if (ContainsKey(key))
        this[key] = value;
      else
        Add(key, value);
    }

    public void Set(KeyValuePair<string, object> entry)
    {
      if (ContainsKey(entry.Key))
        this[entry.Key] = entry.Value;
      else
        Add(entry.Key, entry.Value);
    }
  }
}
