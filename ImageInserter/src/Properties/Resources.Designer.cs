namespace ImageInserter.Properties
{
    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if(resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ImageInserter.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>The OPD user name sent with every request.</summary>
        internal static string ActionUUID
        {
            get { return ResourceManager.GetString("ActionUUID"); }
        }

        internal static string ThumbnailSize
        {
            get { return ResourceManager.GetString("ThumbnailSize"); }
        }

        /// <summary>The picture size that names the cached image file.</summary>
        internal static string FullSize
        {
            get { return ResourceManager.GetString("FullSize"); }
        }
    }
}
