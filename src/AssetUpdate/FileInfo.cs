namespace AssetUpdate
{
    /// <summary>
    /// A resource file, known by its name.
    /// </summary>
    public class FileInfo
    {
        public string Name
        {
            get;
            set;
        }
    }
}
