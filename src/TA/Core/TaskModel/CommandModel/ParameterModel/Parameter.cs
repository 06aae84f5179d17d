/*
 * Models one parameter of a command: its metadata, its parent command and a typed value wrapper
 * that does the actual storing. The Value property reads and writes through that wrapper.
 * InputText turns the value into display text, flattening line breaks and, for String and Integer
 * parameters, swapping in a label from the enum map that GetEnumValues fetches for the parent
 * command. WriteXml adds a PAR element under a given node and hands the body to the wrapper's own
 * writer. TryValue and Validate check a value against optionality, variable support and type,
 * returning an empty string when it passes or a message naming the Caption.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TA.Core.BaseObjects;
using TA.Core.Shared;
using App.Objects.Images;
using App.Objects.Booleans;
using App.Objects.Text;
using ObjectValues;
using App.Objects.Arrays;
using App.Objects.Floats;
using App.Objects.Points;
using App.Objects.Integers;
using TA.Core.Scripting;
using StringListObjects;

using TA.Core.Properties;

namespace TA.Core.TaskModel.CommandModel.ParameterModel
{
    public class Parameter : IParameter
    {
        #region Private Properties
        
        /// <summary>
        /// The literal is the two-character text of a backslash followed by n, not a newline;
        /// InputText replaces the same sequence written inline.
        /// </summary>
        private const string VALUE_NEW_LINE_PATTERN = "\\n";
        
        int _ID;
        string _Name;
        string _ExpertWord;
        string _Caption;
        /// <summary>
        /// Owns the stored value; when it is null, the Value property reads null and ignores
        /// writes.
        /// </summary>
        IBaseObject _Value;
        bool _Visible;
        bool _Optional;
        bool _F2Support;
        Enums.BaseObjectsTypes _Type;
        object _DefaultValue;
        ICommand _ParentCommand;
        string _Extension;
        bool _Memo;
        #endregion

        #region Public Properties
        public string AAEnterCharacter
        {
            get
            {
                return "&&#$10;";
            }
        }

        /// <summary>
        /// Gets or sets the ID
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the ExpertWord
        /// </summary>
        public string ExpertWord
        {
            get { return _ExpertWord; }
            set { _ExpertWord = value; }
        }

        /// <summary>
        /// Gets or sets the Caption
        /// </summary>
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }

        /// <summary>
        /// Gets or sets the Value
        /// </summary>
        public object Value
        {
            get { return _Value != null ? _Value.Value : null; }
            // Assignments made before a wrapper exists are dropped, not kept for later.
            set { if (_Value != null) _Value.Value = value; }
        }

        public IBaseObject BaseValue
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Gets or sets the Visible
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// Gets or sets the Optional
        /// </summary>
        public bool Optional
        {
            get { return _Optional; }
            set { _Optional = value; }
        }

        /// <summary>
        /// Gets or sets the F2Support
        /// </summary>
        public bool F2Support
        {
            get { return _F2Support; }
            set { _F2Support = value; }
        }

        /// <summary>
        /// Gets or sets the Type
        /// </summary>
        public Enums.BaseObjectsTypes Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Builds the prompt text from an opening bracket (optional parameters only), the
        /// ExpertWord, a wait text from resources, the value's display form and the closing text.
        /// For example, a required parameter with ExpertWord "Path" and value "abc" yields "Path" +
        /// WaitText + "abc" + CloseBracket.
        /// </summary>
        public string InputText
        {
            get
            {
                string retVal = "";

                if (this.Optional == true)
                { retVal = "["+this.ExpertWord + Resources.OptionalWaitText;}
                else
                { retVal = this.ExpertWord +Resources.WaitText;}

                // Value is non-null only when a wrapper exists, so BaseValue is safe to
                // dereference inside this block.
                if (this.Value != null)
                {
                    // This check uses the wrapper's type, while the enum lookup below uses the
                    // parameter's own Type, so the two can disagree.
                    if (this.BaseValue.Type.ToString().Equals("Boolean"))
                    {
                        if (Convert.ToBoolean(this.Value))
                        { retVal += Resources.ClickForWaitInTrue; }
                        else
                        { retVal += Resources.ClickForWaitInFalse; }
                    }
                    else
                    {
                        string val = "";
						// An empty value appends nothing, though the closing text is still added.
						if (!string.IsNullOrEmpty(this.Value.ToString()))
	                    {
                            if (this.Memo)
                            {
                                // Memo text goes through the common conversion instead of having
                                // its line breaks flattened here.
                                val = Common.ConvertToExpertCompatibleText(Convert.ToString(this.Value));
                            }
                            else
                            {
                                // A value of "a\r\nb" becomes "a  b", with one space for each
                                // break character.
                                val = this.Value.ToString().Replace('\r', ' ');
                                val = val.Replace('\n', ' ');
                            }


                            // Runs for memo and plain text alike, turning the escaped backslash-n
                            // sequence into a space.
                            val = val.Replace("\\n", " ");

                            if (Type == Enums.BaseObjectsTypes.String ||
                            Type == Enums.BaseObjectsTypes.Integer)
                            {
                                // When the map is null, the flattened text stays in place.
                                Dictionary<string, string> vals = this.GetEnumValues();                                
                                if (vals != null)
	                            { 
                                    foreach (string enumVal in vals.Keys)
                                    { 
                                        // Keys match without regard to case, and the first hit
                                        // replaces the text with that key's label; for example, a
                                        // value "yes" with a key "YES" shows the label stored
                                        // under "YES".
                                        if (enumVal.ToLower().Equals(this.Value.ToString().ToLower()))
                                        {
                                            val = vals[enumVal];
                                            break;
                                        }
                                    }
	                            }

                            }
	                    }
                        retVal += val;
                    }
                }

                // Added in every case, including when the value is null.
                retVal += Resources.CloseBracket;
                return retVal;
            }            
        }

        /// <summary>
        /// Gets or sets the DefaultValue
        /// </summary>
        public object DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        /// <summary>
        /// Gets or sets the ParentCommand
        /// </summary>
        public ICommand ParentCommand
        {
            get { return _ParentCommand; }
            set { _ParentCommand = value; }
        }

        /// <summary>
        /// Gets or sets the Extension
        /// </summary>
        public string Extension
        {
            get { return _Extension; }
            set { _Extension = value; }
        }

        /// <summary>
        /// Gets or sets the Memo
        /// </summary>
        public bool Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Caption, Type, ID and the flags at their defaults.
        /// </summary>
        public Parameter(ICommand command)
        {
            Name = "";
            ExpertWord = "\"\"";
            // No wrapper exists yet, so this assignment has no effect and BaseValue stays null
            // until it is set.
            Value = "";
            this.ParentCommand = command;
        }
        
        /// <summary>
        /// Visible, Optional, F2Support and Memo stay false and ID stays 0 unless they are set
        /// afterwards.
        /// </summary>
        public Parameter(string name,string expertword, IBaseObject value, ICommand command)
        {
            Name = name;
            ExpertWord = expertword;
            this.BaseValue = value;
            this.ParentCommand = command;
        }

        public Parameter(string name, string expertword, IBaseObject value,bool visible, ICommand command)
        {
            Name = name;
            ExpertWord = expertword;
            this.BaseValue = value;
            Visible = visible;
            this.ParentCommand = command;            
        }
        
        /// <summary>
        /// Sets every field except Caption, F2Support, Extension, Memo and Type; Type is not taken
        /// from the wrapper.
        /// </summary>
        public Parameter(int id, string name, string expertWord, IBaseObject value,
            bool visible, bool optional, object defaultValue, 
            ICommand command)
        {
            ID = id;
            Name = name;
            ExpertWord = expertWord;
            BaseValue = value;
            Visible = visible;
            Optional = optional;
            DefaultValue = defaultValue;
            ParentCommand = command;
        }
        #endregion
        
        #region Interanl Methods

        /// <summary>
        /// Creates the PAR element, writes NAM and TYP, then lets the wrapper write its body.
        /// Returns an empty string on success or the exception message on failure. The finally
        /// block attaches the element to pnode either way, so a failed write still leaves a partial
        /// PAR element; a null BaseValue fails at the TYP step, leaving only NAM.
        /// </summary>
        internal string WriteXml(ScriptManager p, XmlNode pnode)
        {
            XmlNode node = p.CreateNode(Enums.TaskNodes.PAR.ToString());
            try
            {
                p.SetAttribute(node, Enums.BaseXmlAttribs.NAM.ToString(), this.Name);
                p.SetAttribute(node, "TYP", this.BaseValue.Type.ToString());
                
                // Each case casts to a concrete wrapper class. A wrapper whose class does not
                // match its Type throws InvalidCastException, and that exception's message becomes
                // the return value.
                switch (this.BaseValue.Type)
                {
                    // List and Array values also get CUST set to "1" before their contents are
                    // written.
                    case Enums.BaseObjectsTypes.List:
                        p.SetAttribute(node, Enums.BaseXmlAttribs.CUST.ToString(), "1");                        
                        StringListObject baseList = (StringListObject)this.BaseValue;
                        baseList.SaveToXml(p, node);
                        break;
                    case Enums.BaseObjectsTypes.Array:
                        p.SetAttribute(node, Enums.BaseXmlAttribs.CUST.ToString(),"1");
                        ArrayObject baseArray = (ArrayObject)this.BaseValue;
                        baseArray.WriteXml(p, node);                       
                        break;
                    case Enums.BaseObjectsTypes.Boolean:
                        BooleanObject baseBoolean = (BooleanObject)this.BaseValue;
                        baseBoolean.AppendToXml(p, node);                        
                        break;
                    case Enums.BaseObjectsTypes.Double:
                        DoubleObject baseDouble = (DoubleObject)this.BaseValue;
                        baseDouble.WriteXml(p, node);
                        break;
                    case Enums.BaseObjectsTypes.Float:
                        FloatObject baseFloat = (FloatObject)this.BaseValue;
                        baseFloat.WriteXml(p, node);
                        break;
                    case Enums.BaseObjectsTypes.Image:
                        ImageObject baseImage = (ImageObject)this.BaseValue;
                        baseImage.AppendToXml(p, node);                        
                        break;
                    case Enums.BaseObjectsTypes.Integer:
                        IntegerObject baseInteger = (IntegerObject)this.BaseValue;
                        baseInteger.WriteXml(p, node);                        
                        break;
                    case Enums.BaseObjectsTypes.Point:
                        PointObject basePoint = (PointObject)this.BaseValue;
                        basePoint.WriteXml(p, node);                        
                        break;
                    case Enums.BaseObjectsTypes.Rectangle:
                        RectangleObject baseRectangle = (RectangleObject)this.BaseValue;
                        baseRectangle.SaveToXml(p, node);                       
                        break;
                    // Every other type, including Date, File and Variable, is written as a
                    // StringObject.
                    default:
                        StringObject baseString = (StringObject)this.BaseValue;
                        baseString.AppendToXml(p, node);
                        break;
                }

                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                p.AppendNode(pnode, node);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Convert.ToString yields an empty string when there is no wrapper.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(BaseValue);
        }

        /// <summary>
        /// Returns an empty string when the value is acceptable, otherwise a resource message
        /// formatted with Caption. The checks run in order: empty optional value, empty required
        /// value, variable reference, then type-specific format.
        /// </summary>
        public string TryValue(object value)
        {
            // && binds tighter than ||, so this reads as "optional and null" or "optional and
            // empty text"; either one passes at once.
            if (value == null && Optional == true ||
                Optional == true && Convert.ToString(value) == String.Empty)
                return string.Empty;


            // Short-circuiting means value.ToString() runs only for non-null values; for example,
            // a required parameter given "" returns the not-optional message. Past this point the
            // value is never null.
            if (value == null && this.Optional == false ||
                this.Optional == false && value.ToString().Length == 0)
                return string.Format(Resources.NotOptionalParameter, this.Caption);

            // String parameters skip this check, so text that looks like a variable is taken as
            // literal text. For other types, a variable is allowed only when F2Support is set or
            // the type is Variable.
            if (this.Type != Enums.BaseObjectsTypes.String && Shared.Validation.isVariable(value.ToString(), this.ParentCommand))
            {
                if (this.F2Support || Type == Enums.BaseObjectsTypes.Variable)                
                    return Shared.Validation.isValidVariable(value.ToString(), this.Caption, this.ParentCommand);
                else
                    return string.Format(Resources.NotSupportVariable, this.Caption);                                                
            }
                        
            if (value != null)
            {
                switch (this.Type)
                {
                    // These types are accepted with no check on their content.
                    case Enums.BaseObjectsTypes.String:
                        break;
                    case Enums.BaseObjectsTypes.Image:
                        break;
                    case Enums.BaseObjectsTypes.Array:
                        break;
                    case Enums.BaseObjectsTypes.Table:
                        break;
                    case Enums.BaseObjectsTypes.Window:
                        break;
                    case Enums.BaseObjectsTypes.Service:
                        break;
                    case Enums.BaseObjectsTypes.File:
                        break;
                    case Enums.BaseObjectsTypes.Folder:
                        break;
                    case Enums.BaseObjectsTypes.ConnectionString:
                        break;
                    case Enums.BaseObjectsTypes.Printer:
                        break;
                    case Enums.BaseObjectsTypes.RegistryKey:
                        break;          
                    case Enums.BaseObjectsTypes.InternetConnection:
                        break;                              
                    // Each of the following types must pass its Validation test on the value's
                    // text.
                    case Enums.BaseObjectsTypes.Date:
                        if (!Shared.Validation.isDate(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Integer:
                        if (!Shared.Validation.isInteger(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Float:
                        if (!Shared.Validation.isFloat(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Double:
                        if (!Shared.Validation.isDouble(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Numeric:
                        if (!Shared.Validation.isNumeric(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Boolean:
                        if (!Shared.Validation.isBoolean(value.ToString()))
                            return string.Format(Resources.InvalidValue, this.Caption);
                        break;
                    case Enums.BaseObjectsTypes.Variable:
                        return Shared.Validation.isValidVariable(value.ToString(), this.Caption, this.ParentCommand);
                    // isList receives the value object itself rather than its text.
                    case Enums.BaseObjectsTypes.List:
                        if (!Shared.Validation.isList(value))
                            return string.Format(Resources.InvalidValue, this.Caption);
                            break;                    
                    // Point, Rectangle, Control, Password, Function, Group, Delimiter, Operator
                    // and Avatar have no case above, so any non-empty value of those types that
                    // was not accepted as a variable gets the invalid-value message.
                    default:
                        return string.Format(Resources.InvalidValue, this.Caption);
                }
            }
 
            return "";
        }

        /// <summary>
        /// Checks the current value; with no wrapper, Value is null and the result depends only on
        /// Optional.
        /// </summary>
        public string Validate()
        {

            return TryValue(Value);
        }

        /// <summary>
        /// Every field is carried over, and ParentCommand is shared. The copy gets a new wrapper of
        /// the same type from Common.GetBaseObjectFromType, so swapping the copy's BaseValue or
        /// setting its Value never touches the source's wrapper. With no source wrapper, the copy
        /// has none either.
        /// </summary>
        public Parameter Clone()
        {
            Parameter parameter = new Parameter(this.ParentCommand);
            parameter.ID = this.ID;
            parameter.Name = this.Name;
            parameter.Caption = this.Caption;
            parameter.ExpertWord = this.ExpertWord;
            parameter.Extension = this.Extension;
            parameter.Type = this.Type;
            if (this.BaseValue != null)
	        {
                IBaseObject param = Common.GetBaseObjectFromType(this.BaseValue.Type);
                param.Value = this.BaseValue.Value;
                parameter.BaseValue = param;            
            }

            parameter.Visible = this.Visible;
            parameter.Optional = this.Optional;

            parameter.DefaultValue = this.DefaultValue;
            parameter.F2Support = this.F2Support;
            parameter.Memo = this.Memo;
            return parameter;
        }

        /// <summary>
        /// Needs a non-null ParentCommand. When its API is empty, the parent is cast to Command to
        /// compute one, which throws if the parent is some other ICommand. The lookup keys on the
        /// parent's Group and Name, this parameter's Name and that API, and passes
        /// isAstrictRequired through unchanged.
        /// </summary>
        public Dictionary<string, string> GetEnumValues(bool isAstrictRequired = true)
        {
            string api = this.ParentCommand.API;
            if (string.IsNullOrEmpty(api))
            {
                Command cmd = (Command)this.ParentCommand;
                api = cmd.GetAPI();                
            }

            return TA.Core.Shared.Common.MyXmlMap.GetParameterEnums(this.ParentCommand.Group, this.ParentCommand.Name, this.Name, api, isAstrictRequired);
        }
        #endregion
    }
}
