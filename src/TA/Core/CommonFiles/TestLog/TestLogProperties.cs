/*
 * Exposes a test log's named values as string properties, each read with GetElement and written
 * with SetElement of AbstractProperties on an element whose name comes from PayloadLoader. Times,
 * status and checkpoint counts stay plain strings; nothing here parses or checks them.
 */
using System;
using Loader;

namespace TA.Core.CommonFiles.TestLog
{
    public sealed class TestLogProperties : AbstractProperties
    {
        #region Properties

        /// <summary>
        /// Getter and setter fetch the element name under separate numeric keys; every property
        /// below follows the same pattern.
        /// </summary>
        public String Name
        {
            get { return GetElement(PayloadLoader.DecryptString(44208)); }
            set { SetElement(PayloadLoader.DecryptString(44218), value); }
        }

        public String Title
        {
            get { return GetElement(PayloadLoader.DecryptString(44228)); }
            set { SetElement(PayloadLoader.DecryptString(44238), value); }
        }

        public String Test
        {
            get { return GetElement(PayloadLoader.DecryptString(44248)); }
            set { SetElement(PayloadLoader.DecryptString(44260), value); }
        }

        public String StartTime
        {
            get { return GetElement(PayloadLoader.DecryptString(44272)); }
            set { SetElement(PayloadLoader.DecryptString(44284), value); }
        }

        public String EndTime
        {
            get { return GetElement(PayloadLoader.DecryptString(44296)); }
            set { SetElement(PayloadLoader.DecryptString(44308), value); }
        }
        public String Status
        {
            get { return GetElement(PayloadLoader.DecryptString(44320)); }
            set { SetElement(PayloadLoader.DecryptString(44332), value); }
        }

        /// <summary>
        /// CPPassed, CPFailed and CPTotal are kept as independent strings; no code here keeps
        /// CPTotal equal to the sum of the other two.
        /// </summary>
        public String CPPassed
        {
            get { return GetElement(PayloadLoader.DecryptString(44344)); }
            set { SetElement(PayloadLoader.DecryptString(44354), value); }
        }

        public String CPFailed
        {
            get { return GetElement(PayloadLoader.DecryptString(44364)); }
            set { SetElement(PayloadLoader.DecryptString(44374), value); }
        }

        public String CPTotal
        {
            get { return GetElement(PayloadLoader.DecryptString(44384)); }
            set { SetElement(PayloadLoader.DecryptString(44394), value); }
        }

        public String Source
        {
            get { return GetElement(PayloadLoader.DecryptString(44404)); }
            set { SetElement(PayloadLoader.DecryptString(44414), value); }
        }

        public String TotalWarning
        {
            get { return GetElement(PayloadLoader.DecryptString(44424)); }
            set { SetElement(PayloadLoader.DecryptString(44436), value); }
        }

        #endregion

        /// <summary>
        /// Takes a TestLogFile as the container, tying these properties to test log files.
        /// </summary>
        public TestLogProperties(TestLogFile generalFile, System.Xml.XmlNode node) :
            base(generalFile, node)
        { }
    }
}
