/*
 * Keeps an in-memory list of entry objects in step with the child elements of one XML node. The
 * constructor wraps each existing child element through CreateEntryObject, which each subclass
 * supplies to build its own entry type. Add, Remove and Clear then change both the list and the
 * node, so list order follows element order as long as changes go through these methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TA.Core.CommonFiles.Avatar;
using TA.Core.CommonFiles.Report;
using TA.Core.CommonFiles.RunSuiteLog;
using TA.Core.CommonFiles.TestLog;

namespace TA.Core.CommonFiles
{
    public abstract class AbstractEntryList : ICollection<AbstractEntry>
    {
        #region Protected Fields

        private AbstractFile containerFile;
        protected XmlNode node;
        protected List<AbstractEntry> collection;
        #endregion

        /// <summary>
        /// Wraps each child element of the node in an entry; a null node gives an empty list.
        /// </summary>
        protected AbstractEntryList(AbstractFile containerFile, XmlNode node)
        {
            this.containerFile = containerFile;
            this.node = node;
            this.collection = new List<AbstractEntry>();
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Text, comment and whitespace nodes are skipped, so only elements become
                    // entries and Count counts elements only.
                    if (child.NodeType == XmlNodeType.Element)
                    {
                        this.collection.Add(CreateEntryObject(containerFile, child));
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// Called from the base constructor before the subclass constructor body runs, so an
        /// override must not rely on subclass fields.
        /// </summary>
        internal abstract AbstractEntry CreateEntryObject(AbstractFile containerFile, XmlNode node);

        #endregion

        #region ICollection<AbstractEntry> 成员

        public void Add(AbstractEntry item)
        {
            collection.Add(item);
            // The entry's node goes last under the node, matching its place at the end of the
            // list.
            node.AppendChild(item.Node);
        }
        
        public bool Contains(AbstractEntry item)
        {
            return collection.Contains(item);
        }

        public void CopyTo(AbstractEntry[] array, int arrayIndex)
        {
            collection.CopyTo(array, arrayIndex);
        }
        
        public bool Remove(AbstractEntry item)
        {
            // The XML node is removed first: if the entry's node is not a child of this node,
            // RemoveChild throws and the list is left unchanged.
            node.RemoveChild(item.Node);
            return collection.Remove(item);
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return collection == null ? null : collection.GetEnumerator();
        }

        #endregion

        #region IEnumerable<AbstractEntry> 成员

        IEnumerator<AbstractEntry> IEnumerable<AbstractEntry>.GetEnumerator()
        {
            return collection.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Removes every child node, including text or comments that never had an entry, then
        /// empties the list.
        /// </summary>
        public void Clear()
        {
            // Only the child nodes go; the node keeps its attributes.
            while (node.HasChildNodes)
                node.RemoveChild(node.FirstChild);
            collection.Clear();
        }
        
        #region Properties

        /// <summary>
        /// 文件条目数
        /// </summary>
        public Int32 Count
        {
            get { return collection.Count; }
        }

        /// <summary>
        /// 是否只读, 固定为false
        /// </summary>
        public Boolean IsReadOnly
        {
            get { return false; }
        }
        
        #endregion

        /// <summary>
        /// Read-only indexer; an index outside 0 to Count-1 throws as List does.
        /// </summary>
        public AbstractEntry this[int index]
        {
            get { return collection[index]; }
        }
    }
}
