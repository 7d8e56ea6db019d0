/*
 * Registers itself with the persister as a source of user-settings updates when constructed with
 * one.
 */
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business
{
    public class UserSettingsUpdates : EntityUpdates<UserSettings>
    {
        public UserSettingsUpdates(ContinuousPersister persister)
        {
            persister.AddSource(this);
        }

        /// <summary>
        /// This constructor skips registration, so nothing is persisted.
        /// </summary>
        [System.Obsolete("For unit tests.")]
        public UserSettingsUpdates()
        {
        }
    }
}
