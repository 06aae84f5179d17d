/*
 * Reads one action from XML into an entry: its value, text, event data and a dotted path built
 * under the parent path given at construction, plus any parameter definitions from PAR children.
 * Parse reports failure as a message string instead of throwing, and returns an empty string on
 * success.
 */
namespace ScriptActions
{
    using System;
    using System.Xml;
    using static TA.Core.Shared.Enums;

    [Serializable]
    class ActionEntry
    {
        private string path;

        internal string Path
        {
            get { return path; }
            set { path = value; }
        }

        private string eventData;

        internal string EventData
        {
            get { return eventData; }
            set { eventData = value; }
        }

        private string varValue;

        internal string Value
        {
            get { return varValue; }
            set { varValue = value; }
        }

        private string text;

        internal string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Stays null until Parse meets a PAR child, so callers must handle a null list for actions
        /// without parameters.
        /// </summary>
        private System.Collections.Generic.List<App.Definitions.ObjectDefinition> parameters;

        internal System.Collections.Generic.List<App.Definitions.ObjectDefinition> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        private string parentPath;

        private string parameterError;

        public ActionEntry(string parentPath)
        {
            this.parentPath = parentPath;
        }

        # region " Class Methods"

        /// <summary>
        /// A null node yields the InvalidDataSupplied name rather than an empty string; any other
        /// failure comes back as a readable message.
        /// </summary>
        internal string Parse(XmlNode xmlNode)
        {
            if (xmlNode == null)
                return CoreErrors.InvalidDataSupplied.ToString();
            string error;
            try
            {
                Value = XmlHelpers.XmlHelper.GetAttribute(xmlNode, BaseXmlAttribs.VAL.ToString(), "");
                Text = XmlHelpers.XmlHelper.GetAttribute(xmlNode, BaseXmlAttribs.TXT.ToString(), "");
                // The INDX attribute is appended to the parent path: with parent "G1" and INDX "3"
                // the path is "G1.3", and a missing INDX gives "G1.0".
                Path = parentPath + '.' + XmlHelpers.XmlHelper.GetAttribute(xmlNode, BaseXmlAttribs.INDX.ToString(), "0");
                EventData = XmlHelpers.XmlHelper.GetAttribute(xmlNode, BaseXmlAttribs.EVTDAT.ToString(), "");

                foreach (XmlNode xml in xmlNode.ChildNodes)
                    if (xml.Name.Equals(BaseXmlNodes.PAR.ToString()))
                    {
                        var parameter = new App.Definitions.ObjectDefinition();
                        parameterError = parameter.ReadFromXml(xml);
                        // The first bad parameter ends parsing at once; attributes already read
                        // and parameters already added stay on the entry.
                        if (parameterError != string.Empty)
                            return "Invalid parameter in action (" + varValue + "): " + parameterError;
                        if (Parameters == null)
                            Parameters = new System.Collections.Generic.List<App.Definitions.ObjectDefinition>();
                        Parameters.Add(parameter);
                    }

                error = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception becomes a message here instead of propagating to the caller.
                error = "Error reading action (" + Value + "): " + ex.Message;
            }
            return error;
        }

        #endregion
    }
}
