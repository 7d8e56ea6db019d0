// Stand-in for the Akavache package (a key/value blob cache), which no registry here serves.
// It holds only what the project's code calls: the cache is emptied when the user's data is
// wiped.
using System.Collections.Generic;

namespace Akavache
{
    public interface IBlobCache
    {
        void InvalidateAll();
    }

    /// <summary>
    /// Blobs by key, in memory.
    /// </summary>
    public class InMemoryBlobCache : IBlobCache
    {
        private readonly Dictionary<string, byte[]> _blobs = new Dictionary<string, byte[]>();

        public void InvalidateAll()
        {
            lock (_blobs)
            {
                _blobs.Clear();
            }
        }
    }
}
