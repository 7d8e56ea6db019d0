/*
 * Two section shapes for an Update: ListSection is a List<T> that also carries the response
 * fingerprint, and ItemSection wraps a single item. Both implement ISection, so UpdateCreator can
 * return either one before casting.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class ListSection<T> : List<T>, ISection
    {
        public ListSection()
            : base()
        { }

        public ListSection(string fingerprint, IEnumerable<T> items)
            : base(items)
        {
            this.Fingerprint = fingerprint;
        }

        public string Fingerprint { get; set; }
    }

    public class ItemSection<T> : ISection
    {
        public ItemSection()
            : base()
        { }

        public ItemSection(T item)
        { 
            this.Item = item;
        }

        public T Item { get; set; }

        public string Fingerprint { get; set; }
    }
}
