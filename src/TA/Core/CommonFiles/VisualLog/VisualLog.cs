/*
 * A log entry that reads and writes two elements of its XML node, a line number as text and an
 * image, through the AbstractEntry element helpers.
 */
using System.Xml;
using System.Drawing;
using TA.Core.Shared;
using static TA.Core.Shared.Enums;

namespace TA.Core.CommonFiles.VisualLog
{
    public sealed class VisualLog : AbstractEntry
    {
        #region Properties
        public string LineNumber
        {
            get
            {
                // The getter and setter each get the element name from their own loader call,
                // using different ids.
                return GetElement(Loader.PayloadLoader.DecryptString(47766));
            }
            set
            {
                SetElement(Loader.PayloadLoader.DecryptString(47776), value);
            }
        }

        public System.Drawing.Image VisualImage
        {
            get
            {
                // The image is handled through GetElementAsImage and SetElementAsImage, which take
                // a System.Drawing.Image rather than text.
                return GetElementAsImage(Loader.PayloadLoader.DecryptString(47786));
            }
            set
            {
                SetElementAsImage(Loader.PayloadLoader.DecryptString(47798), value);
            }
        }
        #endregion    

        #region VisualLog Constructors
        public VisualLog(VisualLogFile file, XmlNode node) : base(file, node) { }
        #endregion
    }
}
