/*
 * Plain name/value pair of two strings, set by the constructor or the setters.
 */
namespace GARTATEC.View.ServiceView
{
    public class Properties
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public Properties(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
