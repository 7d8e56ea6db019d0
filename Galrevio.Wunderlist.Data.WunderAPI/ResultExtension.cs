/*
 * Extension methods that check the per-item HTTP statuses of a batch response. EnsureSuccess walks
 * the results in order and throws on the first failing item. The overload that takes a
 * BatchOperation picks a looser check for deletes. Succeeded answers the same question without
 * throwing.
 */
using System.Linq;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public static class ResultExtension
    {
        public static void EnsureSuccess(this BatchResponse response, BatchOperation operation)
        {
            // Deleting something already gone is tolerated: a 404 item passes here, but it would
            // throw through EnsureSuccess.
            if (operation is DeleteBatchOperation)
            {
                response.EnsureSuccessOrNotFound();
            }
            else
            {
                response.EnsureSuccess();
            }
        }

        public static void EnsureSuccess(this BatchResponse response)
        {
            response.Results.EnsureSuccess();
        }

        public static void EnsureSuccess(this BatchResponseItem[] items)
        {
            foreach (BatchResponseItem item in items)
            {
                item.EnsureSuccess();
            }
        }

        public static void EnsureSuccess(this BatchResponseItem item)
        {
            item.Status.EnsureSuccess();
        }

        public static void EnsureSuccessOrNotFound(this BatchResponse response)
        {
            response.Results.EnsureSuccessOrNotFound();
        }

        public static void EnsureSuccessOrNotFound(this BatchResponseItem[] items)
        {
            foreach (BatchResponseItem item in items)
            {
                item.EnsureSuccessOrNotFound();
            }
        }

        public static void EnsureSuccessOrNotFound(this BatchResponseItem item)
        {
            // Any non-success status other than NotFound throws an HttpStatusCodeException that
            // carries the item's status.
            if (!item.Succeeded() && item.Status != System.Net.HttpStatusCode.NotFound)
            {
                throw new HttpStatusCodeException(item.Status);
            }
        }

        public static bool Succeeded(this BatchResponse response)
        {
            return response.Results.Succeeded();
        }

        public static bool Succeeded(this BatchResponseItem[] items)
        {
            // All returns true for an empty array, so a batch with no results counts as succeeded,
            // and the EnsureSuccess loops also pass.
            return items.All(item => item.Succeeded());
        }

        public static bool Succeeded(this BatchResponseItem item)
        {
            return item.Status.Success();
        }
    }
}
