using System;
using System.Collections.Generic;
using System.Xml;
using App.Definitions;
using static TA.Core.Shared.Enums;

namespace ActionLookup
{
    /// <summary>
    /// A GRP node of a command in the command map: one API of the command and its parameter
    /// definitions.
    /// </summary>
    [Serializable()]
    internal class CertificateEntry
    {
        public CertificateEntry(string p)
        {
            owner = p;
        }

        /// <summary>
        /// the index of the element that owns the group
        /// </summary>
        private string owner;

        /// <summary>
        /// the group name, the API
        /// </summary>
        private string nameValue;
        internal string name
        {
            get { return nameValue; }
            set { nameValue = value; }
        }

        /// <summary>
        /// the parameter definitions, null when the group has none
        /// </summary>
        private List<ObjectDefinition> parametersValue;
        internal List<ObjectDefinition> parameters
        {
            get { return parametersValue; }
            set { parametersValue = value; }
        }

        /// <summary>
        /// sets the group from its xml node
        /// </summary>
        /// <returns>a string indicating an error or an empty string</returns>
        internal string LoadFromXml(XmlNode node, CertificateTypes certificateType)
        {
            if (node == null)
                return CoreErrors.InvalidDataSupplied.ToString();

            this.name = XmlHelpers.XmlHelper.GetAttribute(node, BaseXmlAttribs.NAM.ToString(), string.Empty);
            foreach (XmlNode n in node.ChildNodes)
            {
                if (n.Name.Equals(BaseXmlNodes.PAR.ToString()))
                {
                    ObjectDefinition parameter = new ObjectDefinition();
                    string error = parameter.ReadFromXml(n);
                    if (error != string.Empty)
                        return "Invalid parameter in group (" + owner + "." + this.name + "): " + error;

                    if (this.parameters == null)
                        this.parameters = new List<ObjectDefinition>();
                    this.parameters.Add(parameter);
                }
            }
            return string.Empty;
        }
    }
}
