/*
 * Reads and writes the whole Store as compressed XML through EntityUtils.
 */
using System.IO;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    public class CompressedXmlStoreSerializer : IStoreSerializer
    {
        private const Format SerializationFormat = Format.XML_COMPRESSED;        

        public virtual Store Load(string path)
        {
            // When no file exists yet, the method returns a fresh empty Store instead of failing,
            // so the first load needs no data file.
            if (!File.Exists(path))
            {
                return new Store();
            }

            return EntityUtils<Store>.Load(path, SerializationFormat);
        }

        public virtual void Save(Store store, string path)
		{
            EntityUtils<Store>.Save(store, path, SerializationFormat);
        }
    }
}
