using System;
using TA.Core.CommonFiles.Avatar;
using System.Drawing;
using Loader;
using static TA.Core.Shared.Enums;

namespace TA.Core.CommonFiles.Avatar
{
    /// <summary>
    /// The avatar entry object, the element holds the windows descriptive information
    /// </summary>
    public sealed class Avatar : AbstractEntry
    {
        #region Constants

        /// <summary>
        /// types of avatars
        /// </summary>
        public enum AvatarTypes
        {
            Window,
            Object
        }

        /// <summary>
        /// scopes of avatars
        /// </summary>
        public enum Scopes
        {
            Local,
            Global
        }
        #endregion

        private string[] values;

        #region public methods & parameters

        /// <summary>
        /// Gets and sets the avatar ID
        /// </summary>
        public string ID
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31070)); }
            set { SetElement(PayloadLoader.DecryptString(31078), value); }
        }

        /// <summary>
        /// Gets and sets the update ID
        /// </summary>
        public string UpdateID
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31086)); }
            set { SetElement(PayloadLoader.DecryptString(31098), value); }
        }

        /// <summary>
        /// Gets and sets the avatar name
        /// </summary>
        public string Name
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31110)); }
            set { SetElement(PayloadLoader.DecryptString(31120), value); }
        }

        /// <summary>
        /// the avatar type
        /// </summary>
        public AvatarTypes Type
        {
            // No fallback here: an empty or unknown stored value makes Enum.Parse throw.
            get { return (AvatarTypes)Enum.Parse(typeof(AvatarTypes), GetElement(PayloadLoader.DecryptString(31130))); }
            set { SetElement(PayloadLoader.DecryptString(31140), value.ToString()); }
        }

        public string ApplicationType
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31150)); }
            set { SetElement(PayloadLoader.DecryptString(31166), value); }
        }

        /// <summary>
        /// the avatar scope
        /// </summary>
        public Scopes Scope
        {
            // No fallback here: an empty or unknown stored value makes Enum.Parse throw.
            get { return (Scopes)Enum.Parse(typeof(Scopes), base.GetElement(PayloadLoader.DecryptString(31182))); }
            set { SetElement(PayloadLoader.DecryptString(31194), value.ToString()); }
        }

        /// <summary>
        /// Gets/Sets the technology define in the catalog the avatar belongs to.
        /// </summary>
        public string Technology
        {
            get { return GetElement(PayloadLoader.DecryptString(31206)); }
            set { SetElement(PayloadLoader.DecryptString(31218), value); }
        }

        /// <summary>
        /// Gets/Sets the Automation platform for this avatar.
        /// </summary>
        public string Platform
        {
            get { return GetElement(PayloadLoader.DecryptString(31230)); }
            set { SetElement(PayloadLoader.DecryptString(31240), value); }
        }

        /// <summary>
        /// gets/sets the application path to recover its window
        /// </summary>
        public string ApplicationPath
        {
            get { return GetElement(PayloadLoader.DecryptString(31250)); }
            set { SetElement(PayloadLoader.DecryptString(31266), value); }
        }

        /// <summary>
        /// Gets and sets the window handle
        /// </summary>
        public IntPtr WindowHandle
        {
            // The handle is stored as its decimal text and read back as a long, so a 64-bit handle
            // round-trips.
            get { return new IntPtr(base.GetElementAsLong(PayloadLoader.DecryptString(31282))); }
            set { SetElement(PayloadLoader.DecryptString(31294), value.ToString()); }
        }

        /// <summary>
        /// Gets and sets the window title
        /// </summary>
        public string WindowTitle
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31306)); }
            set { SetElement(PayloadLoader.DecryptString(31318), value); }
        }

        /// <summary>
        /// Gets and sets the window class
        /// </summary>
        public string WindowClass
        {
            get { return base.GetElement(PayloadLoader.DecryptString(31330)); }
            set { SetElement(PayloadLoader.DecryptString(31342), value); }
        }

        /// <summary>
        /// Gets and sets the window top location
        /// </summary>
        public int WindowTop
        {
            get { return GetElementAsInteger(PayloadLoader.DecryptString(31354)); }
            set { SetElement(PayloadLoader.DecryptString(31366), value.ToString()); }
        }

        /// <summary>
        /// Gets and sets the left location
        /// </summary>
        public int WindowLeft
        {
            get { return GetElementAsInteger(PayloadLoader.DecryptString(31378)); }
            set { SetElement(PayloadLoader.DecryptString(31390), value.ToString()); }
        }

        /// <summary>
        /// Gets and sets the width
        /// </summary>
        public int WindowWidth
        {
            get { return GetElementAsInteger(PayloadLoader.DecryptString(31402)); }
            set { SetElement(PayloadLoader.DecryptString(31414), value.ToString()); }
        }

        /// <summary>
        /// Gets and sets the height
        /// </summary>
        public int WindowHeight
        {
            get { return GetElementAsInteger(PayloadLoader.DecryptString(31426)); }
            set { SetElement(PayloadLoader.DecryptString(31438), value.ToString()); }
        }

        /// <summary>
        /// Gets and sets the window state
        /// </summary>
        public WindowStates WindowState
        {
            // No fallback here: an empty or unknown stored value makes Enum.Parse throw.
            get { return (WindowStates)Enum.Parse(typeof(WindowStates), GetElement(PayloadLoader.DecryptString(31450))); }
            set { SetElement(PayloadLoader.DecryptString(31462), value.ToString()); }
        }

        /// <summary>
        /// Gets the image ID associate with the avatar thumbnail
        /// </summary>
        public string ImageID
        {
            // Read-only; the id is written as a side effect of setting Image.
            get { return GetElement(PayloadLoader.DecryptString(31474)); }
        }

        /// <summary>
        /// Gets and sets the avatar image object
        /// </summary>
        public Image Image
        {
            get { return GetElementAsImage(PayloadLoader.DecryptString(31484)); }
            set { SetElementAsImage(PayloadLoader.DecryptString(31494), value); }
        }

        /// <summary>
        /// Gets the node ID associate with this avatar
        /// </summary>
        public string RootNodeID
        {
            // Read-only; the id is written when RootNode is set through SetObjectNode.
            get { return GetElement(PayloadLoader.DecryptString(31504)); }
        }

        /// <summary>
        /// Gets and sets the root node element
        /// </summary>
        public ObjectNode RootNode
        {
            get { return GetObjectNode(PayloadLoader.DecryptString(31516)); }
            set { SetObjectNode(PayloadLoader.DecryptString(31528), value); }
        }

        /// <summary>
        /// Gets and sets the window title properties container ID
        /// </summary>
        public string WindowTitleID
        {
            get { return GetElement(PayloadLoader.DecryptString(31540)); }
            set { SetElement(PayloadLoader.DecryptString(31552), value); }
        }


        /// <summary>
        /// gets the objectnode object associated with the given element
        /// </summary>
        /// <param name="name">the element name</param>
        /// <returns>the object node associated with the given element</returns>
        private ObjectNode GetObjectNode(string name)
        {
            // The element holds only the id of a node kept in the container file; the node itself
            // lives there.
            string val = GetElement(name);

            // test the value
            if (!string.IsNullOrEmpty(val))
            {
                // get the referenced object 
                return containerFile.GetObjectNode(val);
            }

            // no value or the object doesn't exist
            return null;
        }

        /// <summary>
        /// sets the objectnode object
        /// </summary>
        /// <param name="name">the element name</param>
        /// <param name="val">the referenced objectnode</param>
        private void SetObjectNode(string name, ObjectNode val)
        {
            // remove the old resource control if exists
            String oldVal = GetElement(name);

            // test the value
            if (!String.IsNullOrEmpty(oldVal))
            {
                // remove the old resource
                containerFile.RemoveResource(oldVal);
            }
            // set the new value
            SetElement(name, containerFile.SetObjectNode(val));
        }

        /// <summary>
        /// The parser of the object
        /// </summary>
        public Avatar(AvatarFile file, System.Xml.XmlNode node)
            : base(file, node)
        {
        }
        #endregion
    }
}
