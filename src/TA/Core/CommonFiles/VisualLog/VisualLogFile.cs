namespace TA.Core.CommonFiles.VisualLog
{
    /// <summary>
    /// Class that represents a visual log file
    /// </summary>
    public sealed class VisualLogFile : AbstractFile
    {
        private VisualLogMetaInfo metaInfo;

        /// <summary>
        /// Gets or sets the MetaInfo of the visual log file.
        /// </summary>
        public VisualLogMetaInfo MetaInfo
        {
            get { return metaInfo; }
            set { metaInfo = value; }
        }

        private VisualLogProperties properties;

        /// <summary>
        /// Gets or sets the Properties of the visual log file.
        /// </summary>
        public VisualLogProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// Creates an instance representing a visual log file on the specified path.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        public VisualLogFile(string filePath)
            : base(filePath, true)
        {
            metaInfo = new VisualLogMetaInfo(this, Document.DocumentElement["MetaInfo"]);
            properties = new VisualLogProperties(this, Document.DocumentElement["Properties"]);
        }
    }
}
