/*
 * Reads a named group from XML into a list of certificate nodes, one per TYP child, and later
 * searches those nodes' items for an API lookup entry. Parse returns an empty string on success or
 * an error message, and FindApi returns the first match or null.
 */
namespace ScriptGroups
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using static TA.Core.Shared.Enums;

    class ScriptGroup
    {
        private string name;

        private string entryName;

        private List<CertificateModels.CertificateNode> types;

        private string typeError;

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }
        internal string EntryName
        {
            get { return entryName; }
            set { entryName = value; }
        }
        internal List<CertificateModels.CertificateNode> Types
        {
            get { return types; }
            set { types = value; }
        }

        # region " Class Methods"

        internal string Parse(XmlNode xmlNode)
        {
            string error;
            try
            {
                // The name must be read before the loop, since each certificate node is created
                // with it; a null node or missing NAM attribute throws here and is reported by the
                // catch below.
                EntryName = xmlNode.Attributes[BaseXmlAttribs.NAM.ToString()].Value;

                foreach (XmlNode xml in xmlNode.ChildNodes)
                    if (xml.Name.Equals(BaseXmlNodes.TYP.ToString()))
                    {
                        var certificateNode = new CertificateModels.CertificateNode(EntryName);
                        // The back-reference to this group is set before the node parses its own
                        // XML.
                        certificateNode.SetCertificateSet(this);
                        typeError = certificateNode.Parse(xml);
                        // Parsing stops at the first failing type, leaving earlier types in the
                        // list.
                        if (typeError != string.Empty)
                            return "Invalid type in group (" + EntryName + "): " + typeError;
                        if (Types == null)
                            Types = new List<CertificateModels.CertificateNode>();
                        Types.Add(certificateNode);
                    }

                error = string.Empty;
            }
            catch (Exception ex)
            {
                error = "Error reading group (" + EntryName + "): " + ex.Message;
            }
            return error;
        }

        internal ActionLookup.CertificateEntry FindApi(string api)
        {
            // Types is null for a group parsed without TYP children, and then nothing matches.
            if (Types == null)
                return null;
            foreach (var subContainer in Types)
            {
                foreach (UiDefinitions.UiElement subCommand in subContainer.GetItems())
                {
                    // Types and their items are searched in order, and the first non-null GetGroup
                    // result wins.
                    var foundApi = subCommand.GetGroup(api);

                    if (foundApi != null)
                        return foundApi;
                }
            }
            return null;
        }
        #endregion
    }
}
