namespace TA.Core.CommonFiles.Report
{
    /// <summary>
    /// Class that represents a report file
    /// </summary>
    public sealed class ReportFile : AbstractFile
    {
        private ReportMetaInfo metaInfo;

        /// <summary>
        /// Gets or sets the MetaInfo of the report file.
        /// </summary>
        public ReportMetaInfo MetaInfo
        {
            get { return metaInfo; }
            set { metaInfo = value; }
        }

        private ReportProperties properties;

        /// <summary>
        /// Gets or sets the Properties of the report file.
        /// </summary>
        public ReportProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        private Reports reports;

        /// <summary>
        /// Gets or sets the Reports in the report file.
        /// </summary>
        public Reports Reports
        {
            get { return reports; }
            set { reports = value; }
        }

        /// <summary>
        /// Creates an instance representing a report file on the specified path.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        public ReportFile(string filePath)
            : base(filePath, true)
        {
            metaInfo = new ReportMetaInfo(this, Document.DocumentElement["MetaInfo"]);
            properties = new ReportProperties(this, Document.DocumentElement["Properties"]);
            reports = new Reports(this, Document.DocumentElement["Reports"]);
        }
    }
}
