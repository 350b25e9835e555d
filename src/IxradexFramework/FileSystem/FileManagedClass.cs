using System.Collections.Generic;

namespace IxradexFramework.FileSystem
{
    /// <summary>
    /// An object kept in a save file by FileManager: it gives its values in a fixed order
    /// and takes the same list back, in the same order, when the file is loaded.
    /// </summary>
    public abstract class FileManagedClass
    {
        public abstract List<FileManagerData> ConvertToSaveData();

        public abstract void LoadFromSaveData(List<FileManagerData> datas);
    }
}
