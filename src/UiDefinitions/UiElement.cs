using System;
using Loader;
using static TA.Core.Shared.Enums;

namespace UiDefinitions
{
    /// <summary>
    /// a ui element definition, read from its xml specification
    /// </summary>
    [Serializable()]
    internal class UiElement
    {
        #region Constructor & parser
        public UiElement(string p)
        {
            // The owner becomes the prefix of index when the element is loaded from xml.
            owner = p;
        }
        #endregion

        #region Parameters
        /// <summary>
        /// a reference to the element name
        /// </summary>
        private string nameValue;
        internal string name
        {
            get { return nameValue; }
            set { nameValue = value; }
        }

        /// <summary>
        /// flag indicating that the element is enabled
        /// </summary>
        private bool enabledValue = false;
        internal bool enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }

        /// <summary>
        /// a reference to the item caption
        /// </summary>
        private string captionValue;
        internal string caption
        {
            get { return captionValue; }
            set { captionValue = value; }
        }

        /// <summary>
        /// a reference to the element index
        /// </summary>
        private string indexValue;
        internal string index
        {
            get { return indexValue; }
            set { indexValue = value; }
        }

        /// <summary>
        /// a reference to the tool tip
        /// </summary>
        private string toolTipValue;
        internal string toolTip
        {
            get { return toolTipValue; }
            set { toolTipValue = value; }
        }

        /// <summary>
        /// a reference to the visible state
        /// </summary>
        private string visibleValue;
        internal string visible
        {
            get { return visibleValue; }
            set { visibleValue = value; }
        }

        /// <summary>
        /// the group objects of the element
        /// </summary>
        private System.Collections.Generic.List<ActionLookup.CertificateEntry> groupValue;
        internal System.Collections.Generic.List<ActionLookup.CertificateEntry> group
        {
            get { return groupValue; }
            set { groupValue = value; }
        }

        /// <summary>
        /// the owner prefix of the element index
        /// </summary>
        private string owner = string.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// sets the object from the xml specification
        /// </summary>
        /// <param name="node">the element xml node</param>
        /// <returns>a string indicating an error or an empty string</returns>
        internal string LoadFromXml(System.Xml.XmlNode node, CertificateTypes certificateType)
        {
            // validation
            if (node == null)
                return CoreErrors.InvalidDataSupplied.ToString();

            // Any exception while reading attributes or groups is turned into an error string, so
            // callers must check the returned text rather than catch.
            try
            {
                // get values
                this.name = XmlHelpers.XmlHelper.GetAttribute(node,
                    BaseXmlAttribs.NAM.ToString(), string.Empty);
                this.caption = XmlHelpers.XmlHelper.GetAttribute(node,
                    BaseXmlAttribs.CAP.ToString(), string.Empty);
                this.enabled = XmlHelpers.XmlHelper.GetBoolAttribute(node,
                    BaseXmlAttribs.ENA.ToString(), true);
                // The index is always prefixed with the owner and a dot, even when the owner is
                // empty, so an empty owner still yields a leading dot.
                this.index = string.Concat(owner, '.', XmlHelpers.XmlHelper.GetAttribute(node,
                    BaseXmlAttribs.INDX.ToString(), PayloadLoader.DecryptString(30560)));
                this.toolTip = XmlHelpers.XmlHelper.GetAttribute(node,
                    BaseXmlAttribs.HINT.ToString(), string.Empty);
                this.visible = XmlHelpers.XmlHelper.GetAttribute(node,
                    BaseXmlAttribs.VISI.ToString(), PayloadLoader.DecryptString(30566));

                // parse the group objects
                foreach (System.Xml.XmlNode n in node.ChildNodes)
                {
                    // Child nodes other than group nodes are ignored; their order among groups
                    // does not matter.
                    if (n.Name.Equals(BaseXmlNodes.GRP.ToString()))
                    {
                        // Each group is built with this element's full index as its owner, so
                        // index must be set before the groups are parsed.
                        ActionLookup.CertificateEntry g = new ActionLookup.CertificateEntry(this.index);
                        string error = g.LoadFromXml(n, certificateType);

                        // Groups that loaded before a failing one stay in the list; the element is
                        // left partly filled when an error string is returned.
                        if (error.Equals(string.Empty))
                        {
                            // create the group list if needed
                            if (this.group == null)
                                this.group = new System.Collections.Generic.List<ActionLookup.CertificateEntry>();

                            this.group.Add(g);
                            continue;
                        }
                        else
                        {
                            // error
                            return PayloadLoader.DecryptString(30576)
                                + this.name + PayloadLoader.DecryptString(30600) + error;
                        }
                    }
                }

                return string.Empty;
            }
            catch (System.Exception ex)
            {
                return PayloadLoader.DecryptString(30606)
                    + this.name + PayloadLoader.DecryptString(30632) + ex.Message;
            }
        }


        /// <summary>
        /// returns the group object by its name
        /// </summary>
        /// <param name="group">the group name</param>
        /// <returns>the group object</returns>
        internal ActionLookup.CertificateEntry GetGroup(string group)
        {
            if (this.group == null)
                return null;

            foreach (ActionLookup.CertificateEntry g in this.group)
            {
                // Matching is case-insensitive and returns the first hit, so duplicate names after
                // the first are never reached; a null group argument throws.
                if (g.name.ToLower().Equals(group.ToLower()))
                    return g; // found the group
            }

            return null;
        }
        #endregion
    }
}
