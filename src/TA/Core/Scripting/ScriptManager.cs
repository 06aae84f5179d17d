using System.Collections.Generic;
using System.Xml;

namespace TA.Core.Scripting
{
    /// <summary>
    /// Builds the nodes of a task's XML in its own document, and keeps the images they refer to.
    /// </summary>
    internal class ScriptManager
    {
        private XmlDocument document = new XmlDocument();
        private List<ImageResource> images = new List<ImageResource>();

        /// <summary>
        /// Gets the images written so far.
        /// </summary>
        internal List<ImageResource> Images
        {
            get { return images; }
        }

        /// <summary>
        /// Creates an element that is not yet part of any parent.
        /// </summary>
        internal XmlNode CreateNode(string name)
        {
            return document.CreateElement(name);
        }

        internal void AppendNode(XmlNode parent, XmlNode child)
        {
            parent.AppendChild(child);
        }

        /// <summary>
        /// Appends a new element holding the text to the parent.
        /// </summary>
        internal void AddElement(XmlNode parent, string name, string text)
        {
            XmlNode node = CreateNode(name);
            node.InnerText = text;
            parent.AppendChild(node);
        }

        internal void SetAttribute(XmlNode node, string name, string value)
        {
            ((XmlElement)node).SetAttribute(name, value);
        }

        internal void SetNodeText(XmlNode node, string text)
        {
            node.InnerText = text;
        }
    }
}
