using System.Drawing;
using System.Text.RegularExpressions;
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
        /// Takes a Point, or the text that WriteXml writes, such as "{X=8,Y=9}". Any other value
        /// makes the cast throw an InvalidCastException to the caller.
        /// </summary>
        public object Value
        {
            get { return point; }
            set
            {
                Match match = Regex.Match(value as string ?? "", @"^\{X=(-?\d+),Y=(-?\d+)\}$");
                point = match.Success ? new Point(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value)) : (Point)value;
            }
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
