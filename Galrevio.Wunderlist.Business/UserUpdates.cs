/*
 * Registers itself with the persister as a source of user updates when constructed with one.
 */
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
    public class UserUpdates : EntityUpdates<User>
    {
        public UserUpdates(ContinuousPersister persister)
        {
            persister.AddSource(this);
        }

        /// <summary>
        /// This constructor skips registration, so nothing is persisted.
        /// </summary>
        [System.Obsolete("For unit tests.")]
        public UserUpdates()
        {
        }
    }
}
