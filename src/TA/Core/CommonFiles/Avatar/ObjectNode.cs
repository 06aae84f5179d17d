using TA.Core.Shared;

namespace TA.Core.CommonFiles.Avatar
{
    /// <summary>
    /// A node of an avatar's object tree.
    /// </summary>
    public class ObjectNode : MyTreeNode
    {
        public ObjectNode(string name, string caption)
            : base(name, caption)
        {
        }
    }
}
