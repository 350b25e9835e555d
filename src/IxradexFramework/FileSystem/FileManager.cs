/*
 * Writes a list of objects into one binary file and reads it back into the same objects. The file
 * has no object count or names, so Load must get the same objects in the same order as Save. Each
 * object must also read its values in the order it wrote them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace IxradexFramework.FileSystem
{
    /// <summary>
    /// Keeps FileManagedClass objects in binary files in Application.persistentDataPath.
    /// A file holds its objects in list order; per object: the number of its values (Int32),
    /// then per value its type tag (byte) and the value (BinaryWriter encoding of its type).
    /// </summary>
    public static class FileManager
    {
        public static void Save(string fileName, List<FileManagedClass> objects)
        {
            // FileMode.Create empties an existing file first, so a save replaces the whole file
            // rather than appending to it.
            using (var stream = new FileStream(GetFilePath(fileName), FileMode.Create, FileAccess.Write))
            using (var writer = new BinaryWriter(stream))
            {
                // Objects are written back to back; the count before each one is the only boundary
                // Load has.
                foreach (var obj in objects)
                {
                    var datas = obj.ConvertToSaveData();
                    writer.Write(datas.Count);
                    foreach (var data in datas)
                    {
                        WriteData(writer, data);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the file back into the objects, in list order. When the file does not exist
        /// the objects keep the values they have.
        /// </summary>
        public static void Load(string fileName, List<FileManagedClass> objects)
        {
            string path = GetFilePath(fileName);
            if (!File.Exists(path))
            {
                return;
            }

            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (var reader = new BinaryReader(stream))
            {
                foreach (var obj in objects)
                {
                    // If the file has fewer records than the list has objects, ReadInt32 reaches
                    // the end and throws EndOfStreamException. Records after the last object are
                    // never read.
                    int count = reader.ReadInt32();
                    var datas = new List<FileManagerData>(count);
                    for (int i = 0; i < count; i++)
                    {
                        datas.Add(ReadData(reader));
                    }
                    // Each object gets only its own record; for example, a count of 3 gives it
                    // exactly the next three values.
                    obj.LoadFromSaveData(datas);
                }
            }
        }

        public static void Delete(string fileName)
        {
            string path = GetFilePath(fileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        private static string GetFilePath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName);
        }

        private static void WriteData(BinaryWriter writer, FileManagerData data)
        {
            // The tag goes first so that ReadData can pick the matching Read call before reading
            // the value.
            writer.Write((byte)data.DataType);
            switch (data.DataType)
            {
                case FileManagerTypes.Int16:
                    // The cast unboxes, so DataValue must hold exactly the tag's type. A boxed int
                    // tagged Int16 throws InvalidCastException instead of converting.
                    writer.Write((short)data.DataValue);
                    break;
                case FileManagerTypes.Int32:
                    writer.Write((int)data.DataValue);
                    break;
                case FileManagerTypes.Single:
                    writer.Write((float)data.DataValue);
                    break;
                case FileManagerTypes.Boolean:
                    writer.Write((bool)data.DataValue);
                    break;
                case FileManagerTypes.String:
                    // BinaryWriter writes a length prefix before the string; a null string throws
                    // ArgumentNullException.
                    writer.Write((string)data.DataValue);
                    break;
                default:
                    // This throws after the tag byte is written; the using blocks in Save still
                    // dispose the writer and the stream.
                    throw new NotSupportedException("FileManager: unknown data type " + data.DataType);
            }
        }

        private static FileManagerData ReadData(BinaryReader reader)
        {
            // Casting a byte to the enum never fails, so a tag outside 0–4 only shows up in the
            // default branch.
            var dataType = (FileManagerTypes)reader.ReadByte();
            switch (dataType)
            {
                case FileManagerTypes.Int16:
                    return new FileManagerData(dataType, reader.ReadInt16());
                case FileManagerTypes.Int32:
                    return new FileManagerData(dataType, reader.ReadInt32());
                case FileManagerTypes.Single:
                    return new FileManagerData(dataType, reader.ReadSingle());
                case FileManagerTypes.Boolean:
                    return new FileManagerData(dataType, reader.ReadBoolean());
                case FileManagerTypes.String:
                    return new FileManagerData(dataType, reader.ReadString());
                default:
                    throw new InvalidDataException("FileManager: unknown data type " + (byte)dataType);
            }
        }
    }
}
