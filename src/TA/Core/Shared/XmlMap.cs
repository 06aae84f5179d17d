using System;
using System.Collections.Generic;
using System.Xml;
using ActionLookup;
using App.Definitions;
using ScriptActions;
using ScriptGroups;
using UiDefinitions;

namespace TA.Core.Shared
{
    /// <summary>
    /// The command map: the tool's groups, their commands, each command's APIs and their
    /// parameter definitions, read from one XML file.
    /// </summary>
    internal class XmlMap
    {
        private List<ScriptGroup> groups = new List<ScriptGroup>();

        /// <summary>
        /// Reads the map from the file, replacing what was read before.
        /// </summary>
        /// <returns>"" if successful, an error message otherwise</returns>
        internal string Load(string path)
        {
            groups.Clear();
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(path);
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        ScriptGroup group = new ScriptGroup();
                        string error = group.Parse(node);
                        if (error != "")
                        {
                            return error;
                        }
                        groups.Add(group);
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Gets the options and switches of a command's parameter as value and text, null when
        /// the group, command, API or parameter is not in the map. When isAstrictRequired is
        /// false, the API is looked up among all commands of the group.
        /// </summary>
        internal Dictionary<string, string> GetParameterEnums(string group, string command, string parameter, string api, bool isAstrictRequired)
        {
            CertificateEntry entry;
            if (isAstrictRequired)
            {
                UiElement element = FindCommand(group, command);
                entry = element == null ? null : element.GetGroup(api);
            }
            else
            {
                ScriptGroup scriptGroup = FindGroup(group);
                entry = scriptGroup == null ? null : scriptGroup.FindApi(api);
            }

            if (entry == null || entry.parameters == null)
            {
                return null;
            }

            foreach (ObjectDefinition definition in entry.parameters)
            {
                if (definition.GetName().ToLower().Equals(parameter.ToLower()))
                {
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    if (definition.GetOptions() != null)
                    {
                        foreach (OptionDefinition option in definition.GetOptions())
                        {
                            values[option.Value] = option.Text;
                        }
                    }
                    if (definition.GetSwitches() != null)
                    {
                        foreach (ActionEntry action in definition.GetSwitches())
                        {
                            values[action.Value] = action.Text;
                        }
                    }
                    return values;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the command's definition, null when the map does not hold it.
        /// </summary>
        internal UiElement FindCommand(string group, string command)
        {
            ScriptGroup scriptGroup = FindGroup(group);
            if (scriptGroup == null || scriptGroup.Types == null)
            {
                return null;
            }

            foreach (CertificateModels.CertificateNode type in scriptGroup.Types)
            {
                foreach (UiElement element in type.GetItems())
                {
                    if (element.name.ToLower().Equals(command.ToLower()))
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        private ScriptGroup FindGroup(string group)
        {
            foreach (ScriptGroup scriptGroup in groups)
            {
                if (scriptGroup.EntryName.ToLower().Equals(group.ToLower()))
                {
                    return scriptGroup;
                }
            }
            return null;
        }
    }
}
