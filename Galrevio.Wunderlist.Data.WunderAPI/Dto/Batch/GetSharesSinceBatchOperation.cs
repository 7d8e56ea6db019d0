/*
 * The GET of "me/shares" narrowed by "since", which is either a stored fingerprint string or Unix
 * seconds from a DateTime; tagged GetShares like the full fetch.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetSharesSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetSharesSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/shares")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetSharesSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/shares")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetShares;
        }
    }
}
