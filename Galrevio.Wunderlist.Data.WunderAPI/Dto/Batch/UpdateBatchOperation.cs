/*
 * A generic PUT to "/" plus an id, whose parameters are the caller's dictionary used as it is.
 */
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    public class UpdateBatchOperation : ParametrizedBatchOperation
    {
        public UpdateBatchOperation(string id, Dictionary<string,object> dict)
            : base(BatchMethodType.PUT, "/" + id, dict)
        { 
        }
    }
}
