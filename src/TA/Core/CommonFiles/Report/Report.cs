/*
 * Exposes one report entry's settings as typed properties over its stored element values. Each
 * getter reads an element through the inherited GetElement and converts it, and each setter writes
 * the value's text through SetElement. Enum values are stored by name, so what a setter writes
 * parses back in its getter, and booleans are stored as True/False text for Convert.ToBoolean. The
 * two enum getters catch parse failures and return a default, while the boolean getters let
 * conversion errors reach the caller.
 */
using System;
using System.Xml;
using TA.Core.CommonFiles.Report;
using Loader;

namespace TA.Core.CommonFiles.Report
{
    /// <summary>
    /// The report class prototype
    /// </summary>
    public sealed class Report : AbstractEntry
    {
        #region Constant & Enumerations
        /// <summary>
        /// all report types
        /// </summary>
        public enum ReportTypes
        {
            /// <summary>
            /// Members are stored by name, but Enum.Parse also accepts numeric text, so a stored
            /// "3" reads back as WorkflowTimeLine because of this declaration order.
            /// </summary>
            Test,
            Workflow,
            TestTimeLine,
            WorkflowTimeLine,
            ROI,
            VisualLog,
            RunSuite
        }

        /// <summary>
        /// all report option types
        /// </summary>
        public enum OptionTypes
        {
            AllReport,
            SpecificFolder,
            SpecificTests,
            None
        }
        #endregion

        #region public methods & parameters
        public ReportTypes ReportType
        {
            get
            {
                try
                {
                    // Enum.Parse is case-sensitive here and throws on a missing, empty or unknown
                    // name: "roi" fails while "ROI" gives ROI, and any such failure lands in the
                    // catch below.
                    return (ReportTypes)Enum.Parse(typeof(ReportTypes), GetElement(PayloadLoader.DecryptString(30640)));
                }
                catch
                {
                    // Any unreadable value reads as Test, so a caller cannot tell a stored Test
                    // from a missing or malformed one.
                    return ReportTypes.Test;
                }
            }
            set
            {
                // Writing the member name, e.g. "RunSuite", keeps the value readable by the getter
                // above.
                SetElement(PayloadLoader.DecryptString(30652), value.ToString());
            }
        }

        public OptionTypes OptionType
        {
            get
            {
                try
                {
                    return (OptionTypes)Enum.Parse(typeof(OptionTypes), GetElement(PayloadLoader.DecryptString(30664)));
                }
                catch
                {
                    // Same fallback rule as ReportType, with AllReport as the default when the
                    // stored text does not parse.
                    return OptionTypes.AllReport;
                }
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30676), value.ToString());
            }
        }

        public string OptionVal
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30688));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30700), value);
            }
        }

        public bool RunEntriesIncluded
        {
            get
            {
                // Unlike the enum getters, nothing catches here: Convert.ToBoolean accepts "True"
                // or "False" in any letter case, and any other text throws FormatException to the
                // caller.
                return Convert.ToBoolean(GetElement(PayloadLoader.DecryptString(30712)));
            }
            set
            {
                // bool.ToString writes "True" or "False", which the getter parses back.
                SetElement(PayloadLoader.DecryptString(30724), value.ToString());
            }
        }

        public bool CreateEntriesIncluded
        {
            get
            {
                return Convert.ToBoolean(GetElement(PayloadLoader.DecryptString(30736)));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30748), value.ToString());
            }
        }

        public bool ModifyEntriesIncluded
        {
            get
            {
                return Convert.ToBoolean(GetElement(PayloadLoader.DecryptString(30760)));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30772), value.ToString());
            }
        }

        public bool DeleteEntriesIncluded
        {
            get
            {
                return Convert.ToBoolean(GetElement(PayloadLoader.DecryptString(30784)));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30796), value.ToString());
            }
        }

        /// <summary>
        /// This and the date and time settings below are plain text passed through unchanged; no
        /// date format is checked or parsed here.
        /// </summary>
        public string DateOptionText
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30808));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30818), value);
            }
        }

        public string DateOption
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30828));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30840), value);
            }
        }

        public string StartRangeDate
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30852));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30862), value);
            }
        }

        public string EndRangeDate
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30872));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30882), value);
            }
        }

        public string SelectTime
        {
            get
            {
                return GetElement(PayloadLoader.DecryptString(30892));
            }
            set
            {
                SetElement(PayloadLoader.DecryptString(30904), value);
            }
        }

        /// <summary>
        /// The parser of the object
        /// </summary>
        public Report(ReportFile file, XmlNode node)
            : base(file, node)
        {
        }
        #endregion
    }
}
