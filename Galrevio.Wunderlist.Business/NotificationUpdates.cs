/*
 * Update feed for notifications that, when built with a persister, registers itself with that
 * persister as a source.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
    public class NotificationUpdates : EntityUpdates<Notification>
    {
        public NotificationUpdates(ContinuousPersister persister)
        {
            persister.AddSource(this);
        }

        [Obsolete("For unit tests.")]
        public NotificationUpdates() { }
    }
}
