/*
 * Describes one configurable object loaded from an XML node. ReadFromXml must run first: it copies
 * the node's attributes into the private fields, builds option entries from VAL children and
 * switch entries from SWT children, and sets the current value from the default or from a matching
 * switch. GetShortDescription and BuildAssignment then format text from those fields. DeepCopy
 * makes an independent copy of the whole object, including both lists, by serializing it to memory
 * and reading it back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.IO;
using XmlHelpers;
using static TA.Core.Shared.Enums;

namespace App.Definitions
{
    /// <summary>
    /// DeepCopy uses BinaryFormatter, which needs this attribute. The types of all fields,
    /// including the OptionDefinition and ActionEntry list elements, must also be serializable, or
    /// the copy throws.
    /// </summary>
    [Serializable()]
    class ObjectDefinition
    {
        #region Properties

        #region DefaultValue property (string)
        string defaultValue;
        internal string GetDefaultValue()
        {
            return defaultValue;
        }
        internal void SetDefaultValue(string p)
        {
            defaultValue = p;
        }
        #endregion

        #region Value property (string)
        /// <summary>
        /// ReadFromXml sets this to the default value first. A later SWT child whose Value matches
        /// the default replaces it with that switch's Text.
        /// </summary>
        string currentValue;
        internal string GetValue()
        {
            return currentValue;
        }
        internal void SetValue(string p)
        {
            currentValue = p;
        }
        #endregion

        #region Enabled property (bool)
        bool isEnabled;
        internal bool GetIsEnabled()
        {
            return isEnabled;
        }
        internal void SetIsEnabled(bool p)
        {
            isEnabled = p;
        }
        #endregion

        #region ExpVisibility property (bool)
        bool isExportVisible;
        internal bool GetIsExportVisible()
        {
            return isExportVisible;
        }
        internal void SetIsExportVisible(bool p)
        {
            isExportVisible = p;
        }
        #endregion

        #region EventData property (string)
        string eventData;
        internal string GetEventData()
        {
            return eventData;
        }
        internal void SetEventData(string p)
        {
            eventData = p;
        }
        #endregion

        #region ExportedWord property (string)
        string exportWord;
        internal string GetExportWord()
        {
            return exportWord;
        }
        internal void SetExportWord(string p)
        {
            exportWord = p;
        }
        #endregion

        #region Caption property (string)
        string caption;
        public string GetCaption()
        {
            return caption;
        }
        public void SetCaption(string p)
        {
            caption = p;
        }
        #endregion

        #region F2Supported property (bool)
        bool isF2Supported;
        internal bool GetIsF2Supported()
        {
            return isF2Supported;
        }
        internal void SetIsF2Supported(bool p)
        {
            isF2Supported = p;
        }
        #endregion

        #region Index property (string)
        string index;
        internal string GetIndex()
        {
            return index;
        }
        internal void SetIndex(string p)
        {
            index = p;
        }
        #endregion

        #region Name property (string)
        string name;
        internal string GetName()
        {
            return name;
        }
        internal void SetName(string p)
        {
            name = p;
        }
        #endregion

        #region IsOption property (bool)
        bool isOptional;
        internal bool GetIsOptional()
        {
            return isOptional;
        }
        internal void SetIsOptional(bool p)
        {
            isOptional = p;
        }
        #endregion

        #region Hint property (string)
        string hint;
        internal string GetHint()
        {
            return hint;
        }
        internal void SetHint(string p)
        {
            hint = p;
        }
        #endregion

        #region ExternalSource property (string)
        string externalSource;
        public string GetExternalSource()
        {
            return externalSource;
        }
        public void SetExternalSource(string p)
        {
            externalSource = p;
        }
        #endregion

        #region Memo property (bool)
        bool isMemo;
        internal bool GetIsMemo()
        {
            return isMemo;
        }
        internal void SetIsMemo(bool p)
        {
            isMemo = p;
        }
        #endregion

        #region Type property (BaseObjectsTypes)
        BaseObjectsTypes objectType;
        internal BaseObjectsTypes GetObjectType()
        {
            return objectType;
        }
        internal void SetObjectType(BaseObjectsTypes p)
        {
            objectType = p;
        }
        #endregion

        #region Switches property (List<ActionEntry>)
        /// <summary>
        /// This stays null until the first SWT child is parsed, so it is still null for a node that
        /// has no switches.
        /// </summary>
        List<ScriptActions.ActionEntry> switches;
        internal List<ScriptActions.ActionEntry> GetSwitches()
        {
            return switches;
        }
        internal void SetSwitches(List<ScriptActions.ActionEntry> value)
        {
            switches = value;
        }
        #endregion

        #region Options property (List<OptionDefinition>)
        /// <summary>
        /// Like switches, this is created lazily and stays null when the node has no VAL children.
        /// </summary>
        List<OptionDefinition> options;
        internal List<OptionDefinition> GetOptions()
        {
            return options;
        }
        internal void SetOptions(List<OptionDefinition> value)
        {
            options = value;
        }
        #endregion
        #endregion        
        #region Methods

        #region TShortDescription 
        /// <summary>
        /// Holds the message from the most recent child Parse call. An empty string means that
        /// child parsed without error.
        /// </summary>
        string lastError;
        internal string GetShortDescription()
        {
            // Formats the object type name together with the export word. When the export word is
            // empty, a fixed string from the loader takes its place.
            return string.Format(Loader.PayloadLoader.DecryptString(47418), GetObjectType().ToString(),
                (GetExportWord().Length > 0 ? GetExportWord() : Loader.PayloadLoader.DecryptString(47436)));
        }
        #endregion

        #region TFullDescription 
        internal string BuildAssignment()
        {
            // This branch also catches optional Booleans, so the IsOptional branch below never
            // sees a Boolean. It uppercases the value and compares it with a fixed string, so the
            // match ignores case, then picks one of two fixed output strings.
            if (Loader.PayloadLoader.TryDecryptBlock(240) || (GetIsOptional() && GetObjectType() == BaseObjectsTypes.Boolean))
            {
                return string.Format(Loader.PayloadLoader.DecryptString(47454),
                    GetExportWord(), (GetValue().ToUpper() == Loader.PayloadLoader.DecryptString(47484) ? Loader.PayloadLoader.DecryptString(47504) : Loader.PayloadLoader.DecryptString(47496)));
            }

            // This handles optional non-Boolean objects. A null or empty value falls back to the
            // default, so value "" with default "5" formats the export word with "5".
            if (GetIsOptional())
            {
                return string.Format(Loader.PayloadLoader.DecryptString(47514),
                    GetExportWord(), (string.IsNullOrEmpty(GetValue()) ? GetDefaultValue() : GetValue()));
            }

            // For non-optional Booleans it uses the same case-insensitive two-way choice, but with
            // its own template and output strings.
            if (GetObjectType() == BaseObjectsTypes.Boolean)
            {
                return string.Format(Loader.PayloadLoader.DecryptString(47544),
                    GetExportWord(), (GetValue().ToUpper() == Loader.PayloadLoader.DecryptString(47570) ? Loader.PayloadLoader.DecryptString(47590) : Loader.PayloadLoader.DecryptString(47582)));
            }

            else
            {
                // Every other case formats the export word with the value, falling back to the
                // default when the value is null or empty.
                return string.Format(Loader.PayloadLoader.DecryptString(47600),
                GetExportWord(), (string.IsNullOrEmpty(GetValue()) ? GetDefaultValue() : GetValue()));
            }
        }
        #endregion        
        #region FromXmlNode
        /// <summary>
        /// Returns an empty string on success and an error message otherwise. A null node returns
        /// the name of CoreErrors.InvalidDataSupplied. When a failure happens part-way, the fields
        /// already assigned keep their new values.
        /// </summary>
        internal string ReadFromXml(XmlNode p)
        {
            if (p == null)
            {
                return CoreErrors.InvalidDataSupplied.ToString();
            }

            try
            {
                // The attribute defaults differ by field. Enabled and export visibility default to
                // true, the F2, memo and optional flags default to false, and most text fields
                // default to empty.
                name = XmlHelper.GetAttribute(p, BaseXmlAttribs.NAM.ToString(), "");
                isEnabled = XmlHelper.GetBoolAttribute(p, BaseXmlAttribs.ENA.ToString(), true);
                index = XmlHelper.GetAttribute(p, BaseXmlAttribs.INDX.ToString(), Loader.PayloadLoader.DecryptString(47626));
                hint = XmlHelper.GetAttribute(p, BaseXmlAttribs.HINT.ToString(), "");
                eventData = XmlHelper.GetAttribute(p, BaseXmlAttribs.EVTDAT.ToString(), "");
                externalSource = XmlHelper.GetAttribute(p, BaseXmlAttribs.EXT.ToString(), "");
                defaultValue = XmlHelper.GetAttribute(p, BaseXmlAttribs.DEFVAL.ToString(), "");
                // This must come after the default is read and before the child loop, so a
                // matching switch can overwrite it.
                currentValue = GetDefaultValue();
                exportWord = XmlHelper.GetAttribute(p, BaseXmlAttribs.EXPWRD.ToString(), string.Empty);
                caption = XmlHelper.GetAttribute(p, BaseXmlAttribs.CAP.ToString(), string.Empty);
                isF2Supported = XmlHelper.GetBoolAttribute(p, BaseXmlAttribs.F2SUP.ToString(), false);
                isMemo = XmlHelper.GetBoolAttribute(p, BaseXmlAttribs.MEMO.ToString(), false);
                isOptional = XmlHelper.GetBoolAttribute(p, BaseXmlAttribs.OPT.ToString(), false);
                // Enum.Parse throws on type text it does not recognize. The catch below turns that
                // into a message that includes the name read above.
                objectType = (BaseObjectsTypes)Enum.Parse(typeof(BaseObjectsTypes), XmlHelper.GetAttribute(p, BaseXmlAttribs.TYPE.ToString(), Loader.PayloadLoader.DecryptString(47632)));
                isExportVisible = XmlHelper.GetBoolAttribute(p, BaseXmlAttribs.EXPVISI.ToString(), true);

                // Children are handled in document order. Nodes that are neither VAL nor SWT are
                // ignored.
                foreach (XmlNode n in p.ChildNodes)
                {
                    if (n.Name.Equals(BaseXmlNodes.VAL.ToString()))
                    {
                        // The option receives this object's index, which is why the index
                        // attribute has to be read before this loop.
                        OptionDefinition e = new OptionDefinition(index);
                        lastError = e.Parse(n);
                        if (lastError != "")
                        {
                            // The first child that fails stops parsing and returns an error.
                            // Entries added earlier stay in the list.
                            return Loader.PayloadLoader.DecryptString(47648) + name + Loader.PayloadLoader.DecryptString(47674) + lastError;
                        }

                        if (GetOptions() == null)
                        {
                            SetOptions(new List<OptionDefinition>());
                        }
                        GetOptions().Add(e);
                    }

                    else if (n.Name.Equals(BaseXmlNodes.SWT.ToString()))
                    {
                        // Each switch also receives this object's index.
                        ScriptActions.ActionEntry s = new ScriptActions.ActionEntry(index);
                        lastError = s.Parse(n);
                        if (lastError != "")
                        {
                            return Loader.PayloadLoader.DecryptString(47680) + name + Loader.PayloadLoader.DecryptString(47706) + lastError;
                        }

                        if (GetSwitches() == null)
                        {
                            SetSwitches(new List<ScriptActions.ActionEntry>());
                        }

                        // The switch value and the default are compared ignoring case. When several
                        // switches match, the last one sets the current value.
                        if (s.Value.ToLower().Equals(defaultValue.ToLower()))
                        {
                            currentValue = s.Text;
                        }
                        // Every parsed switch is added, whether or not it matched the default.
                        GetSwitches().Add(s);
                    }
                }

                return "";
            }
            catch (Exception e)
            {
                // Exceptions are returned as messages and not rethrown, so callers must check for
                // a non-empty result.
                return Loader.PayloadLoader.DecryptString(47712) + name + Loader.PayloadLoader.DecryptString(47740) + e.Message;
            }
        }

        #endregion
        #region DeepCopy
        /// <summary>
        /// Serializes the whole object graph into memory and deserializes a new one, so the copy's
        /// lists and entries are separate from the original's.
        /// </summary>
        internal ObjectDefinition DeepCopy()
        {
            MemoryStream m = new MemoryStream();
            BinaryFormatter b = new BinaryFormatter();
            b.Serialize(m,this);
            // Rewinding is required because Deserialize reads from the current position, which is
            // at the end after Serialize.
            m.Position = 0;
            object o = b.Deserialize(m);
            m.Close();
            return (ObjectDefinition)o;
        }
        #endregion
        #endregion    
    }
}
