/*
 * Base for handlers that apply API response DTOs to journaling entities. Subclasses supply storing
 * and the typed update. The non-generic CanUpdateEntity and UpdateEntity let code holding
 * base-typed objects choose a matching handler and forward to the typed overload.
 */
using System;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public abstract class SyncResponseHandler<TEntity, TResponse> : ISyncResponseHandler<TEntity, TResponse>, ISyncResponseHandler
        where TEntity : JournalingObject
        where TResponse : DtoResponse
    {
        public abstract void Store(System.Collections.Generic.IEnumerable<TResponse> responses, bool ignoreIfOutdated = false);
        public abstract TEntity Store(TResponse response, bool ignoreIfOutdated = false);

        public abstract void UpdateEntity(TEntity entity, TResponse response);
        public bool CanUpdateEntity(JournalingObject entity, DtoResponse response)
        {
            return entity is TEntity && response is TResponse;
        }

        public void UpdateEntity(JournalingObject entity, DtoResponse response)
        {
            // A type mismatch throws InvalidOperationException before the casts run, so callers
            // should check CanUpdateEntity first.
            if(!CanUpdateEntity(entity, response))
                throw new InvalidOperationException();

            UpdateEntity((TEntity) entity, (TResponse) response);
        }
    }
}
