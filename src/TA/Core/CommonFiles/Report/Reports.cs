/*
 * Builds the entry list of a report file, turning each child element of the given node into a
 * Report bound to that file.
 */
using System.Xml;

namespace TA.Core.CommonFiles.Report
{
    public sealed class Reports : AbstractEntryList
    {
        #region Methods

        internal override AbstractEntry CreateEntryObject(AbstractFile containerFile, XmlNode node)
        {
            return new Report(containerFile as ReportFile, node);
        }

        #endregion

        public Reports(ReportFile file, XmlNode node)
            : base(file, node)
        {
        }
    }
}
