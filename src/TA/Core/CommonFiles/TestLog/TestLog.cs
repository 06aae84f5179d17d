namespace TA.Core.CommonFiles.TestLog
{
    using System;
    using System.Xml;
    using static TA.Core.Shared.Enums;

    /// <summary>This class treats the TestLog Entry base</summary>
    public sealed class TestLog : AbstractEntry
    {
        /// <summary>
        /// Object of ObjectProperties
        /// </summary>
        private ObjectProperties objectProperty;

        /// <summary>Gets or sets the line TestLog will be executed</summary>
        public string Line
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.LIN.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.LIN.ToString(), value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.GRP.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.GRP.ToString(), value);
            }
        }

        /// <summary>Gets or sets the name of the command</summary>
        public string CommandName
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.CMD.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.CMD.ToString(), value);
            }
        }

        /// <summary>Gets or sets the event data</summary>
        public string EventData
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.EVD.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.EVD.ToString(), value);
            }
        }

        /// <summary>Gets or sets the time the script was executed</summary>
        public string StartTime
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.STM.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.STM.ToString(), value);
            }
        }

        /// <summary>Gets or sets the time the script execution finished</summary>
        public string EndTime
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.ETM.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.ETM.ToString(), value);
            }
        }

        /// <summary>Gets or sets the status of the executed script. OK/FAIL</summary>
        public string Status
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.STS.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.STS.ToString(), value);
            }
        }

        /// <summary>Gets or sets the error that caused the script to Fail</summary>
        public string Error
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.ERT.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.ERT.ToString(), value);
            }
        }

        /// <summary>Gets or sets an image that represents the test run</summary>
        public string TestRunImage
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.IMT.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.IMT.ToString(), value);
            }
        }

        /// <summary>
        /// Gets or sets an image that represents the status of the environment when executing this command.
        /// </summary>
        public string RecordedImage
        {
            get { return this.GetElement(TestLogXmlNodes.IMR.ToString()); }
            set { this.SetElement(TestLogXmlNodes.IMR.ToString(), value); }
        }

        /// <summary>Gets or sets the object property.</summary>
        /// <value>The object property.</value>
        public ObjectProperties ObjectProperty
        {
            get
            {
                return this.objectProperty;
            }

            set
            {
                this.objectProperty = value;
            }
        }

        /// <summary>
        /// Gets or sets the warning that could appeared in the process.
        /// </summary>
        public string Warning
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.WRN.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.WRN.ToString(), value);
            }
        }

        /// <summary>Gets or sets the Smart Test tip.</summary>
        /// <value>The Smart Test tip.</value>
        public string SMARTTip
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.SMT.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.SMT.ToString(), value);
            }
        }

        /// <summary>
        /// TestLog construct Class
        /// </summary>
        /// <param name="file">TestLog file</param>
        /// <param name="node">Xml node</param>
        public TestLog(TestLogFile file, XmlNode node)
            : base(file, node)
        {
            // Object properties share this entry's node and file, so edits through them change the
            // same XML.
            this.objectProperty = new ObjectProperties(file, this.Node);
        }
    }
}
