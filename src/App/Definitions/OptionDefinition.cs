using System;
using System.Xml;
using XmlHelpers;
using static TA.Core.Shared.Enums;

namespace App.Definitions
{
    /// <summary>
    /// One option of a parameter definition: a value and the text shown for it. Serializable
    /// because ObjectDefinition.DeepCopy serializes its options.
    /// </summary>
    [Serializable()]
    class OptionDefinition
    {
        string value;
        string text;

        internal OptionDefinition(string index)
        {
            Index = index;
        }

        /// <summary>
        /// The index of the parameter that owns the option.
        /// </summary>
        internal string Index { get; private set; }

        internal string Value
        {
            get { return value; }
        }

        internal string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Reads the VAL and TXT attributes of a VAL node; returns "" or the error.
        /// </summary>
        internal string Parse(XmlNode p)
        {
            if (p == null)
            {
                return CoreErrors.InvalidDataSupplied.ToString();
            }

            value = XmlHelper.GetAttribute(p, BaseXmlAttribs.VAL.ToString(), "");
            text = XmlHelper.GetAttribute(p, BaseXmlAttribs.TXT.ToString(), "");
            return "";
        }
    }
}
