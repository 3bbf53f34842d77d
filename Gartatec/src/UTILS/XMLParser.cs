using System;
using System.Xml;
using System.Windows.Forms;

namespace UTILS
{
    // XMLParser Funktionen
    public abstract class XMLParser
    {
        /// <summary>
        /// liest das erste XML-Element ein
        /// </summary>
        /// <param name="file">die einzulesende XML-Konfigurationsdatei</param>
        /// <returns>Name des ersten XML-Elementes in der XML-Datei  </returns>
        public static string XML_ReadStartElement(string file)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, DTDs and external entities are not fetched while loading.
            document.XmlResolver = null;
            try
            {
                document.Load(file);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
                return "";
            }
            // This returns the name of the root element, such as "Config" for a file whose
            // outermost tag is Config.
            return document.DocumentElement.Name;
        }

        /// <summary>
        /// Durchsucht eine XML-Datei nach einem Element mit einem bestimmten Inhalt 
        /// und gibt den Inhalt eines Elementes zurück sofern dieses Subelement enthält
        /// </summary>
        /// <param name="file"> die XML-Datei in der die Elemente gesucht werden</param>
        /// <param name="Node">der Name des Knotens</param>
        /// <param name="NodeAttribute">der Name des Attributes des zu suchenden Knotens    </param>
        /// <param name="AttributeValue">der Inhalt des Attributs des zusuchenden Knotens  </param>
        /// <param name="ChildNode">der Name des Unterknotens</param>
        /// <param name="ChildNodeAttribute">der Name des Attributs des zusuchenden Unterkotens</param>
        /// <param name="ChildNodeAttributeValue">der Inhalt des Attributs des zusuchenden Unterkotens </param>
        /// <returns>der Inhalt des Knotens sofern dieser ein Unterknoten enthält</returns>
        public static string XML_SearchElementText(string file, string Node, string NodeAttribute, string AttributeValue, string ChildNode, string ChildNodeAttribute, string ChildNodeAttributeValue)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                document.Load(file);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error");
                // A load failure returns the same empty string as "no match found", so callers
                // cannot tell the two apart. The user has already seen the error box.
                return "";
            }

            // GetElementsByTagName matches by qualified name at any depth, in document order. The
            // first element whose attribute and child both match wins.
            foreach (XmlNode node in document.GetElementsByTagName(Node))
            {
                // Elements with no attributes at all are skipped.
                if (node.Attributes.Count != 0)
                {
                    if (node.Attributes[NodeAttribute] != null && node.Attributes[NodeAttribute].InnerText == AttributeValue)
                    {
                        // Only direct children are searched, not deeper descendants.
                        foreach (XmlNode child_node in node.ChildNodes)
                        {
                            if (child_node.Name == ChildNode)
                            {
                                if (child_node.Attributes.Count != 0)
                                {
                                    if (child_node.Attributes[ChildNodeAttribute] != null && child_node.Attributes[ChildNodeAttribute].InnerText == ChildNodeAttributeValue)
                                    {
                                        // InnerXml returns the child's content as markup. Nested
                                        // elements come back as tags, and special characters stay
                                        // escaped.
                                        return child_node.InnerXml;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return "";
        }

    }

}
