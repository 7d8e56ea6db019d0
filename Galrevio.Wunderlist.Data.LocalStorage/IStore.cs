using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    /// <summary>
    /// The objects of a store live as long as the store: Reset empties them in place.
    /// </summary>
    public interface IStore
    {
        User User { get; }
        Workspace Workspace { get; }
        UserSettings UserSettings { get; }
        SyncSettings SyncSettings { get; }
        WindowLocations WindowLocations { get; }
        string DataVersion { get; set; }

        void SetUserID(string userId);

        void Reset();
    }
}
