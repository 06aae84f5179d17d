using System.IO;
using System.Xml;

namespace TA.Core.CommonFiles.TestLog
{
    /// <summary>
    /// Class that represents an testlog file
    /// </summary>
    public sealed class TestLogFile : AbstractFile
    {
        private TestLogMetaInfo metaInfo;

        /// <summary>
        /// Gets or sets the MetaInfo of the test log file.
        /// </summary>
        public TestLogMetaInfo MetaInfo
        {
            get { return metaInfo; }
            set { metaInfo = value; }
        }

        private TestLogProperties properties;

        /// <summary>
        /// Gets or sets the Properties of the Test Log File.
        /// </summary>
        public TestLogProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        private TestLogs _logs;

        /// <summary>
        /// Gets or sets the Logs in the Testlog file.
        /// </summary>
        public TestLogs Logs
        {
            get { return _logs; }
            set { _logs = value; }
        }		

        /// <summary>
        /// Creates an instance representing a testlog file on the specified path.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        public TestLogFile(string filePath)
            : base(filePath, true)
        {
            // The XmlElement indexer returns null when the named child is absent, and each wrapper
            // is given that null as it is. A document with no root element throws here.
            metaInfo = new TestLogMetaInfo(this, Document.DocumentElement["MetaInfo"]);
            properties = new TestLogProperties(this, Document.DocumentElement["Properties"]);
            // Logs are read from the element named "Reports", not "Logs".
            _logs = new TestLogs(this, Document.DocumentElement["Reports"]);
        }

        /// <summary>
        /// Loads only the properties set.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        /// <param name="flag">The load flags.</param>
        public TestLogFile(string filePath, int flag)
            : base(filePath, flag) 
        {
            // This load fills only Properties, from the base class's property node. MetaInfo and
            // Logs stay null for instances made this way.
            properties = new TestLogProperties(this, abstractPropertyNode);            
        }
    }
}
