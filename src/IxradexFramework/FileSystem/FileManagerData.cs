namespace IxradexFramework.FileSystem
{
    /// <summary>
    /// One typed value of a save record. DataValue holds the CLR type of its tag
    /// (Int16 - short, Int32 - int, Single - float, Boolean - bool, String - string).
    /// </summary>
    public class FileManagerData
    {
        public FileManagerTypes DataType { get; private set; }
        public object DataValue { get; private set; }

        public FileManagerData(FileManagerTypes dataType, object dataValue)
        {
            DataType = dataType;
            DataValue = dataValue;
        }
    }
}
