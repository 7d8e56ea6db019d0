/*
 * Groups window locations, user settings, sync settings and the current user behind one provider.
 */
using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Business.Contracts
{
    public interface ISettingsProvider
    {
        WindowLocations WindowLocations { get; }
        UserSettings UserSettings { get; }
        SyncSettings SyncSettings { get; }
        User User { get; }
    }
}
