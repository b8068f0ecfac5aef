/*
 * Serializes any object to JSON with Newtonsoft.Json and writes it as one line to the given file
 * path, replacing whatever the file held. Load reads a stream to its end, and its reader disposes
 * the stream.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace SplitTheBill.Infrastructure
{
    public class LocalBinaryDatabase
    {
        public static readonly LocalBinaryDatabase Instance = new LocalBinaryDatabase();

        public void Load(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                var content = reader.ReadToEnd();
            }
        }

        public void Save(string file, object @object)
        {
            var json = JsonConvert.SerializeObject(@object);
            using (var writer = new StreamWriter(file))
            {
                writer.WriteLine(json);
            }
        }
    }
}
