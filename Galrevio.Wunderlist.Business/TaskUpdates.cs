/*
 * Update stream for tasks that adds itself as a source of the continuous persister on
 * construction; the parameterless form skips that.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business
{
    public class TaskUpdates : EntityUpdates<Task>
    {
        public TaskUpdates(ContinuousPersister persister)
        {
            persister.AddSource(this);
        }

        [Obsolete("For unit tests.")]
        public TaskUpdates() { }
    }
}
