/*
 * The GET of tasks narrowed by "since", which is either an opaque fingerprint string or Unix
 * seconds from a DateTime. It targets "me/tasks" or a url that the caller gives, and it is tagged
 * GetTasks.
 */
using System;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class GetTasksSinceBatchOperation : ParametrizedBatchOperation
    {
        public GetTasksSinceBatchOperation(string opaqueTimestamp)
            : base(BatchMethodType.GET, "me/tasks")
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        /// <summary>
        /// Here listId is used as the whole url, with no "/" or "/tasks" added, unlike
        /// GetTasksBatchOperation(listId).
        /// </summary>
        public GetTasksSinceBatchOperation(string listId, string opaqueTimestamp)
            : base(BatchMethodType.GET, listId)
        { 
            this.Parameters.Add("since", opaqueTimestamp);
        }

        public GetTasksSinceBatchOperation(DateTime since)
            : base(BatchMethodType.GET, "me/tasks")
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public GetTasksSinceBatchOperation(string listId, DateTime since)
            : base(BatchMethodType.GET, listId)
        { 
            this.Parameters.Add("since", UnixTime.ToSeconds(since));
        }

        public override OperationType GetOperationType()
        {
            return OperationType.GetTasks;
        }
    }
}
