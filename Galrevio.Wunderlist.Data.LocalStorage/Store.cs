using Galrevio.Wunderlist.Business.Entities;

namespace Galrevio.Wunderlist.Data.LocalStorage
{
    /// <summary>
    /// Everything kept on disk, written as one XML document.
    /// </summary>
    public class Store : IStore
    {
        public Store()
        {
            User = new User();
            Workspace = new Workspace();
            UserSettings = new UserSettings();
            SyncSettings = new SyncSettings();
            WindowLocations = new WindowLocations();
        }

        public User User { get; set; }
        public Workspace Workspace { get; set; }
        public UserSettings UserSettings { get; set; }
        public SyncSettings SyncSettings { get; set; }
        public WindowLocations WindowLocations { get; set; }
        public string DataVersion { get; set; }

        /// <summary>
        /// Gives every list, and through it every task, the user's id.
        /// </summary>
        public void SetUserID(string userId)
        {
            foreach (TaskList list in Workspace.TaskLists)
            {
                list.SetUserID(userId);
            }
        }

        public void Reset()
        {
            User.Reset();
            Workspace.Reset();
            UserSettings.Reset();
            SyncSettings.Reset();
        }
    }
}
