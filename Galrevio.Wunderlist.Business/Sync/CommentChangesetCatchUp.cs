/*
 * Hands out the chatter client's comment changesets and keeps the id of the last one handled in
 * SyncSettings. LastChangeset reads and writes SyncSettings.LastCommentsChangeset directly, with
 * no copy held here.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    /// <summary>
    /// Supplies the comment changeset feed for catching up after missed realtime updates.
    /// </summary>
    public class CommentChangesetCatchUp : IChangesetCatchUp
    {
        private readonly IChatterClient _chatterClient;
        private readonly SyncSettings _syncSettings;

        public CommentChangesetCatchUp(IRestClientProvider provider, ISettingsProvider settings)
        {
            // Both dependencies are taken once, in the constructor. A client or settings object
            // the providers return later is not seen by this instance.
            _chatterClient = provider.ChatterClient;
            _syncSettings = settings.SyncSettings;
        }

        public string LastChangeset
        {
            get { return _syncSettings.LastCommentsChangeset; }
            set { _syncSettings.LastCommentsChangeset = value; }
        }

        public Task<ChangesetResponse[]> GetChangesetsAsync(string lastId)
        {
            return _chatterClient.GetChangesetsAsync(lastId);
        }
    }
}
