/*
 * Collects the shared constants and enumerations of the core as nested members of one container
 * class. The public ones cover object types, products, task kinds, open modes, fixed windows,
 * window show states and password options. The internal ones name XML elements, attributes and
 * messages. Several enums carry a StringValueAttribute that pairs a member with stored text. Code
 * such as Parameter writes members through ToString, so renaming a member changes the XML it
 * produces.
 */
using System;
using System.Collections.Generic;
using TA.Core.TaskModel.CommandModel;

namespace TA.Core.Shared
{
    /// <summary>
    /// Holds no instance state and serves only as a container, so every member is reached as
    /// Enums.X.
    /// </summary>
    public class Enums
    {
        #region Public Constants
        /// <summary>
        /// Compile-time constants are copied into the assemblies that use them, so a change here
        /// takes effect there only after those callers are rebuilt.
        /// </summary>
        public const string FIXED_WINDOW_DESKTOP = "Desktop";
        public const string FIXED_WINDOW_WALLPAPER = "Wallpaper";
        public const string FIXED_WINDOW_CLOSE_ALL_WINDOW = "Close All Open Windows";
        public const string FIXED_WINDOW_CURRENTLY_ACTIVE = "Currently Active Window";
        public const string FIXED_WINDOW_DONT_WRITE_ANY = "Don't Write In Any Window";
        public const string FIXED_WINDOW_TASKBAR = "Taskbar";
        #endregion

        #region Defined Types
        /// <summary>
        /// Members number from 0 in declared order, from String at 0 to InternetConnection at 28.
        /// Parameter writes a member's name, not its number, into the TYP attribute and compares
        /// the wrapper type's name with "Boolean", so renaming a member changes saved data and
        /// display text.
        /// </summary>
        public enum BaseObjectsTypes
        {
            String=0,
            Boolean,
            Integer,
            Date,
            Float,
            Double,
            Numeric,
            Point,
            Rectangle,
            Image,
            Control,
            List,
            Array,
            Table,
            Window,
            Service,
            File,
            Folder,
            Password,
            ConnectionString,
            Variable,
            Function,
            Group,
            Delimiter,
            Printer,
            Operator,
            Avatar,
            RegistryKey,
            InternetConnection,
        }
                
        public enum CertificateTypes
        { 
            Standard,
            Premier,
            IntegrationPack,
            Server,
            EnterpriseServer,
            Freelancer,
        }

        public enum ProductTypes
        { 
            TA,
            TAS,
            TAES
        }

        public enum TaskTypeExtensions
        { 
            tamx,
            tamr,
            wkfx,
            wkfr,
            mtlx,
            mtlr,
            rnsx,
            rnsr,
            rtdx,
            tlgx,
            rlgx,
            vlgx
        }
        
        public enum TaskTypes
        {
            Task,
            WorkFlow,
            Orchestra,
            RunSuite
        }

        public enum TaskOpenModes
        {
            New,
            Edit,
            Play,
            Properties
        }
        
        /// <summary>
        /// Every value is set explicitly and all are negative, from -3 down to -8, with Taskbar at
        /// -4 placed out of declared order. Anything that stores or compares these numbers depends
        /// on them staying fixed.
        /// </summary>
        public enum FixedWindows
        {
            CloseAllWindow = -3,
            Taskbar = -4,
            DontWriteInAnyWindow = -5,
            CurrentActiveWindow = -6,
            Desktop = -7,
            WallPaper = -8
        }

        /// <summary>
        /// Implicit numbering runs SW_HIDE 0 through SW_SHOWMAXIMIZED 3. SW_MAXIMIZE is pinned to 3
        /// as well, so numbering resumes at 4 for SW_SHOWNOACTIVATE and ends with SW_RESTORE at 9.
        /// Because two names share 3, converting the number 3 back to a name can yield either one.
        /// </summary>
        public enum WindowStates
        { 
            SW_HIDE,
            SW_NORMAL,
            SW_SHOWMINIMIZED,
            SW_SHOWMAXIMIZED,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE,
            SW_SHOW,
            SW_MINIMIZE,
            SW_SHOWMINNOACTIVE,
            SW_SHOWNA,
            SW_RESTORE
        }

        public enum PasswordOptions
        {
            Any,
            EditTime,
            PlayTime,
            Both,
        }
        #endregion
        
        #region Private Types

        /// <summary>
        /// Attaches a fixed text to an enum member. The constructor sets the text once, and
        /// GetStoredValue, GetText and ToString all return that same value.
        /// </summary>
        internal class StringValueAttribute : Attribute
        {
            private string _Value;

            public StringValueAttribute(string value)
            {
                _Value = value;
            }

            public string GetStoredValue()
            {
                return _Value;
            }

