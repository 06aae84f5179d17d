/*
 * Collects parameter and command definitions from an XML node's children, but only when the node's
 * '|'-separated REFS attribute names the given parent task. Both methods report errors as returned
 * strings and return an empty string on success or when the node does not reference the task. Both
 * add to the caller's list and create it when it is null. The references and loadResult fields
 * hold the last call's values and are overwritten on each call.
 */
namespace TA.Core.References {

    [System.Serializable]
    internal class ReferenceCollector 
    {
        private string references;
        private string loadResult;


        internal string CollectParameters(System.Xml.XmlNode node, ref System.Collections.Generic.List<App.Definitions.ObjectDefinition> parameters, string parentTaskName)
        {
            if (node == null)
            {
                return TA.Core.Shared.Enums.CoreErrors.InvalidDataSupplied.ToString();
            }
            // parentTaskName must not be null, since Trim is called on it, and a blank name is
            // rejected.
            if (parentTaskName.Trim().Length == 0)
            {
                return "Invalid Parent Task name";
            }
            bool isReferenced = false;
            // REFS defaults to empty, so a node without it references no task and the method
            // returns an empty string without reading any children.
            references = XmlHelpers.XmlHelper.GetAttribute(node, TA.Core.Shared.Enums.BaseXmlAttribs.REFS.ToString(), "");
            if (!string.IsNullOrEmpty(references))
            {
                string[] referenceNames = references.Split('|');
                if (referenceNames != null)
                {
                    foreach (string referenceName in referenceNames)
                    {
                        // Matching here ignores case, so REFS "login|Logout" matches the task
                        // "LOGIN".
                        if (referenceName.ToUpper().Equals(parentTaskName.ToUpper()))
                        {
                            isReferenced = true;
                        }
                    }
                }
            }
            if (isReferenced)
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name.Equals(TA.Core.Shared.Enums.BaseXmlNodes.PAR.ToString()))
                    {
                        App.Definitions.ObjectDefinition parameter = new App.Definitions.ObjectDefinition();
                        // On the first PAR child that fails to read, the method returns at once,
                        // and parameters added before it remain in the list.
                        loadResult = parameter.ReadFromXml(childNode);
                        if (loadResult != "")
                        {
                            return loadResult + " - Error found in CMD";
                        }
                        if (parameters == null)
                        {
                            parameters = new System.Collections.Generic.List<App.Definitions.ObjectDefinition>();
                        }
                        parameters.Add(parameter);
                    }
                }
            return "";
        }

        internal string CollectCommands(System.Xml.XmlNode node, ref System.Collections.Generic.List<TA.Core.TaskModel.CommandModel.CommandNode> commands, string parentTaskName, string name, string path, int index, TA.Core.Shared.Enums.CertificateTypes certificateType)
        {
            // Unlike CollectParameters, this method checks the task name before the node.
            if (parentTaskName.Trim().Length == 0)
            {
                return "Invalid Parent Task name";
            }
            else if (node == null)
            {
                return "Nothing to load";
            }

            // A node without a REFS attribute references no task.
            string[] referenceNames = XmlHelpers.XmlHelper.GetAttribute(node, TA.Core.Shared.Enums.BaseXmlAttribs.REFS.ToString(), "").Split('|');
            bool isReferenced = true;
            if (referenceNames != null && referenceNames.Length > 0)
            {
                isReferenced = false;
                foreach (string referenceName in referenceNames)
                {
                    // A dotted parent name is compared by its part before the first dot, so
                    // "Login.Step2" matches REFS "Login|Logout". This comparison is
                    // case-sensitive, unlike the one in CollectParameters.
                    if (parentTaskName.Contains("."))
                    {
                        string[] nameParts = parentTaskName.Split('.');
                        if (referenceName.Equals(nameParts[0]))
                        {
                            isReferenced = true;
                        }
                    }

                    else if (referenceName.Equals(parentTaskName))
                    {
                        isReferenced = true;
                    }
                }
            }
            if (isReferenced)
            {
                try
                {
                    foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name.Equals(TA.Core.Shared.Enums.BaseXmlNodes.CMD.ToString()))
                        {
                            // Every CMD child gets the same name, parent task, path and index, and
                            // then loads with the given certificate type.
                            TA.Core.TaskModel.CommandModel.CommandNode command = new TA.Core.TaskModel.CommandModel.CommandNode(name);
                            command.SetParentTaskName(parentTaskName);
                            command.SetPath(path);
                            command.SetIndex(index);
                            loadResult = command.Load(childNode, certificateType);
                            // A failed load or a thrown exception returns a "Load Failed - "
                            // message, and commands added before the failure stay in the list.
                            if (loadResult != "")
                            {
                                return "Load Failed - " + loadResult;
                            }
                            if (commands == null)
                            {
                                commands = new System.Collections.Generic.List<TA.Core.TaskModel.CommandModel.CommandNode>();
                            }
                            commands.Add(command);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    return "Load Failed - " + ex.Message;
                }
            }
            return "";
        }
    }
}
