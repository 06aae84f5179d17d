namespace CertificateModels
{
    using System.Collections.Generic;
    using System.Xml;
    using TA.Core.Shared;
    using UiDefinitions;

    /// <summary>
    /// A TYP node of a group in the command map: the commands it holds, one element each.
    /// </summary>
    class CertificateNode
    {
        private string name;

        private List<UiElement> items = new List<UiElement>();

        internal CertificateNode(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The group the node belongs to.
        /// </summary>
        internal ScriptGroups.ScriptGroup CertificateSet { get; private set; }

        internal void SetCertificateSet(ScriptGroups.ScriptGroup p)
        {
            CertificateSet = p;
        }

        internal List<UiElement> GetItems()
        {
            return items;
        }

        /// <summary>
        /// Reads each child element as a command; returns "" or the first error.
        /// </summary>
        internal string Parse(XmlNode xmlNode)
        {
            foreach (XmlNode xml in xmlNode.ChildNodes)
            {
                if (xml.NodeType == XmlNodeType.Element)
                {
                    var element = new UiElement(name);
                    string error = element.LoadFromXml(xml, Common.CertificateType);
                    if (error != string.Empty)
                        return error;
                    items.Add(element);
                }
            }
            return string.Empty;
        }
    }
}
