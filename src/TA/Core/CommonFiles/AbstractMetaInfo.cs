namespace TA.Core.CommonFiles
{
    using System;
    using System.Xml;
    using static TA.Core.Shared.Enums;

    /// <summary>
    /// This class treats the MetaInfoElement of TestLog Objects.
    /// </summary>
    public abstract partial class AbstractMetaInfo
    {
        private AbstractFile containerFile;
        protected XmlNode node;

        protected AbstractMetaInfo(AbstractFile containerFile, XmlNode node)
        {
            this.containerFile = containerFile;
            this.node = node;
        }

        /// <summary>
        /// Gets or sets the file version.
        /// </summary>
        /// <value>
        /// The file version of the binary where this meta info should apply.
        /// </value>
        public string FileVersion
        {
            // Reads through the indexer on each access, so an absent FVER child throws a
            // NullReferenceException rather than returning empty.
            get
            {
                return this.node[BaseXmlNodes.FVER.ToString()].InnerText;
            }

            // Only updates an existing FVER child; it is never created here, so a missing child
            // throws.
            set
            {
                this.node[BaseXmlNodes.FVER.ToString()].InnerText = value;
            }
        }

        /// <summary>
        /// Gets the name of the binary.
        /// </summary>
        /// <value>
        /// The name of the binary.
        /// </value>
        public string ProductName
        {
            get
            {
                // Like the other product fields, this has no fallback and throws when the PNAM
                // child is absent.
                return this.node[BaseXmlNodes.PNAM.ToString()].InnerText;
            }
        }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <value>
        /// The type of the product.
        /// </value>
        public ProductTypes ProductType
        {
            get
            {
                // Any parse failure, including a missing PTYP child or text naming no enum member,
                // falls back to ProductTypes.TA.
                try
                {
                    // Enum.Parse is case sensitive here and also accepts numeric text, so "3" maps
                    // to whatever member has that value.
                    return (ProductTypes)Enum.Parse(typeof(ProductTypes), this.node[BaseXmlNodes.PTYP.ToString()].InnerText);
                }
                catch
                {
                    return ProductTypes.TA;
                }
            }
        }

        /// <summary>
        /// Gets the version of the binary.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string ProductVersion
        {
            get
            {
                return this.node[BaseXmlNodes.PVER.ToString()].InnerText;
            }
        }

        /// <summary>
        /// Gets the build number/name of the binary.
        /// </summary>
        /// <value>
        /// The build number/name of the binary.
        /// </value>
        public string ProductBuild
        {
            get
            {
                return this.node[BaseXmlNodes.PBLD.ToString()].InnerText;
            }
        }
    }
}
