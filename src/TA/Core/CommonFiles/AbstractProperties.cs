/*
 * Gives subclasses string read and write access to child elements of a properties XML node held in
 * a container file's document. If the constructor gets no node, it makes a properties element
 * under the document root. SetElement only writes to a child that already exists, so AddElement
 * must create it first; GetElement returns empty text for a missing child.
 */
using System.Xml;

namespace TA.Core.CommonFiles
{
    public abstract class AbstractProperties
    {
        protected AbstractFile containerFile;
        protected XmlNode node;

        public AbstractProperties(AbstractFile containerFile, XmlNode node)
        {
            this.containerFile = containerFile;

            if (node == null)
            {
                XmlNode newNode = containerFile.Document.CreateElement("properties");
                containerFile.Document.DocumentElement.AppendChild(newNode);
                this.node = newNode;
                return;
            }

            this.node = node;
        }

        protected void AddElement(string elementName)
        {
            // A name that is null or empty is ignored, and an existing child is not added twice.
            if (!string.IsNullOrEmpty(elementName) && node[elementName] == null)
            {
                node.AppendChild(containerFile.Document.CreateElement(elementName));
            }
        }

        protected string GetElement(string elementName)
        {
            if (node != null && node[elementName] != null)
            {
                return node[elementName].InnerText;
            }
            return string.Empty;
        }

        protected void SetElement(string elementName, string value)
        {
            if (node != null && node[elementName] != null)
            {
                node[elementName].InnerText = value;
            }
        }
    }
}
