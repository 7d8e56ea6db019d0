/*
 * Untyped pair of calls: test whether a response can update an entity, then apply it.
 */
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface ISyncResponseHandler
    {
        bool CanUpdateEntity(JournalingObject entity, DtoResponse response);
        void UpdateEntity(JournalingObject entity, DtoResponse response);
    }
}
