/*
 * Binds the base properties node to a VisualLogFile and adds no accessors of its own.
 */
using System.Xml;

namespace TA.Core.CommonFiles.VisualLog
{
    public sealed class VisualLogProperties : AbstractProperties
    {
        public VisualLogProperties(VisualLogFile generalFile, XmlNode node) :
            base(generalFile, node)
        { }
    }
}
