/*
 * Serializes objects of type T to and from a file with XmlSerializer. When the format asks for
 * compression, a GZipStream sits between the file and the serializer. Load and Save share Wrap to
 * pick that layer.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    /// <summary>
    /// Reads and writes an object as an XML document, gzip-compressed for XML_COMPRESSED.
    /// </summary>
    public static class EntityUtils<T>
    {
        /// <summary>
        /// Each closed EntityUtils&lt;T&gt; has its own static field, so one serializer is built
        /// per T.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(T));

        public static T Load(string path, Format format)
        {
            using (Stream file = File.OpenRead(path))
            using (Stream stream = Wrap(file, format, CompressionMode.Decompress))
            {
                return (T)Serializer.Deserialize(stream);
            }
        }

        public static void Save(T entity, string path, Format format)
        {
            // File.Create truncates an existing file. The gzip stream is disposed before the file,
            // which flushes its last block first.
            using (Stream file = File.Create(path))
            using (Stream stream = Wrap(file, format, CompressionMode.Compress))
            {
                Serializer.Serialize(stream, entity);
            }
        }

        private static Stream Wrap(Stream file, Format format, CompressionMode mode)
        {
            switch (format)
            {
                case Format.XML_DOCUMENT:
                    return file;
                case Format.XML_COMPRESSED:
                    return new GZipStream(file, mode);
                default:
                    throw new NotSupportedException(format.ToString());
            }
        }
    }
}
