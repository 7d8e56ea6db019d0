/*
 * The same GET of "me/friends", narrowed by a "since" parameter. That value is either a
 * fingerprint string kept from an earlier Update or Unix seconds computed from a DateTime. It is
 * tagged GetFriends like the full fetch.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetFriendsSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetFriendsSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/friends")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetFriendsSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/friends")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetFriends;
        }
    }
}
