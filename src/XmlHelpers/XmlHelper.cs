using System.Xml;

namespace XmlHelpers
{
    /// <summary>
    /// Reads attributes of definition nodes and tidies written nodes.
    /// </summary>
    internal static class XmlHelper
    {
        /// <summary>
        /// Gets the attribute's text, or the default when the node has no such attribute.
        /// </summary>
        internal static string GetAttribute(XmlNode node, string name, string defaultValue)
        {
            if (node.Attributes == null || node.Attributes[name] == null)
            {
                return defaultValue;
            }
            return node.Attributes[name].Value;
        }

        /// <summary>
        /// Gets the attribute as a boolean, or the default when it is missing or not a boolean.
        /// </summary>
        internal static bool GetBoolAttribute(XmlNode node, string name, bool defaultValue)
        {
            bool result;
            if (bool.TryParse(GetAttribute(node, name, ""), out result))
            {
                return result;
            }
            return defaultValue;
        }

        /// <summary>
        /// Removes the child elements left with no attributes, children or text, deepest first.
        /// </summary>
        internal static void CleanUpNode(XmlNode node)
        {
            XmlNode child = node.FirstChild;
            while (child != null)
            {
                XmlNode next = child.NextSibling;
                if (child.NodeType == XmlNodeType.Element)
                {
                    CleanUpNode(child);
                    if (child.Attributes.Count == 0 && !child.HasChildNodes)
                    {
                        node.RemoveChild(child);
                    }
                }
                child = next;
            }
        }
    }
}
