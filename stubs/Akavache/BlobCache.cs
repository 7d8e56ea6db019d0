// Stand-in for the Akavache package (a key/value blob cache), which no registry here serves.
// It holds only what the project's code calls: the cache is emptied when the user's data is
// wiped.
namespace Akavache
{
    public interface IBlobCache
    {
        void InvalidateAll();
    }

    /// <summary>
    /// The code stores no blobs, so this cache holds none and emptying it has nothing to do.
    /// </summary>
    public class InMemoryBlobCache : IBlobCache
    {
        public void InvalidateAll()
        {
        }
    }
}
