using System.Xml;

namespace TA.Core.CommonFiles.RunSuiteLog
{
    /// <summary>
    /// An entry of a run-suite log file.
    /// </summary>
    public sealed class RunSuiteLog : AbstractEntry
    {
        public RunSuiteLog(RunSuiteLogFile file, XmlNode node)
            : base(file, node)
        {
        }
    }
}
