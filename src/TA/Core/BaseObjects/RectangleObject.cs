/*
 * Wraps a System.Drawing.Rectangle as a base object whose Type is Rectangle, exposing it boxed
 * through Value and as text. ParseRectangle builds one from text. SaveToXml writes the rectangle's
 * ToString form into an XML node through the script manager, and ParseRectangle can read that form
 * back.
 */
namespace TA.Core.BaseObjects
{
    internal class RectangleObject : TA.Core.BaseObjects.IBaseObject
    {
		private System.Drawing.Rectangle rectangle;

        /// <summary>
        /// ParseRectangle uses this constructor and then sets the field directly.
        /// </summary>
        public RectangleObject()
        {
        }

        public RectangleObject(System.Drawing.Rectangle rect)
        {
            rectangle = rect;
        }


        #region IBaseObject Members

        public TA.Core.Shared.Enums.BaseObjectsTypes Type
        {
            get { return TA.Core.Shared.Enums.BaseObjectsTypes.Rectangle; }
        }

        public object Value
        {
            get
            {
                return rectangle;
            }
            set
            {
                try
                {
                    // Unboxing accepts only a boxed Rectangle: any other type throws
                    // InvalidCastException, and null throws NullReferenceException.
                    rectangle = (System.Drawing.Rectangle)value;
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns null for null or empty text. Otherwise it reads four integers, for example
        /// "(1, 2, 30, 40)" gives X 1, Y 2, width 30, height 40.
        /// </summary>
        public static RectangleObject ParseRectangle(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                RectangleObject result = new RectangleObject();

                // At most one trailing ')' and one leading '(' are removed. Other brackets, such
                // as the braces from Rectangle.ToString, are left to the split, which treats them
                // as separators.
                if (text.EndsWith(")"))
                {
                    text = text.Substring(0, text.Length - 1);
                }
                if (text.StartsWith("("))
                {
                    text = text.Substring(1);
                }

                try
                {
                    // Every character other than a digit or a minus sign separates numbers, so
                    // "-5,2,3,4" reads as -5,2,3,4. A value too large for int makes int.Parse throw.
                    string[] parts = System.Text.RegularExpressions.Regex.Split(text, @"[^-\d]");
                    // Adjacent separators such as ", " leave empty pieces, so "1, 2, 30, 40"
                    // splits into seven pieces and this filter keeps the four numbers.
                    parts = System.Linq.Enumerable.ToArray<string>(System.Linq.Enumerable.Where<string>(parts, IsNotBlank));
                    // Any other count throws InvalidDataSupplied.
                    if (parts.Length == 4)
                    {
                        // A minus sign inside a piece, as in "1-2", stays in that piece and makes
                        // int.Parse throw a FormatException.
                        result.rectangle = new System.Drawing.Rectangle(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));

                        return result;
                    }
                    throw new System.Exception(TA.Core.Shared.Enums.CoreExceptions.InvalidDataSupplied.ToString());
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
            return null;
        }

        internal string SaveToXml(TA.Core.Scripting.ScriptManager manager, System.Xml.XmlNode node)
        {
            // Errors come back as the name of a CoreErrors value, and an empty string means
            // success.
            if (manager == null)
            {
                return TA.Core.Shared.Enums.CoreErrors.InvalidScriptManagerObject.ToString();
            }

            // Rectangle.ToString() writes labelled text like "{X=1,Y=2,Width=30,Height=40}",
            // whose four numbers ParseRectangle reads back.
            manager.SetNodeText(node, rectangle.ToString());
            return "";
        }

        public string ConvertToString()
        {
            return rectangle.ToString();
        }

        #endregion

        private static bool IsNotBlank(string text)
        {
            return text.Trim().Length > 0;
        }
    }
}
