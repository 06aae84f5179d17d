using System;
using System.Collections.Generic;
using TA.Core.BaseObjects;
using TA.Core.CommonFiles.Report;
using TA.Core.TaskModel.CommandModel;
using TA.Core.TaskModel;
using System.Xml;
using static TA.Core.Shared.Enums;
using System.Collections;
using TA.Core.Shared;
using App.Definitions;
using XmlHelpers;
using TA.Core.Scripting;

namespace TA.Core.TaskModel.CommandModel.ParameterModel
{
    /// <summary>
    /// Class that represents a collection of Parameter
    /// </summary>
    public class ParameterCollection : ICollection<IParameter>
    {
        /// <summary>
        /// Wraps a list of parameters that belong to one parent command. Parameter names are
        /// matched without regard to case.
        /// </summary>
        private List<IParameter> list;

        private ICommand parentCommand;

        /// <summary>
        /// Accesses the Parent Command of the Parameter Collection
        /// </summary>
        public ICommand ParentCommand
        {
            get { return parentCommand; }
            set { parentCommand = value; }
        }

        /// <summary>
        /// Accesses the list of Parameter object in the collection
        /// </summary>
        public List<IParameter> Parameters
        {
            get { return list; }
            set { list = value; }
        }

        /// <summary>
        /// Accesses the object at the indicated index
        /// </summary>
        /// <param name="index">The index position </param>
        /// <returns>the object at the specified index</returns>
        public IParameter this[int index]
        {
            get
            {
                // Only the upper bound is checked here. A negative index reaches List, which
                // throws ArgumentOutOfRangeException.
                if (index >= list.Count)
                {
                    throw new Exception("Parameter list's index out of bounds exception");
                }
                return list[index];
            }
            set
            {
                // Replaces an existing slot only. An index at or past Count throws, so this setter
                // never adds an item.
                list[index] = value;
            }
        }

        /// <summary>
        /// Contructs a <b>ParameterCollection</b> instance with 
        /// a parent command
        /// </summary>
        /// <param name="command">The parent command</param>
        public ParameterCollection(ICommand command) 
        {
            list = new List<IParameter>();
            ParentCommand = command;
        }

        #region ICollection<IParameter> Members

        /// <summary>
        /// Adds a <b>Parameter</b> object to the collection
        /// </summary>
        /// <param name="item">The Parameter object to store</param>
        public void Add(IParameter item)
        {
            list.Add(item);
        }

        /// <summary>
        /// Clears the collection
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// Determines if an item is in the collection
        /// </summary>
        /// <param name="item">The Parameter object to look for</param>
        /// <returns>true if found, false otherwise</returns>
        public bool Contains(IParameter item)
        {
            return list.Contains(item);
        }

        /// <summary>
        /// Gets the parameter in the collection
        /// </summary>
        /// <param name="name">Name of the parameter to look for in the collection</param>
        /// <returns>Parameter if found, null otherwise</returns>
        public IParameter this[string name]
        {
            get 
            {
                // Both names are lowercased before they are compared, and the first match wins.
                // The name must not be null, and every stored parameter needs a non-null Name.
                foreach (IParameter param in list)
                {
                    if (param.Name.ToLower().Equals(name.ToLower()))
                    {
                        return param;
                    }                    
                }
                return null; 
            }
            set 
            { 
                // Only the first matching parameter is replaced. If no name matches, nothing is
                // added and the value is dropped.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Name.ToLower().Equals(name.ToLower()))
                    {
                        list[i] = value;
                        return;
                    } 
                }
            }
        }

