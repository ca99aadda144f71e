/*
 * Store writes the whole object and Get reads it back, so the file holds only the last stored
 * object; Exists decides between reading and returning null.
 */
using System.IO;
using Data.Dao;
using Garvotor.Json;

namespace Assets.Scripts.Data.Dao
{
    /// <summary>
    /// Keeps one object in a binary file: its JSON text, length-prefixed.
    /// </summary>
    public class BinaryStorageDao<T> : IStorageDao<T> where T : class
    {
        private readonly string _filePath;

        public BinaryStorageDao(string filePath)
        {
            _filePath = filePath;
        }

        public void Store(T objectToStore)
        {
            var directory = Path.GetDirectoryName(_filePath);
            // Creates missing parent folders first; a bare file name has no directory and skips
            // this step.
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            // File.Create truncates the old file, and Write(string) puts the length before the
            // UTF-8 text, which ReadString in Get expects.
            using (var writer = new BinaryWriter(File.Create(_filePath)))
                writer.Write(JsonUtils.ToJson(objectToStore));
        }

        /// <summary>
        /// null when nothing is stored.
        /// </summary>
        public T Get()
        {
            if (!Exists()) return null;
            using (var reader = new BinaryReader(File.OpenRead(_filePath)))
                return JsonUtils.ToObject<T>(reader.ReadString());
        }

        public void Delete()
        {
            if (Exists()) File.Delete(_filePath);
        }

        public bool Exists()
        {
            return File.Exists(_filePath);
        }
    }
}
