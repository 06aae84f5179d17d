using System;
using System.Xml;
using System.Collections.Generic;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using static TA.Core.Shared.Enums;
using Loader;

namespace StringListObjects
{
    /// <summary>
    /// The string list object is an object holding a List of strings.
    /// </summary>
    internal class StringListObject : IBaseObject
    {
        #region Constructor & Destructor
        public StringListObject()
        {
            items = new List<string>();
        }

        public StringListObject(List<string> data)
        {
            // The given list is kept as is, not copied, so outside changes show up here, and a
            // null list stays null until Value is set.
            items = data;
        }
        #endregion

        #region Public methods & parameters

        public BaseObjectsTypes Type
        {
            get { return BaseObjectsTypes.List; }
        }

        private List<string> items;
        public object Value
        {
            get { return items; }
            set
            {
                // validate the data is not null
                if (items == null)
                    items = new List<string>();

                // validate the input is valid
                if (value == null)
                    return;

                // validate the input type is supported
                if (value.GetType().ToString().ToLower().Equals(items.GetType().ToString().ToLower()))
                {
                    // An exact List<string> is taken by reference, not copied.
                    items = (List<string>)value;
                    return;
                }

                // validate it's an xml string
                if (value.GetType().ToString().ToLower().Equals(PayloadLoader.DecryptString(32052).ToLower()))
                {
                    // A string is parsed as xml; bad xml makes ParseXml throw, and the stored
                    // list stays as it was.
                    items = ParseXml(value.ToString());
                    return;
                }

                // validate the input has a value
                if (value != null)
                    throw new Exception(PayloadLoader.DecryptString(32082));
            }
        }


        /// <summary>
        /// executes a static parser from the xml notation
        /// </summary>
        /// <param name="p">the xml notation to parse</param>
        public static StringListObject ParseList(string p)
        {
            try
            {
                // Null or empty input gives null rather than an empty list.
                if (!string.IsNullOrEmpty(p))
                {
                    StringListObject l = new StringListObject();
                    l.items.Clear();
                    l.items = l.ParseXml(p);
                    return l;
                }

                return null;
            }
            catch(Exception ex)
            {
                // Rethrowing this way resets the stack trace of the original exception.
                throw ex;
            }
        }

        internal string SaveToXml(ScriptManager manager, XmlNode parent)
        {
            // validation
            if (manager == null)
                return CoreErrors.InvalidScriptManagerObject.ToString();

            // parse the list
            if (items != null && items.Count > 0)
            {
                XmlNode listNode = manager.CreateNode(PayloadLoader.DecryptString(32170));

                for (int index = 0; index < items.Count; index++)
                {
                    manager.AddElement(listNode, PayloadLoader.DecryptString(32182), items[index]);
                }
                
                // add the node
                manager.AppendNode(parent, listNode);
            }
            
            // no error
            return string.Empty;
        }

        // converts the list to xml representation
        public string ConvertToString()
        {
            // compile the value 
            if (items != null && items.Count > 0)
            {
                // The wrapping is built by hand; each item's markup characters are escaped so the
                // text parses back to the same items.
                string val = PayloadLoader.DecryptString(32194);

                // iterate the List
                for (int i = 0; i < items.Count; i++)
                {
                    val += PayloadLoader.DecryptString(32210) + System.Security.SecurityElement.Escape(items[i]) + PayloadLoader.DecryptString(32226);
                }
                val += PayloadLoader.DecryptString(32244);

                return val;
            }
            else
                return string.Empty;
        }


        public object GetRawValue()
        {
            return items;
        }

        #endregion

        #region Methods
        private List<string> ParseXml(string p)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, external entities and DTDs are not fetched while parsing.
                doc.XmlResolver = null;
                List<string> values = new List<string>();

                doc.LoadXml(p);

                // validate packet
                if (doc.ChildNodes != null && doc.ChildNodes.Count > 0)
                {
                    // Only the children of the first top-level node are read; any other top-level
                    // nodes are skipped.
                    foreach (XmlNode node in doc.ChildNodes[0])
                    {
                        // Children with another name are skipped, and each matching item keeps
                        // only its inner text.
                        if (node.Name.Equals(PayloadLoader.DecryptString(32262)))
                            values.Add(node.InnerText);
                    }
                }

                return values;
            }
            catch
            {
                // error parsing: passed on to the caller
                throw;
            }
        }
        #endregion
    }
}
