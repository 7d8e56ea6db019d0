/*
 * Typed response handler that builds on the untyped one. It stores one response, returning the
 * entity, or many; ignoreIfOutdated defaults to false. TResponse is contravariant, so a handler
 * for a base response type can stand in for a derived one.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public interface ISyncResponseHandler<TEntity, in TResponse> : ISyncResponseHandler
        where TEntity : JournalingObject
        where TResponse : DtoResponse
    {
        void Store(IEnumerable<TResponse> responses, bool ignoreIfOutdated = false);
        TEntity Store(TResponse response, bool ignoreIfOutdated = false);
        void UpdateEntity(TEntity entity, TResponse response);
    }
}
