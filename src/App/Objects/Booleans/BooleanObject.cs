/*
 * Wraps a boolean value as an IBaseObject for scripting. The Value setter accepts any object and
 * reduces it through its ToString text. Text matching either of two fixed strings, ignoring case,
 * gives true or false; anything else goes to bool.TryParse, and text that cannot be parsed becomes
 * false. AppendToXml writes the stored value as node text through a ScriptManager.
 */
using System;
using TA.Core.Shared;
using System.Xml;
using static TA.Core.Shared.Enums;
using System.Runtime.Serialization.Formatters.Binary;
using TA.Core.BaseObjects;
using TA.Core.Scripting;

namespace App.Objects.Booleans
{
    class BooleanObject : IBaseObject
    {
        public BooleanObject()
        {
        }

        public BooleanObject(object p)
        {
            Value = p;
        }        

        #region Properties

        /// <summary>
        /// Gets BaseObjectsTypes.Boolean.
        /// </summary>
        public BaseObjectsTypes Type
        {
            get { return BaseObjectsTypes.Boolean; }
        }

        /// <summary>
        /// Gets or sets bool.
        /// </summary>
        public object Value
        {
            get 
            { 
                return boolValue; 
            }

            set 
            { 
                // ToString is called on the incoming value, so it must not be null. Uppercasing
                // both sides makes the comparison ignore case.
                if(value.ToString().ToUpper() == Loader.PayloadLoader.DecryptString(47748))
                {
                    boolValue = true;
                }
                else if(value.ToString().ToUpper() == Loader.PayloadLoader.DecryptString(47758))
                {
                    boolValue = false;
                }
                else
                {
                    // bool.TryParse accepts "true" or "false" in any case. On failure it leaves b
                    // false, so "yes" becomes false.
                    bool b = false;
                    bool.TryParse(value.ToString(), out b);
                    boolValue = b;
                }
            }
        }
        #endregion    
        #region Factory methods
        /// <summary>
        /// Creates a BooleanObject instance.
        /// </summary>
        /// <param name="p">=(bool)the value for the new instance.</param>
        /// <returns>A new BooleanObject instance.</returns>
        public static BooleanObject Create(object p)
        {
            try
            {
                // Any exception from the Value setter passes straight out to the caller.
                return new BooleanObject(p);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ToXmlNode

        /// <summary>
        /// Returns an empty string on success, the CoreErrors name for a null ScriptManager, or the
        /// exception message.
        /// </summary>
        internal string AppendToXml(ScriptManager p, XmlNode n)
        {
            if (p == null)
            {
                return CoreErrors.InvalidScriptManagerObject.ToString();
            }

            try
            {
                p.SetNodeText(n, boolValue.ToString());
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }


        }
        #endregion

        #region ConvertToString
        public string ConvertToString()
        {
            return boolValue.ToString();
        }
        #endregion

        #region GetRawValue
        public object GetRawValue()
        {
            return boolValue;
        }
        #endregion
        /// <summary>
        /// Holds a boxed bool once Value is set. The parameterless constructor leaves it null.
        /// </summary>
        object boolValue;
    }
}
