/*
 * Holds an image reference as a string. AppendToXml registers an ImageResource built from that
 * string with the ScriptManager's Images collection and writes the same string into the node.
 */
using System;
using static TA.Core.Shared.Enums;
using System.Xml;
using TA.Core.Shared;
using System.Runtime.Serialization.Formatters.Binary;
using TA.Core.BaseObjects;
using TA.Core.Scripting;

namespace App.Objects.Images
{
    class ImageObject : IBaseObject
    {
        public ImageObject()
        {
            Value = string.Empty;
        }

        public ImageObject(string p)
        {
            Value = p;
        }

        /// <summary>
        /// Gets or sets the value of the Image.
        /// </summary>
        public object Value
        {
            get
            {
                return imageValue;
            }

            set
            {
                // Convert.ToString turns null into an empty string, so the stored value is never
                // null after any assignment.
                imageValue = System.Convert.ToString(value);
            }
        }

        /// <summary>
        /// Gets the type of Image.
        /// </summary>
        public BaseObjectsTypes Type
        {
            get { return BaseObjectsTypes.Image; }
        }

        public string ConvertToString()
        {
            return imageValue.ToString();
        }

        public static ImageObject Create(string p)
        {
            return new ImageObject(p);
        }

        string imageValue;

        internal string AppendToXml(ScriptManager p, XmlNode n)
        {
            if (p == null)
            {
                return CoreErrors.InvalidScriptManagerObject.ToString();
            }

            // After any assignment this check is true, so the image resource is added even when
            // the string is empty.
            if (Value != null)
            {
                p.Images.Add(new ImageResource(Value.ToString()));
                p.SetNodeText(n, Value.ToString());
            }

            return string.Empty;
        }
    }
}
