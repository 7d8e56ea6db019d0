/*
 * Lets file changesets be caught up: it fetches changesets after a given id from the file REST
 * client. It also reads and writes the last handled changeset id kept in the sync settings.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileChangesetCatchUp : IChangesetCatchUp
    {
        private readonly IFileClient _fileClient;
        private readonly SyncSettings _syncSettings;
        
        public FileChangesetCatchUp(IRestClientProvider provider, ISettingsProvider settings)
        {
            _fileClient = provider.FileClient;
            _syncSettings = settings.SyncSettings;
        }

        /// <summary>
        /// Holds no value of its own; reads and writes pass through to the SyncSettings object
        /// taken from the settings provider at construction.
        /// </summary>
        public string LastChangeset
        {
            get { return _syncSettings.LastChangeset; }
            set { _syncSettings.LastChangeset = value; }
        }

        public Task<ChangesetResponse[]> GetChangesetsAsync(string lastId)
        {
            return _fileClient.GetChangesetsAsync(lastId);
        }
    }
}
