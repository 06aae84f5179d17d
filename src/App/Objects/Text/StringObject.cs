/*
 * Wraps a string as an IBaseObject. The Value getter turns an unset string into empty, while
 * ConvertToString and AppendToXml use the raw field, which can be null. Create returns null for
 * null or empty input.
 */
using System;
using System.Xml;
using static TA.Core.Shared.Enums;
using TA.Core.Shared;
using System.Runtime.Serialization.Formatters.Binary;
using TA.Core.BaseObjects;
using TA.Core.Scripting;

namespace App.Objects.Text
{
    class StringObject : IBaseObject
    {
        public StringObject()
        {
        }

        public StringObject(string p)
        {
            // Null or empty input leaves text unset, and the getter then reports an empty string.
            if (!string.IsNullOrEmpty(p))
            {
                Value = p;
            }
        }

        /// <summary>
        /// Gets BaseObjectsTypes.String.
        /// </summary>
        public BaseObjectsTypes Type
        {
            get { return BaseObjectsTypes.String; }
        }

        /// <summary>
        /// Gets or sets string.
        /// </summary>
        public object Value
        {
            get 
            { 
                if (text == null)
                {
                    return string.Empty;
                }
                return text; 
            }
            set {
                // ToString is called on the incoming value, so assigning null throws.
                text = value.ToString();
                }
        }        
        #region Factory method
        /// <summary>
        /// Creates string instance.
        /// </summary>
        /// <param name="p">=(string)the value for the new instance.</param>
        /// <returns>A new string instance.</returns>
        public static StringObject Create(string p)
        {
            try
            {
                // Callers must handle a null return for null or empty input. Non-empty input is
                // stored directly in the field.
                if (!string.IsNullOrEmpty(p))
                {
                    StringObject s = new StringObject();
                    s.text = p;
                    return s;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ToXmlNode
        string text;

        internal string AppendToXml(ScriptManager p, XmlNode n)
        {
            if (p == null)
            {
                return CoreErrors.InvalidScriptManagerObject.ToString();
            }

            // Writes the raw field, which is null for an object built empty.
            p.SetNodeText(n, text);

            return string.Empty;
        }
        #endregion

        #region ConvertToString
        public string ConvertToString()
        {
            // Unlike the Value getter, this returns null when nothing was set.
            return text;
        }
        #endregion
    }
}
