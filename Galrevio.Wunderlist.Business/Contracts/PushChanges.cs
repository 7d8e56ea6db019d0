/*
 * Carries journaling objects to the visitor's PushChanges overload. Items holds the sequence as
 * passed, so a lazy query is evaluated only when the visitor enumerates it.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public class PushChanges : SyncRequest
    {
        public PushChanges(IEnumerable<JournalingObject> items)
        {
            Items = items;
        }

        public IEnumerable<JournalingObject> Items { get; private set; }

        protected override void Dispatch(ISyncRequestVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
