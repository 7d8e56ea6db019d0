/*
 * Builds a POST to "me/lists" that creates a list, either from a List's title, local identifier
 * and remote id or from a ready parameter dictionary; both forms add type "List".
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class CreateListBatchOperation : ParametrizedBatchOperation
    {
        public CreateListBatchOperation(List list)
            : base(BatchMethodType.POST, "me/lists")
        {
            this.Parameters.Add("title", list.Title);
            this.Parameters.Add("local_identifier", list.LocalIdentifier);
            this.Parameters.Add("id", list.RemoteID);
            this.Parameters.Add("type", "List");
        }

        public CreateListBatchOperation(Dictionary<string,object> dict)
            : base(BatchMethodType.POST, "me/lists", dict)
        {
            // This adds to the caller's own dictionary, and Add throws if it already has a "type"
            // key.
            this.Parameters.Add("type", "List");
        }
    }
}
