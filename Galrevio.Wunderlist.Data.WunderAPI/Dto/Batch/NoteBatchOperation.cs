/*
 * A PUT to "/" + taskId that sets the note; an empty string is sent as null, so "" and null give
 * the same request.
 */
using System;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class NoteBatchOperation : ParametrizedBatchOperation
    {
        public NoteBatchOperation(string taskId, string note)
            : base(BatchMethodType.PUT, "/" + taskId)
        {
            if (!String.IsNullOrEmpty(note))
                this.Parameters.Add("note", note);
            else
                this.Parameters.Add("note", null);
        }
    }
}
