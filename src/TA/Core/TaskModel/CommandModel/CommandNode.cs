/*
 * Reads the parameter definitions of one command that belongs to a referenced task. The
 * constructor sets only the name, and the parent task name, path and index are set afterwards
 * through their setters. Load walks the command node's direct children and turns each PAR element
 * into an ObjectDefinition. Reading stops at the first parameter that fails and returns a message
 * naming the command. Definitions read before the failure stay in the list.
 */
using System.Collections.Generic;
using System.Xml;
using App.Definitions;
using static TA.Core.Shared.Enums;

namespace TA.Core.TaskModel.CommandModel
{
    /// <summary>
    /// A command of a referenced task, read with its parameter definitions.
    /// </summary>
    internal class CommandNode
    {
        public CommandNode(string name)
        {
            Name = name;
        }

        #region Properties
        internal string Name { get; private set; }

        internal string ParentTaskName { get; private set; }

        internal string Path { get; private set; }

        internal int Index { get; private set; }

        /// <summary>
        /// The parameter definitions, null until one is read.
        /// </summary>
        internal List<ObjectDefinition> Parameters { get; private set; }

        internal void SetParentTaskName(string p)
        {
            ParentTaskName = p;
        }

        internal void SetPath(string p)
        {
            Path = p;
        }

        internal void SetIndex(int p)
        {
            Index = p;
        }
        #endregion

        /// <summary>
        /// Reads the PAR children of the command node; returns "" or the first error.
        /// </summary>
        internal string Load(XmlNode command, CertificateTypes certificateType)
        {
            // A null node gives InvalidDataSupplied before any child is examined.
            if (command == null)
            {
                return CoreErrors.InvalidDataSupplied.ToString();
            }

            foreach (XmlNode node in command.ChildNodes)
            {
                // Names are compared exactly, so non-PAR children are skipped, as is a PAR written
                // in another case.
                if (node.Name.Equals(BaseXmlNodes.PAR.ToString()))
                {
                    ObjectDefinition parameter = new ObjectDefinition();
                    string error = parameter.ReadFromXml(node);
                    if (error != "")
                    {
                        return "Invalid parameter in command (" + Name + "): " + error;
                    }
                    // The list is created lazily, so a command with no PAR children leaves
                    // Parameters null rather than empty. Callers must allow for null.
                    if (Parameters == null)
                    {
                        Parameters = new List<ObjectDefinition>();
                    }
                    Parameters.Add(parameter);
                }
            }
            return "";
        }
    }
}
