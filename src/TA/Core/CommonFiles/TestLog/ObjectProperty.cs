namespace TA.Core.CommonFiles.TestLog
{
    using System.Xml;
    using static TA.Core.Shared.Enums;

    /// <summary>
    /// This class treats the ObjectProperty object
    /// </summary>
    public sealed class ObjectProperty : AbstractEntry
    {
        /// <summary>Gets or sets the name of the object property</summary>
        public string Name
        {
            get
            {
                // Returns empty rather than throwing when PNM is missing, as all entry getters do.
                return this.GetElement(TestLogXmlNodes.PNM.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.PNM.ToString(), value);
            }
        }

        /// <summary>Gets or sets the value of the object.</summary>
        public string Value
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.VAL.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.VAL.ToString(), value);
            }
        }

        /// <summary>
        /// Gets or sets the expected value.
        /// </summary>
        /// <value>The expected value.</value>
        public string ExpectedValue
        {
            get
            {
                return this.GetElement(TestLogXmlNodes.EXP.ToString());
            }

            set
            {
                this.SetElement(TestLogXmlNodes.EXP.ToString(), value);
            }
        }

        /// <summary>
        /// This class constructs the ObjectProperty object.
        /// </summary>
        /// <param name="file">TestLog file</param>
        /// <param name="node">Xml node</param>
        public ObjectProperty(TestLogFile file, XmlNode node)
            : base(file, node)
        {
        }
    }
}
