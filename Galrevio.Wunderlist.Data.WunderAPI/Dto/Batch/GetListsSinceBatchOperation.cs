/*
 * The GET of "me/lists" narrowed by "since", which is either a stored fingerprint string or Unix
 * seconds from a DateTime; tagged GetLists like the full fetch.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetListsSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetListsSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/lists")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetListsSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/lists")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetLists;
        }
    }
}
