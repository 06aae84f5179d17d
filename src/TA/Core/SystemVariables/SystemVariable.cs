/*
 * Holds the descriptive data of one system variable as five settable strings: name, display name,
 * description, type and date format. Nothing here validates or initializes them, so each one stays
 * null until it is assigned.
 */
namespace TA.Core.SystemVariables
{
    public class SystemVariable
    {
        string name;
        string displayName;
        string description;
        string type;
        string dateFormat;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The format of a date variable; empty for the others.
        /// </summary>
        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }
    }
}
