namespace TA.Core.Scripting
{
    /// <summary>
    /// An image that a task refers to, kept as its text.
    /// </summary>
    internal class ImageResource
    {
        private string data;

        internal ImageResource(string data)
        {
            this.data = data;
        }

        internal string Data
        {
            get { return data; }
        }
    }
}
