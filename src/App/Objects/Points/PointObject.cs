using System.Drawing;
using System.Xml;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using static TA.Core.Shared.Enums;

namespace App.Objects.Points
{
    /// <summary>
    /// Wraps a System.Drawing.Point so it can be handled as a base object and stored as text.
    /// </summary>
    internal class PointObject : IBaseObject
    {
        private Point point;

        public BaseObjectsTypes Type
        {
            get { return BaseObjectsTypes.Point; }
        }

        /// <summary>
        /// A value that is not a Point makes the cast throw an InvalidCastException to the caller.
        /// </summary>
        public object Value
        {
            get { return point; }
            set { point = (Point)value; }
        }

        internal string WriteXml(ScriptManager manager, XmlNode node)
        {
            if (manager == null)
            {
                return CoreErrors.InvalidScriptManagerObject.ToString();
            }

            manager.SetNodeText(node, point.ToString());
            return "";
        }
    }
}
