namespace TA.Core.CommonFiles
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Xml;
    using TA.Core.CommonFiles.Avatar;
    using TA.Core.Shared;

    /// <summary>
    /// The XML document of one of the tool's files, with the images and object trees that its
    /// entries keep inside it, each under its own id.
    /// </summary>
    public abstract class AbstractFile
    {
        private const string ResourcesNode = "Resources";
        private const string ImageElement = "Image";
        private const string ObjectElement = "Object";
        private const string IdAttribute = "ID";

        private XmlDocument document;
        protected XmlNode abstractPropertyNode;

        /// <summary>
        /// Gets the XML document of the file.
        /// </summary>
        public XmlDocument Document
        {
            get { return this.document; }
        }

        /// <summary>
        /// Opens the file on the specified path.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        /// <param name="load">Whether the file is read at once.</param>
        protected AbstractFile(string filePath, bool load)
        {
            this.document = new XmlDocument();
            this.document.XmlResolver = null;
            if (load)
            {
                this.document.Load(filePath);
            }
        }

        /// <summary>
        /// Opens the file keeping only its Properties element.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        /// <param name="flag">The load flags.</param>
        protected AbstractFile(string filePath, int flag)
            : this(filePath, true)
        {
            this.abstractPropertyNode = this.document.DocumentElement["Properties"];
            XmlNode child = this.document.DocumentElement.FirstChild;
            while (child != null)
            {
                XmlNode next = child.NextSibling;
                if (child != this.abstractPropertyNode)
                {
                    this.document.DocumentElement.RemoveChild(child);
                }
                child = next;
            }
        }

        #region Resources

        /// <summary>
        /// Stores the image as PNG inside the file.
        /// </summary>
        /// <returns>The id the image is kept under.</returns>
        public string SetImageAtContainerFile(Image image)
        {
            XmlElement resource = this.AddResource(ImageElement);
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                resource.InnerText = Convert.ToBase64String(stream.ToArray());
            }
            return resource.GetAttribute(IdAttribute);
        }

        /// <summary>
        /// Gets the image kept under the id, null when there is none.
        /// </summary>
        public Image GetImageFromContainerFile(string id)
        {
            XmlElement resource = this.FindResource(id);
            if (resource == null)
            {
                return null;
            }
            // The stream stays open, as the image reads from it for its whole life.
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(resource.InnerText)));
        }

        public void DeleteImageFromContainerFile(string id)
        {
            this.RemoveResource(id);
        }

        /// <summary>
        /// Stores the node and its children inside the file.
        /// </summary>
        /// <returns>The id the tree is kept under.</returns>
        public string SetObjectNode(ObjectNode node)
        {
            XmlElement resource = this.AddResource(ObjectElement);
            this.WriteObjectNode(resource, node);
            return resource.GetAttribute(IdAttribute);
        }

        /// <summary>
        /// Rebuilds the tree kept under the id, null when there is none.
        /// </summary>
        public ObjectNode GetObjectNode(string id)
        {
            XmlElement resource = this.FindResource(id);
            return resource == null ? null : this.ReadObjectNode(resource);
        }

        /// <summary>
        /// Removes the image or tree kept under the id.
        /// </summary>
        public void RemoveResource(string id)
        {
            XmlElement resource = this.FindResource(id);
            if (resource != null)
            {
                resource.ParentNode.RemoveChild(resource);
            }
        }

        private XmlElement AddResource(string name)
        {
            XmlElement resources = this.document.DocumentElement[ResourcesNode];
            if (resources == null)
            {
                resources = this.document.CreateElement(ResourcesNode);
                this.document.DocumentElement.AppendChild(resources);
            }
            XmlElement resource = this.document.CreateElement(name);
            resource.SetAttribute(IdAttribute, Guid.NewGuid().ToString());
            resources.AppendChild(resource);
            return resource;
        }

        private XmlElement FindResource(string id)
        {
            XmlElement resources = this.document.DocumentElement[ResourcesNode];
            if (resources != null)
            {
                foreach (XmlNode resource in resources.ChildNodes)
                {
                    XmlElement element = resource as XmlElement;
                    if (element != null && element.GetAttribute(IdAttribute) == id)
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        private void WriteObjectNode(XmlElement element, MyTreeNode node)
        {
            element.SetAttribute("Name", node.Name);
            element.SetAttribute("Text", node.Text);
            element.SetAttribute("ImageIndex", node.ImageIndex.ToString());
            element.SetAttribute("SelectedImageIndex", node.SelectedImageIndex.ToString());
            element.SetAttribute("Tag", node.Tag);
            foreach (MyTreeNode child in node.Nodes)
            {
                XmlElement childElement = this.document.CreateElement(ObjectElement);
                element.AppendChild(childElement);
                this.WriteObjectNode(childElement, child);
            }
        }

        private ObjectNode ReadObjectNode(XmlElement element)
        {
            ObjectNode node = new ObjectNode(element.GetAttribute("Name"), element.GetAttribute("Text"));
            node.ImageIndex = int.Parse(element.GetAttribute("ImageIndex"));
            node.SelectedImageIndex = int.Parse(element.GetAttribute("SelectedImageIndex"));
            node.Tag = element.GetAttribute("Tag");
            foreach (XmlNode child in element.ChildNodes)
            {
                ObjectNode childNode = this.ReadObjectNode((XmlElement)child);
                childNode.ParentNode = node;
                node.Nodes.Add(childNode);
            }
            return node;
        }

        #endregion
    }
}
