using System.Xml;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using TA.Core.TaskModel.CommandModel.ParameterModel;
using UiDefinitions;
using static TA.Core.Shared.Enums;

namespace TA.Core.TaskModel.CommandModel
{
    /// <summary>
    /// A command of a task: its group, name and API, and its parameters.
    /// </summary>
    public class Command : ICommand
    {
        #region Private Properties
        string _Group;
        string _Name;
        string _API;
        string _FileEventData;
        bool _Executed;
        ParameterCollection _Parameters;
        #endregion

        #region Public Properties
        public string Group
        {
            get { return _Group; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public string API
        {
            get { return _API; }
        }

        public string FileEventData
        {
            get { return _FileEventData; }
            set { _FileEventData = value; }
        }

        /// <summary>
        /// Gets the command's line: its name, then the prompt text of each visible parameter.
        /// </summary>
        public string EventData
        {
            get
            {
                string retVal = this.Name;
                foreach (Parameter parameter in this.Parameters)
                {
                    if (parameter.Visible)
                    {
                        retVal += " " + parameter.InputText;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets whether the command has run since its execution state was initialized.
        /// </summary>
        public bool Executed
        {
            get { return _Executed; }
        }

        public ParameterCollection Parameters
        {
            get { return _Parameters; }
        }
        #endregion

        #region Constructor
        public Command(string group, string name, string api)
        {
            _Group = group;
            _Name = name;
            _API = api;
            _Parameters = new ParameterCollection(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns "" when the parameter was set, otherwise a message naming it. A Rectangle
        /// parameter's text is read by RectangleObject.ParseRectangle.
        /// </summary>
        public string SetParameter(string name, string value)
        {
            IParameter parameter = this.Parameters[name];
            if (parameter == null)
            {
                return "Parameter not found: " + name;
            }
            parameter.BaseValue.Value = parameter.BaseValue is RectangleObject ? RectangleObject.ParseRectangle(value).Value : value;
            return "";
        }

        internal void InitializeExecutionState()
        {
            _Executed = false;
        }

        /// <summary>
        /// Writes a CMD node with the command's parameters and appends it to the parent node.
        /// </summary>
        /// <returns>"" if successful, an error message otherwise</returns>
        internal string Save(ScriptManager manager, XmlNode parentNode)
        {
            XmlNode node = manager.CreateNode(TaskNodes.CMD.ToString());
            manager.SetAttribute(node, CommandAttribs.GRP.ToString(), this.Group);
            manager.SetAttribute(node, CommandAttribs.NAM.ToString(), this.Name);
            manager.SetAttribute(node, CommandAttribs.API.ToString(), this.API);
            string result = this.Parameters.Save(manager, node);
            manager.AppendNode(parentNode, node);
            return result;
        }

        /// <summary>
        /// Copies the command with a copy of each parameter, owned by the new command.
        /// </summary>
        public object Clone()
        {
            Command command = new Command(this.Group, this.Name, this.API);
            command.FileEventData = this.FileEventData;
            foreach (IParameter parameter in this.Parameters)
            {
                Parameter copy = parameter.Clone();
                copy.ParentCommand = command;
                command.Parameters.Add(copy);
            }
            return command;
        }

        /// <summary>
        /// Gets the command's first API in the command map, "" when the map does not know it.
        /// </summary>
        public string GetAPI()
        {
            UiElement command = TA.Core.Shared.Common.MyXmlMap.FindCommand(this.Group, this.Name);
            if (command == null || command.group == null)
            {
                return "";
            }
            return command.group[0].name;
        }
        #endregion
    }
}
