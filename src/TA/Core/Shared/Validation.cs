using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using TA.Core.Properties;
using TA.Core.SystemVariables;
using TA.Core.TaskModel.CommandModel;

namespace TA.Core.Shared
{
    /// <summary>
    /// Checks of the text a parameter value is given as.
    /// </summary>
    internal static class Validation
    {
        internal static bool isDate(string text)
        {
            DateTime result;
            return DateTime.TryParse(text, out result);
        }

        internal static bool isInteger(string text)
        {
            int result;
            return int.TryParse(text, out result);
        }

        internal static bool isFloat(string text)
        {
            float result;
            return float.TryParse(text, out result);
        }

        internal static bool isDouble(string text)
        {
            double result;
            return double.TryParse(text, out result);
        }

        internal static bool isNumeric(string text)
        {
            decimal result;
            return decimal.TryParse(text, out result);
        }

        internal static bool isBoolean(string text)
        {
            bool result;
            return bool.TryParse(text, out result);
        }

        /// <summary>
        /// A list is a List of strings, or text that reads as XML.
        /// </summary>
        internal static bool isList(object value)
        {
            if (value is List<string>)
            {
                return true;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(value.ToString());
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// A variable reference is a name between two $ signs, such as $Date$.
        /// </summary>
        internal static bool isVariable(string text, ICommand command)
        {
            return Regex.IsMatch(text, @"^\$[^$]+\$$");
        }

        /// <summary>
        /// Returns "" when the referenced name is a system variable, otherwise the InvalidValue
        /// message with the caption.
        /// </summary>
        internal static string isValidVariable(string text, string caption, ICommand command)
        {
            if (Manager.Categories == null)
            {
                Manager.LoadSystemVariables();
            }

            string name = text.Trim('$');
            foreach (Category category in Manager.Categories)
            {
                foreach (SystemVariable variable in category.Variables)
                {
                    if (variable.Name.Equals(name))
                    {
                        return "";
                    }
                }
            }
            return string.Format(Resources.InvalidValue, caption);
        }
    }
}