            public string GetText()
            {
                return _Value;
            }

            public override string ToString()
            {
                return _Value;
            }
        }

        /// <summary>
        /// Member names serve as XML element names through ToString; Parameter.WriteXml creates its
        /// element from PAR.
        /// </summary>
        internal enum TaskNodes
        {
            TSK,
            PRP,
            VARS,
            VAR,
            WINS,
            WIN,
            CMDS,
            CMD,
            PARS,
            PAR,
            MET,
            CRC,
        }
                
        internal enum BaseXmlNodes
        { 
            /// <summary>
            /// Each stored text equals the member name, so the attribute text and ToString give the
            /// same string.
            /// </summary>
            [StringValue("PRD")]PRD,
            [StringValue("TYP")]TYP,
            [StringValue("CAT")]CAT,            
            [StringValue("GRP")]GRP,
            [StringValue("CMD")]CMD,
            [StringValue("PAR")]PAR,
            [StringValue("SWT")]SWT,
            [StringValue("REF")]REF,
            [StringValue("VAL")]VAL,  
            [StringValue("REFSWT")]REFSWT,        
            [StringValue("FVER")]FVER,
            [StringValue("PNAM")]PNAM,
            [StringValue("PTYP")]PTYP,
            [StringValue("PVER")]PVER,
            [StringValue("PBLD")]PBLD,
        }

        /// <summary>
        /// Element names of a test log entry and of its object properties.
        /// </summary>
        internal enum TestLogXmlNodes
        {
            PNM, VAL, EXP, LIN, GRP, CMD, EVD, STM, ETM, STS, ERT, IMT, IMR, WRN, SMT
        }

        /// <summary>
        /// Read through ToString as XML attribute names. Parameter writes NAM for the parameter
        /// name and CUST with "1" for list and array values.
        /// </summary>
        internal enum BaseXmlAttribs
        { 
            NAM,
            CAP,
            HINT,
            INDX,
            ENA,
            VISI,
            EVTDAT,
            IMGID,
            EXPWRD,
            OPT,
            DEFVAL,
            F2SUP,
            RUL,
            MIN,
            MAX,
            EXP,
            CUST,
            TYPE,
            VAL,
            SNAP,
            WNDIND,
            REFINDX,
            TO,
            REFS,
            EXPVISI,
            API,
            TXT,
            EXT,
            HOOK,
            MEMO
        }

        internal enum TaskAttribs
        { 
            /// <summary>
            /// Values 0 to 11 are explicit. Only the first nine members carry stored text, so PWD,
            /// PTIMEPWD and ETIMEPWD have no attribute to read.
            /// </summary>
            [StringValue("Version")]VER = 0,
            [StringValue("Product")]PNAM= 1,
            [StringValue("ProductType")]PTYP = 2,
            [StringValue("ProductVersion")]PVER = 3,
            [StringValue("ProductBuild")]PBLD = 4,
            [StringValue("BaseXMLVersion")]BVER = 5,
            [StringValue("ResourceIdentity")]RID = 6,
            [StringValue("TaskType")]TTYP = 7,
            [StringValue("CertificateType")]CTYP = 8,
            PWD = 9,
            PTIMEPWD = 10,
            ETIMEPWD = 11,
        }
        
        internal enum VariableAttribs
        { 
            NAM,
            TYP,
            VTYP,
            MRAN,
            RLEN,
            RFRM,
            RTO,
            RTYP,
            FPAT,
            FRM,
            TO,
            ROW,
            COL,
            CNSTR,
            SQRY,
            EXOPT,
        }       
        
        internal enum WindowAttribs
        { 
            ID, NAM, HDL, TLE,WCL, LOC, SIZ, STA, RES, APAT, HGT, WDT, X, Y, PRT,
	        ICHD,
        } 

        internal enum CommandAttribs
        { 
            GRP, NAM, CAP, API, HBP,IDBD,HSP, HHK, CID, 
        }

        internal enum ResourceContentType
        {
            Jpeg,
            Gif, 
            Tiff,
            Html,
            Plain, 
            RichText,
            XML 

        }

        /// <summary>
        /// Both members carry their message as stored text.
        /// </summary>
        internal enum CoreErrors
        {
            [StringValue("Invalid data supplied, data is null or empty!")]
            InvalidDataSupplied,
            [StringValue("Invalid script manager object provided!")]
            InvalidScriptManagerObject
        }

        /// <summary>
        /// Only InvalidDataSupplied carries a message; CommandNotFound and NullObject have no
        /// StringValue attribute.
        /// </summary>
        internal enum CoreExceptions
        {
            [StringValue("Invalid data supplied, data is null or empty!")]
            InvalidDataSupplied,
            CommandNotFound,
            NullObject
        }

        #endregion
    }
}
