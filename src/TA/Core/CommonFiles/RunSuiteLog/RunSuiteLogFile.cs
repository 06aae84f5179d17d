/*
 * Opens a run-suite log file through the AbstractFile base and splits its root element into three
 * wrappers: meta information, properties and a list of log entries. Each wrapper gets this file
 * and one child element of the root, looked up by a name that PayloadLoader supplies.
 */
using Loader;

namespace TA.Core.CommonFiles.RunSuiteLog
{
    /// <summary>
    /// 测试包日志文件
    /// </summary>
    public sealed class RunSuiteLogFile : AbstractFile
    {
        #region Private Fields

        private RunSuiteLogMetaInfo metaInfo;
        private RunSuiteLogProperties properties;
        private RunSuiteLogs logs;
        #endregion

        #region Public Properties

        /// <summary>
        /// 元信息属性
        /// </summary>
        public RunSuiteLogMetaInfo MetaInfo
        {
            get { return metaInfo; }
            set { metaInfo = value; }
        }

        /// <summary>
        /// 测试属性
        /// </summary>
        public RunSuiteLogProperties Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// 测试日志
        /// </summary>
        public RunSuiteLogs Logs
        {
            get { return logs; }
            set { logs = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public RunSuiteLogFile(string filePath)
            : base(filePath, true)
        {
            // Document must already be loaded by the base constructor; the XmlElement indexer
            // returns the first child element with the given name, or null when there is none.
            metaInfo = new RunSuiteLogMetaInfo(this, Document.DocumentElement[PayloadLoader.DecryptString(44904)]);
            properties = new RunSuiteLogProperties(this, Document.DocumentElement[PayloadLoader.DecryptString(44924)]);
            // A missing log element gives a null node, which AbstractEntryList turns into an empty
            // list.
            logs = new RunSuiteLogs(this, Document.DocumentElement[PayloadLoader.DecryptString(44948)]);
        }
        #endregion
    }
}
