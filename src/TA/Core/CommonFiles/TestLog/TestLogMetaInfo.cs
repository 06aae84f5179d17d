/*
 * Ties the shared meta-info accessors to a test log file and its XML node.
 */
namespace TA.Core.CommonFiles.TestLog
{
    using System.Xml;
    using static TA.Core.Shared.Enums;

    public sealed class TestLogMetaInfo : AbstractMetaInfo
    {
        public TestLogMetaInfo(TestLogFile containerFile, XmlNode node)
            : base(containerFile, node)
        {
        }
    }
}
