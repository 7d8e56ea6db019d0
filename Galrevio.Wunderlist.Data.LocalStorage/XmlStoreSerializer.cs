/*
 * Loads and saves a Store through EntityUtils, always in the XML_DOCUMENT format.
 */
using System.IO;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class XmlStoreSerializer : IStoreSerializer
    {
        private const Format SerializationFormat = Format.XML_DOCUMENT;


        public virtual Store Load(string path)
        {
            // A missing file yields a new Store instead of an exception.
            if (!File.Exists(path))
                return new Store();

            return EntityUtils<Store>.Load(path, SerializationFormat);
        }


        public virtual void Save(Store store, string path)
        {
            EntityUtils<Store>.Save(store, path, SerializationFormat);
        }
    }
}
