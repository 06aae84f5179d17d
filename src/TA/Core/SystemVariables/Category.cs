/*
 * Groups SystemVariable objects under a name and a description through plain get/set properties
 * with no checks; Variables stays null until a list is assigned.
 */
using System.Collections.Generic;
using static TA.Core.Shared.Enums;

namespace TA.Core.SystemVariables
{
    public class Category
    {
        string name;
        string description;
        List<SystemVariable> variables;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
       
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<SystemVariable> Variables
        {
            get { return variables; }
            set { variables = value; }
        }
    }
}
