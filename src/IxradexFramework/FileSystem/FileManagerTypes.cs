namespace IxradexFramework.FileSystem
{
    /// <summary>
    /// Type tag of a saved value; written to the file before the value itself.
    /// </summary>
    public enum FileManagerTypes : byte
    {
        Int16 = 0,
        Int32 = 1,
        Single = 2,
        Boolean = 3,
        String = 4
    }
}
