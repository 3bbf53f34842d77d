/*
 * Pairs a name with a text value; the constructor sets both, and either can be reassigned later.
 */
namespace GARTATEC.View.ServiceView
{
    public class cProperties
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public cProperties( string name , string value )
        {
            Name = name;
            Value = value;
        }
    }
}
