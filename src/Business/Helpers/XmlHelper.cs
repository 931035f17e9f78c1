/*
 * Removes every element with a given name from an XML string and returns the re-serialized
 * document.
 */
namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    using System.Xml;

    public class XmlHelper
    {
        public static string RemoveNodes(string xml, string nodeName)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);
            // nodeName becomes part of an XPath query, so "Password", for example, matches
            // Password elements at any depth.
            XmlNodeList nl = xmlDocument.SelectNodes("//" + nodeName);
            if (nl != null)
            {
                foreach (XmlNode node in nl)
                {
                    if (node != null && node.ParentNode != null)
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }
                return xmlDocument.InnerXml;
            }
            return xml;
        }
    }
}
