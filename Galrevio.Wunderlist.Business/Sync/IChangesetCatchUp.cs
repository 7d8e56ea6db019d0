/*
 * Stores the last changeset id and fetches the changesets that came after a given id.
 */
using System.Threading.Tasks;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface IChangesetCatchUp
    {
        string LastChangeset { get; set; }
        Task<ChangesetResponse[]> GetChangesetsAsync(string lastId);
    }
}
