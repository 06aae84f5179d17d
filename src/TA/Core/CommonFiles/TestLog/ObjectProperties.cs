/*
 * A sealed AbstractEntryList for test log files whose CreateEntryObject override wraps each XML
 * node it receives in an ObjectProperty.
 */
using System.Xml;
using TA.Core.Shared;

namespace TA.Core.CommonFiles.TestLog
{
    public sealed class ObjectProperties : AbstractEntryList
    {
        public XmlNode Node
        {
            get { return node; }
            set { node = value; }
        }
        #region Abstract AbstractEntryList implementation
        internal override AbstractEntry CreateEntryObject(AbstractFile containerFile, XmlNode node)
        {
            // The `as` cast gives null when the container file is not a TestLogFile.
            return new ObjectProperty(containerFile as TestLogFile, node);
        }
        #endregion   

        public ObjectProperties(TestLogFile file, XmlNode node)
            : base(file, node)
        {
        }
    }
}
