/*
 * Ties the shared meta-info accessors to a visual log file and its XML node.
 */
namespace TA.Core.CommonFiles.VisualLog
{
    using System.Xml;
    using static TA.Core.Shared.Enums;

    public sealed class VisualLogMetaInfo : AbstractMetaInfo
    {
        public VisualLogMetaInfo(VisualLogFile containerFile, XmlNode node)
            : base(containerFile, node)
        {
        }
    }
}
