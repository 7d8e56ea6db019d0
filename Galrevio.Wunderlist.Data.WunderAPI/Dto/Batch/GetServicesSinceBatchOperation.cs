/*
 * The GET of "me/services" narrowed by "since", which is either a stored fingerprint string or
 * Unix seconds from a DateTime; tagged GetServices like the full fetch.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetServicesSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetServicesSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/services")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetServicesSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/services")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetServices;
        }
    }
}
