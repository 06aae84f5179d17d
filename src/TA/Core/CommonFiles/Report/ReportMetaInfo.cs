using System.Xml;

namespace TA.Core.CommonFiles.Report
{
    /// <summary>
    /// The meta info class for the report entry
    /// </summary>
    public sealed class ReportMetaInfo : AbstractMetaInfo
    {
        /// <summary>
        /// parser of the class
        /// </summary>
        /// <param name="containerFile">reference to the report container file</param>
        /// <param name="node">the xml information node</param>
        public ReportMetaInfo(ReportFile containerFile, XmlNode node)
            : base(containerFile, node)
        {
        }
    }
}
