/*
 * Stores a single property value as an encrypted text file under the temporary directory, at a
 * path derived from the property ID by TemporaryPropertyPath. Both the root directory and the
 * file's own parent folder are created on demand, so callers need no setup beyond the constructor.
 */
using Newtonsoft.Json.Linq;
using System.IO;

namespace AlvaRix.Infrastructure
{
    using System.Runtime.ExceptionServices;
    using static Newtonsoft.Json.Formatting;

    class TemporaryFileWriter
    {
        string TemporaryFileDirectory { get; set; }

        public TemporaryFileWriter(string temporaryFileDirectory)
        {
            TemporaryFileDirectory = temporaryFileDirectory;
        }

        public void Write(string propertyName, object value)
        {
            IfNeedCreateTemporaryFileDirectory();

            var filePath = TemporaryPropertyPath.ConvertPathFromPropertyID(TemporaryFileDirectory, propertyName);


            // A null value writes nothing, and any existing file for that property is left as it
            // was.
            if(value == null)
            {
                return;
            }

            // The value is stored as its ToString text encrypted by IDKAESCryption, not as
            // serialized JSON.
            var text = IDKAESCryption.Encrypt(value.ToString());

            WriteTextFile(filePath, text);
        }

        void WriteJsonFile(string filePath, JObject json)
        {
            IfNeedCreateJsonFileDirectory(filePath);

            using (var sw = new StreamWriter(filePath))
            using (var writer = new Newtonsoft.Json.JsonTextWriter(sw))
            {
                writer.Formatting = Newtonsoft.Json.Formatting.Indented;
                json.WriteTo(writer);
            };
        }

        void WriteTextFile(string filePath, string text)
        {
            // IDs with several parts map to nested folders that may not exist yet, so the parent
            // is created before writing.
            IfNeedCreateJsonFileDirectory(filePath);

            // WriteAllText replaces any earlier content stored for the same property.
            File.WriteAllText(filePath, text);
        }

        void IfNeedCreateTemporaryFileDirectory()
        {
            if (Directory.Exists(TemporaryFileDirectory) == false)
            {
                Directory.CreateDirectory(TemporaryFileDirectory);
            }
        }

        void IfNeedCreateJsonFileDirectory(string filePath)
        {
            var directory = Path.GetDirectoryName(filePath);

            if (Directory.Exists(directory) == false)
            {
                Directory.CreateDirectory(directory);
            }
        }
    }

}
