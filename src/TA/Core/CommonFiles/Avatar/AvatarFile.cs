namespace TA.Core.CommonFiles.Avatar
{
    /// <summary>
    /// Class that represents an avatar file
    /// </summary>
    public sealed class AvatarFile : AbstractFile
    {
        private AvatarMetaInfo metaInfo;

        /// <summary>
        /// Gets or sets the MetaInfo of the avatar file.
        /// </summary>
        public AvatarMetaInfo MetaInfo
        {
            get { return metaInfo; }
            set { metaInfo = value; }
        }

        /// <summary>
        /// Creates an instance representing an avatar file on the specified path.
        /// </summary>
        /// <param name="filePath">The path to the file.</param>
        public AvatarFile(string filePath)
            : base(filePath, true)
        {
            metaInfo = new AvatarMetaInfo(this, Document.DocumentElement["MetaInfo"]);
        }
    }
}
