using System.Xml;
using static TA.Core.Shared.Enums;

namespace TA.Core.CommonFiles.Report
{
    /// <summary>
    /// Report-file properties. Each value is a named string element read and written through the
    /// base class's GetElement and SetElement.
    /// </summary>
    public sealed class ReportProperties : AbstractProperties
    {
        /// <summary>
        /// Accesses the <b>Description</b> element.
        /// </summary>
        public string Description
        {
            get { return GetElement("Description"); }
            set { SetElement("Description", value); }
        }

        /// <summary>
        /// Accesses the <b>Created</b> element.
        /// </summary>
        public string Created
        {
            get { return GetElement("Created"); }
            set { SetElement("Created", value); }
        }

        /// <summary>
        /// Accesses the <b>FileSize</b> element.
        /// </summary>
        public string FileSize
        {
            // FileSize, Created, LastModified and LastRunTime are plain strings. No number or date
            // format is enforced here, so callers must agree on one.
            get { return GetElement("FileSize"); }
            set { SetElement("FileSize", value); }
        }

        /// <summary>
        /// Accesses the <b>LastModified</b> element.
        /// </summary>
        public string LastModified
        {
            get { return GetElement("LastModified"); }
            set { SetElement("LastModified", value); }
        }

        /// <summary>
        /// Accesses the <b>LastRunTime</b> element.
        /// </summary>
        public string LastRunTime
        {
            get { return GetElement("LastRunTime"); }
            set { SetElement("LastRunTime", value); }
        }

        /// <summary>
        /// Element Denotes if this report should be notified via email
        /// </summary>
        public string IsNotifyEmail
        {
            // Kept as a string like the other elements. Any flag values it holds are decided by
            // the callers, not here.
            get { return GetElement("IsNotifyEmail"); }
            set { SetElement("IsNotifyEmail", value); }
        }

        /// <summary>
        /// Accesses the <b>OnReportDashBoard</b> element.
        /// </summary>
        public string OnReportDashBoard
        {
            get { return GetElement("OnReportDashBoard"); }
            set { SetElement("OnReportDashBoard", value); }
        }

        /// <summary>
        /// Accesses the <b>Email </b> element.
        /// </summary>
        public string Email
        {
            get { return GetElement("Email"); }
            set { SetElement("Email", value); }
        }

        /// <summary>
        /// Accesses the <b>Status</b> element.
        /// The Status of the Report. 
        /// </summary>
        public string Status
        {
            get { return GetElement("Status"); }
            set { SetElement("Status", value); }
        }

        /// <summary>
        /// Accesses the <b>Schedule</b> element.
        /// </summary>
        public string Schedule
        {
            get { return GetElement("Schedule"); }
            set { SetElement("Schedule", value); }
        }

        /// <summary>
        /// Constructs a <b>ReportProperties</b> instance
        /// </summary>
        /// <param name="generalFile">The parent <b>AbstractFile</b></param>
        /// <param name="node">The xmlNode representing the properties; NULL if we need to create the properties</param>
        public ReportProperties(ReportFile generalFile, XmlNode node) : base(generalFile, node) 
        {
            // A null node means a new properties block. All ten elements are added up front,
            // empty, so each property has its element from the start. An existing node is used as
            // it is, and no missing elements are added to it.
            if (node == null)
            {
                AddElement("FileSize");
                AddElement("Created");
                AddElement("Description");
                AddElement("LastModified");
                AddElement("LastRunTime");
                AddElement("OnReportDashBoard");
                AddElement("Email");
                AddElement("Status");
                AddElement("Schedule");
                AddElement("IsNotifyEmail");
            }
        }
                  
    }
}
