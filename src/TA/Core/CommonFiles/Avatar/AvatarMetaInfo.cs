/*
 * Ties avatar meta information to an AvatarFile and its XML node, adding nothing beyond the base
 * class.
 */
using System.Xml;
using TA.Core.Shared;

namespace TA.Core.CommonFiles.Avatar
{
    public sealed class AvatarMetaInfo : AbstractMetaInfo
    {
        public AvatarMetaInfo(AvatarFile containerFile, XmlNode node)
            : base(containerFile, node)
        { 
        }
    }
}