        /// <summary>
        /// Copies the items in the collection to an array
        /// </summary>
        /// <param name="array">Array to copy items to</param>
        /// <param name="arrayIndex">Element index in the array to begin copying to</param>
        public void CopyTo(IParameter[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of items in the collection
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Gets a value denoting if the collecction is read only
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes an item from the collection
        /// </summary>
        /// <param name="item">The item to remove</param>
        /// <returns>true if the item was removed, false otherwise</returns>
        public bool Remove(IParameter item)
        {
            return list.Remove(item);
        }     

        #endregion

        /// <summary>
        /// Gets the value of the parameter denoted by name
        /// </summary>
        /// <param name="name">The name of the parameter</param>
        /// <returns>The value of the parameter as an <b>object</b></returns>
        public object GetValue(string name)
        {
            if (list != null)
            {
                // Uses the same first-match rule as the name indexer. A null result can mean
                // either no match or a matched parameter holding null. Every parameter needs
                // BaseValue set, because its Value is read without a check.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Name.ToLower().Equals(name.ToLower()))
                    {
                        return list[i].BaseValue.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a custom Parameter to a Command.
        /// </summary>
        /// <param name="cp">Represents a Custom Parmeter</param>
        internal void ImportParameter(ObjectDefinition cp)
        {
            // Custom parameters are imported only when Common.IsVR is set. Otherwise this call
            // does nothing.
            if (Common.IsVR)
            {
                bool isAlreadyExist = false;
                for (int i = 0; i < list.Count; i++)
                {
                    // A parameter whose name is already present, in any case, is skipped and not
                    // overwritten.
                    if (list[i].Name.ToUpper().Equals(cp.GetName().ToUpper()))
                    {
                        isAlreadyExist = true;
                        break;
                    }
                }
                if (!isAlreadyExist)
                {
                    Parameter para = new Parameter(ParentCommand);
                    para.ExpertWord = cp.GetExportWord();
                    para.Caption = cp.GetCaption();
                    para.Visible = cp.GetIsExportVisible();
                    para.Name = cp.GetName();
                    para.Optional = cp.GetIsOptional();
                    para.F2Support = cp.GetIsF2Supported();
                    para.Type = cp.GetObjectType();
                    para.Extension = cp.GetExternalSource();
                    para.BaseValue = Core.Shared.Common.GetBaseObjectFromType(cp.GetObjectType());
                    para.Memo = cp.GetIsMemo();
                    para.DefaultValue = cp.GetDefaultValue();
                    // Value is set only for a non-empty default. An empty or null default leaves
                    // Value as BaseValue created it.
                    if (cp.GetDefaultValue() != null && !String.IsNullOrEmpty(cp.GetDefaultValue()))
                    {
                        if (para.BaseValue.Type == BaseObjectsTypes.Integer || para.BaseValue.Type == BaseObjectsTypes.Float
                            || para.BaseValue.Type == BaseObjectsTypes.Numeric || para.BaseValue.Type == BaseObjectsTypes.Double)
                        {
                            // An Integer default is parsed as int and the other numeric types as
                            // double, both with the current culture. For example, "3" on an
                            // Integer gives a boxed int 3, and "2.5" on a Double gives 2.5. A
                            // default that cannot be parsed throws before list.Add, so the
                            // parameter is not added.
                            para.Value = para.BaseValue.Type == BaseObjectsTypes.Integer ? (object)int.Parse(cp.GetDefaultValue()) : double.Parse(cp.GetDefaultValue());
                        }
                        else
                        {
                            para.Value = cp.GetDefaultValue();
                        } 
                    }
                    list.Add(para);
                }
            
            }
        }

        /// <summary>
        /// Loads the parameter Collection from an xml node.
        /// </summary>
        /// <param name="command">The command to which to add the parameter</param>
        /// <param name="parametersNode">The parameter <b>XmlNode</b> to reload the collection from</param>
        /// <returns>"" if successful, an error message otherwise</returns>
        public String Load(ICommand command, XmlNode parametersNode)
        {
            try
            {
                // A null node or a null command returns "" and loads nothing.
                if (parametersNode != null && command != null)
                {
                    foreach (XmlNode parameterNode in parametersNode)
                    {
                        // Only child nodes named PAR are read. Other children, including comments
                        // and text nodes, are skipped.
                        if (parameterNode != null && (parameterNode.Name.Equals(TaskNodes.PAR.ToString())))
                        {
                            String name = XmlHelper.GetAttribute(parameterNode, BaseXmlAttribs.NAM.ToString(), "");
                            String isXML = XmlHelper.GetAttribute(parameterNode, BaseXmlAttribs.CUST.ToString(), "0");
                            String error =  "";
                            // When CUST is "1", InnerXml is passed so child markup is kept.
                            // Otherwise InnerText passes the text content only.
                            if(isXML.Equals("1"))
                            {
                                error = command.SetParameter(name, parameterNode.InnerXml);
                            }
                            else
                            {
                                error = command.SetParameter(name, parameterNode.InnerText);
                            }
                            // When the command rejects the value, a hidden parameter with this
                            // name and an empty value of the TYP type is added instead, so the
                            // name is kept. It is added to command.Parameters, which need not be
                            // this collection.
                            if (!String.IsNullOrEmpty(error))
                            {                                                              
                                IParameter p = new Parameter(command);
                                p.ExpertWord = "";
                                p.Visible = false;
                                p.Name = name;
                                // TYP defaults to "String" when the attribute is absent. An
                                // unknown type name makes Enum.Parse throw, and the catch below
                                // then ends the loading.
                                BaseObjectsTypes btype = (BaseObjectsTypes)Enum.Parse(
                                    typeof(BaseObjectsTypes), XmlHelper.GetAttribute(parameterNode, "TYP", "String"));
                                p.BaseValue = Core.Shared.Common.GetBaseObjectFromType(btype);
                                command.Parameters.Add(p);
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any exception stops the loop. Parameters handled before it keep the values they
                // were given.
                return ex.Message;
            }
        }

        /// <summary>
        /// Saves the collection to an xml document.
        /// </summary>
        /// <param name="fileWriter">The <b>ScriptManager</b> to write the collection</param>
        /// <param name="node">The XmlNode to save the collection to</param>
        /// <returns>"" if successful, an error message otherwise</returns>
        internal string Save(ScriptManager fileWriter, XmlNode node)
        {
            // The PARS node is created before the try so the finally block always has a node to
            // append.
            XmlNode parametersNode = fileWriter.CreateNode(TaskNodes.PARS.ToString());
            try
            {
                // Each item is cast to Parameter. An IParameter of another class throws
                // InvalidCastException, and its message is returned.
                foreach (Parameter p in list)
                {
                    p.WriteXml(fileWriter, parametersNode);
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                // The node is appended even when a write fails, holding the parameters written up
                // to that point.
                fileWriter.AppendNode(node, parametersNode);
            }
        }

        #region IEnumerable<IParameter> Members

        public IEnumerator<IParameter> GetEnumerator()
        {
            // Returns null instead of an empty enumerator when list has been set to null.
            if (list != null)
            {
                return list.GetEnumerator();
            }
            return null;
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            if (list != null)
            {
                return list.GetEnumerator();
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Clones the object
        /// </summary>
        /// <returns>The cloned collection</returns>
        public ParameterCollection Clone()
        {
            // list is null only after Parameters has been set to null.
            if (list == null)
            {
                return null;
            }

            // The clone shares the same ParentCommand, and each parameter is copied through its
            // own Clone.
            ParameterCollection cloneParameterCollection = new ParameterCollection(this.ParentCommand);
            foreach (IParameter parameter in list)
            {
                cloneParameterCollection.Add(parameter.Clone());
            }
            return cloneParameterCollection;
        }
    }
}
