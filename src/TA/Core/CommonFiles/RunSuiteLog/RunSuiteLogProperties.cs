/*
 * Exposes a run suite log's summary fields as strings kept in child elements of the properties
 * node: title, suite name, start and stop, status and the test counts. Times and counts are stored
 * as raw text, with no parsing or checks. A setter does nothing until its element exists, so
 * AddElement must be called first for each field that will be written. A getter returns empty text
 * when its element is absent.
 */
using System.Xml;

namespace TA.Core.CommonFiles.RunSuiteLog
{
    public sealed class RunSuiteLogProperties : AbstractProperties
    {
        public RunSuiteLogProperties(AbstractFile generalFile, XmlNode node) :
            base(generalFile, node)
        { }

        public string Title
        {
            get { return GetElement("title"); }
            set { SetElement("title", value); }
        }

        public string RunSuiteName
        {
            get { return GetElement("runSuiteName"); }
            set { SetElement("runSuiteName", value); }
        }

        public string Start
        {
            get { return GetElement("start"); }
            set { SetElement("start", value); }
        }

        public string Stop
        {
            get { return GetElement("stop"); }
            set { SetElement("stop", value); }
        }

        public string Status
        {
            get { return GetElement("status"); }
            set { SetElement("status", value); }
        }

        public string Total
        {
            get { return GetElement("total"); }
            set { SetElement("total", value); }
        }

        public string Disabled
        {
            get { return GetElement("disabled"); }
            set { SetElement("disabled", value); }
        }

        public string NotRun
        {
            get { return GetElement("notRun"); }
            set { SetElement("notRun", value); }
        }

        public string Passed
        {
            get { return GetElement("passed"); }
            set { SetElement("passed", value); }
        }

        public string Failed
        {
            get { return GetElement("failed"); }
            set { SetElement("failed", value); }
        }

        public string FailedDueToCheckpoint
        {
            // The element name here is failedDueToCheckpoins, not the property name, so other code
            // that reads or writes this file must use that exact spelling.
            get { return GetElement("failedDueToCheckpoins"); }
            set { SetElement("failedDueToCheckpoins", value); }
        }
    }
}
