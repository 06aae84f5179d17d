/*
 * Ties the meta info node of a run-suite log file to that file; construction only hands both to
 * AbstractMetaInfo.
 */
using System.Xml;

namespace TA.Core.CommonFiles.RunSuiteLog
{
    public sealed class RunSuiteLogMetaInfo : AbstractMetaInfo
    {
        public RunSuiteLogMetaInfo(RunSuiteLogFile containerFile, XmlNode node)
            : base(containerFile, node)
        {
        }
    }
}
