/*
 * Builds the static category list of system variables from an XML resource embedded in the
 * executing assembly. Each category element under the root becomes a Category holding its variable
 * elements as SystemVariable objects, filtered by the current Common.CertificateType.
 * LoadSystemVariables must run before Categories is read, and calling it again rebuilds the list
 * in place.
 */
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System;

using System.Linq;



using TA.Core.Shared;
using static TA.Core.Shared.Enums;

namespace TA.Core.SystemVariables
{
    /// <summary>
    /// Provides tools for managing TrayAlert ‘System Variables’
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// List of all available System Variables.
        /// </summary>
        public static List<Category> Categories;

        /// <summary>
        /// Attribute and element names are matched by the enum member text, so renaming a member
        /// changes which XML name is read.
        /// </summary>
        private enum CategoryAttribs
        {
            NAM,
            DES
        }

        private enum VariableNodes
        {
            SYSVAR,
            CAT,
            VAR
        }

        private enum VariableAttribs
        {
            NAM,
            TYP,
            DES,
            DIS
        }

        internal static void LoadSystemVariables()
        {
            // Clearing the existing list rather than replacing it keeps any held reference to
            // Categories pointing at the reloaded data.
            if (Categories == null)
            { Categories = new List<Category>(); }
            else
            { Categories.Clear(); }
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SystemVariables.xml");
            // Variable names in this array are dropped only when the certificate type is
            // Freelancer.
            var restrictedVariables = new string[] { "fb®n9TO85pSIx>", "SeñT6§M2poè", ">þy®81Wj9½Fn" };
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (stream)
                document.Load(stream);
            if ((document != null) && (document.DocumentElement != null))
            {
                foreach (XmlNode categoryNode in document.DocumentElement.ChildNodes)
                {
                    // Only CAT children of the root are read, and non-matching siblings are
                    // ignored.
                    if (categoryNode.Name.Equals(VariableNodes.CAT.ToString()))
                    {
                        var category = new Category();
                        category.Name = categoryNode.Attributes[
                                      CategoryAttribs.NAM.ToString()].Value;
                        // The name is lowercased before comparing, so a category named
                        // "Certification" is also left out for Freelancer and Premier
                        // certificates.
                        if (!((category.Name.ToLower().Equals("certification")
                            && (Common.CertificateType == CertificateTypes.Freelancer
                                || Common.CertificateType == CertificateTypes.Premier))))
                        {
                            category.Description = categoryNode.Attributes[
                                              CategoryAttribs.DES.ToString()].Value;
                            category.Variables = new List<SystemVariable>();
                            foreach (XmlNode variableNode in categoryNode.ChildNodes)
                            {
                                if (variableNode.Name.Equals(VariableNodes.VAR.ToString()))
                                {
                                    var variable = new SystemVariable();
                                    // The attribute indexer returns null for a missing name, so
                                    // every variable element needs NAM, DIS, DES and TYP
                                    // attributes.
                                    variable.Name = variableNode.Attributes[
                                    VariableAttribs.NAM.ToString()].Value;
                                    // For a name in the array, a Freelancer certificate skips the
                                    // variable and a Premier certificate keeps it, while names
                                    // outside the array are always kept.
                                    if ((!(restrictedVariables.Contains(variable.Name)) || (Common.CertificateType
                                        != CertificateTypes.Freelancer)))
                                    {
                                        variable.DisplayName = variableNode.Attributes[
                                        VariableAttribs.DIS.ToString()].Value;
                                        variable.Description = variableNode.Attributes[
                                        VariableAttribs.DES.ToString()].Value;
                                        variable.Type = variableNode.Attributes[
                                        VariableAttribs.TYP.ToString()].Value;
                                        // The date format is taken by position as the fifth
                                        // attribute, whatever its name.
                                        if (variableNode.Attributes.Count > 4)
                                        { variable.DateFormat = variableNode.Attributes[4].Value; }
                                        else
                                        { variable.DateFormat = ""; }
                                        category.Variables.Add(variable);
                                    }
                                }
                            }
                            // A category is added even when all its variables were filtered out.
                            Categories.Add(category);
                        }
                    }
                }
            }
        }
    }
}
