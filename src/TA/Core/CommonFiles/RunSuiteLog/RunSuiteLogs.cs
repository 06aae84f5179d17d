/*
 * Entry list for a run suite log file; its factory turns an XML node into a RunSuiteLog bound to
 * the container file.
 */
namespace TA.Core.CommonFiles.RunSuiteLog
{
	public sealed class RunSuiteLogs : AbstractEntryList
	{
		internal override AbstractEntry CreateEntryObject(
			AbstractFile containerFile,
			System.Xml.XmlNode node
		)
		{

			return new RunSuiteLog( containerFile as RunSuiteLogFile, node);
		}

		public RunSuiteLogs(RunSuiteLogFile file, System.Xml.XmlNode node)
			: base(file, node)
		{
		}
	}
}
