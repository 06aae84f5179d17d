/*
 * Plain tree of named nodes, each holding its children in Nodes and a link back to its parent.
 * Children are created and linked through AddChildNode, and Remove detaches a node from its
 * parent's list.
 */
using System.Collections.Generic;

namespace TA.Core.Shared
{
    public class MyTreeNode
    {
        public string Name;
        public string Text;
        public int ImageIndex;
        public int SelectedImageIndex;
        public string Tag;

        public List<MyTreeNode> Nodes;
        public MyTreeNode ParentNode;

        /// <summary>
        /// Starts as a root with no parent; ImageIndex and SelectedImageIndex keep their default 0.
        /// </summary>
        public MyTreeNode(string name, string caption)
        {
            Name = name;
            Text = caption;
            Nodes = new List<MyTreeNode>();
            ParentNode = null;
        }

        public MyTreeNode(string name, string caption, int imageIndex)
        {
            Name = name;
            Text = caption;
            ImageIndex = imageIndex;
            Nodes = new List<MyTreeNode>();
            ParentNode = null;
        }

        public MyTreeNode AddChildNode(string name, string caption)
        {
            MyTreeNode childNode = new MyTreeNode(name, caption);
            childNode.ParentNode = this;
            Nodes.Add(childNode);
            // The child just added is last in Nodes, so this returns the new child.
            return Nodes[Nodes.Count - 1];
        }

        public MyTreeNode AddChildNode(string name, string caption, int imageIndex)
        {
            MyTreeNode childNode = new MyTreeNode(name, caption, imageIndex);
            childNode.ParentNode = this;
            Nodes.Add(childNode);
            return Nodes[Nodes.Count - 1];
        }

        public void Remove()
        {
            if (ParentNode != null)
            {
                // Only unlinks from the parent's list; the node's own ParentNode and its subtree
                // stay as they are, and a root is left untouched.
                ParentNode.Nodes.Remove(this);
            }
        }
    }
}
