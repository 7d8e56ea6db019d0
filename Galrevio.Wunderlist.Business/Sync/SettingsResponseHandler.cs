/*
 * Applies server user settings to the local UserSettings object, publishes the update, and renames
 * the workspace inbox when a custom inbox name is set.
 */
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class SettingsResponseHandler : ISettingsResponseHandler
    {
        private readonly IUpdates<UserSettings> _updates;
        private readonly Workspace _workspace;
        private readonly UserSettings _userSettings;

        public SettingsResponseHandler(ISettingsProvider settings, IUpdates<UserSettings> updates, IWorkspaceProvider workspace)
        {
            _userSettings = settings.UserSettings;
            _updates = updates;
            _workspace = workspace.Workspace;
        }

        public void Store(Data.WunderAPI.Dto.Settings settings)
        {
            // A null settings response changes nothing and publishes no update.
            if (settings != null)
            {
                _userSettings.ApplyValues(settings);
                _updates.Update(_userSettings);
                // An empty or missing inbox name leaves the current inbox title unchanged.
                if (!string.IsNullOrEmpty(_userSettings.InboxName))
                {
                    _workspace.GetInbox().ChangeTitle(_userSettings.InboxName);
                }
            }
        }
    }
}
