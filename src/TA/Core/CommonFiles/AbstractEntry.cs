namespace TA.Core.CommonFiles
{
    using System;
    using System.Drawing;
    using System.Xml;

    /// <summary>
    /// This class treats the core properties of all entries (test log and visual log)
    /// </summary>
    public abstract class AbstractEntry
    {
        protected AbstractFile containerFile;
        private XmlNode node;

        /// <summary>
        /// Gets or sets the Xml node representing this entry.
        /// </summary>
        /// <value>
        /// The node.
        /// </value>
        public XmlNode Node
        {
            get
            {
                return this.node;
            }

            set
            {
                this.node = value;
            }
        }

        /// <summary>
        /// This is construct for clearly generating an entry node
        /// </summary>
        /// <param name="containerFile">The container file.</param>
        /// <param name="entryNodeName">Name of the entry node.</param>
        protected AbstractEntry(AbstractFile containerFile, string entryNodeName)
        {
            this.containerFile = containerFile;
            // The element is only created in the container's document and not attached; the caller
            // must append it to the tree for it to be saved.
            this.node = containerFile.Document.CreateElement(entryNodeName);
        }

        /// <summary>
        /// Create a new entry base on an existing one.
        /// </summary>
        /// <param name="containerFile">The containerFile</param>
        /// <param name="node">The node.</param>
        protected AbstractEntry(AbstractFile containerFile, XmlNode node)
        {
            this.containerFile = containerFile;
            // Wraps an existing node without copying, so setters write straight into the
            // container's document.
            this.node = node;
        }

        /// <summary>
        /// Adds a new element child if it doesn't already exist
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>
        /// The new XmlNode if not exist, null if exists.
        /// </returns>
        protected XmlNode AddElement(string elementName)
        {
            // Returns null both for an empty name and for an existing child, so callers cannot
            // tell the two apart and must not assume a node came back.
            if ((!string.IsNullOrEmpty(elementName)) && (this.node[elementName] == null))
            {
                XmlNode newChild = this.containerFile.Document.CreateElement(elementName);
                // Appended last, so children keep the order in which they were added.
                this.node.AppendChild(newChild);
                return newChild;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the element as string.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>The string value of the element, String.Empty if not exist.</returns>
        protected string GetElement(string elementName)
        {
            // A missing node or child reads as empty, which also makes an absent element
            // indistinguishable from an empty one.
            if (this.node != null && this.node[elementName] != null)
            {
                return this.node[elementName].InnerText;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the element as an image.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>
        /// An image that correspond to the element, else null.
        /// </returns>
        protected Image GetElementAsImage(string elementName)
        {
            string imageData = this.GetElement(elementName);
            // Empty text means no stored image; only non-empty text is passed to the container as
            // an image reference.
            if (!string.IsNullOrEmpty(imageData))
            {
                return this.containerFile.GetImageFromContainerFile(imageData);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the element as integer value.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>
        /// An int representing the element value, -1 if not exist.
        /// </returns>
        protected int GetElementAsInteger(string elementName)
        {
            try
            {
                // Convert.ToInt32 turns empty text into a format error, so a missing element lands
                // in the catch and reads as -1.
                return Convert.ToInt32(this.GetElement(elementName));
            }
            catch
            {
                // The -1 also covers non-numeric and overflowing text, so a stored -1 cannot be
                // told from bad data.
                return -1;
            }
        }

        /// <summary>
        /// Gets the element as long value.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <returns>A long value representing the element value, -1 if not exist.</returns>
        protected long GetElementAsLong(string elementName)
        {
            try
            {
                return Convert.ToInt64(this.GetElement(elementName));
            }
            catch
            {
                // Same fallback as the integer reader: missing, malformed or out-of-range text all
                // give -1.
                return -1L;
            }
        }

        /// <summary>
        /// Sets the element value as string.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="value">The value.</param>
        protected void SetElement(string elementName, string value)
        {
            // Writes are silently dropped when the child element does not exist; use AddElement
            // first to create it.
            if (this.node != null && this.node[elementName] != null)
            {
                this.node[elementName].InnerText = value;
            }
        }

        /// <summary>
        /// Sets the element as an image. The image will be saved
        /// inside the conatiner file.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="image">The image.</param>
        protected void SetElementAsImage(string elementName, Image image)
        {
            // The old image reference is read before it is overwritten, so the old image can be
            // removed from the container.
            string imageName = this.GetElement(elementName);
            if (!string.IsNullOrEmpty(imageName))
            {
                // Deletion comes before storing the new image so the replaced one is not left
                // orphaned in the container.
                this.containerFile.DeleteImageFromContainerFile(imageName);
            }

            // The container returns the reference under which it stored the image; if the element
            // is absent that reference is not recorded.
            this.SetElement(elementName, this.containerFile.SetImageAtContainerFile(image));
        }
    }
}
