using System.Collections;
using System.Collections.ObjectModel;

namespace Galrevio.Wunderlist.Business.Entities
{
    public static class CollectionExtensions
    {
        extension<T>(Collection<T> collection)
        {
            /// <summary>
            /// The lock object of the collection, which Collection&lt;T&gt; keeps behind ICollection.
            /// </summary>
            public object SyncRoot
            {
                get { return ((ICollection)collection).SyncRoot; }
            }
        }
    }
}
