/*
 * Builds the entry list of a test log file, turning each child element of the given node into a
 * TestLog bound to that file.
 */
using System.Xml;

namespace TA.Core.CommonFiles.TestLog
{
    public sealed class TestLogs : AbstractEntryList
    {
        #region Methods

        internal override AbstractEntry CreateEntryObject(AbstractFile containerFile, XmlNode node)
        {
            return new TestLog(containerFile as TestLogFile, node);
        }
        #endregion

        public TestLogs(TestLogFile file, XmlNode node)
            : base(file, node)
        {
        }
    }
}
