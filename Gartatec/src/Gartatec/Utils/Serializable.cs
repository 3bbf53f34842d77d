using System.IO;
using System.Xml;
using Newtonsoft.Json;

namespace GARTATEC.Utils
{
    /// <summary>
    /// Base of the types that are read from an XML file, such as the update information on the
    /// server: the child elements of the root fill the properties of the same name; properties
    /// marked JsonIgnore are left out.
    /// </summary>
    public abstract class Serializable<T> where T : Serializable<T>
    {
        public static T Load(Stream stream)
        {
            var document = new XmlDocument();
            document.Load(stream);
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeXmlNode(document.DocumentElement, Newtonsoft.Json.Formatting.None, true));
        }
    }
}
