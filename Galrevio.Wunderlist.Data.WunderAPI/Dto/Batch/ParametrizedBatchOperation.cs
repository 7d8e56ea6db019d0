/*
 * The base for batch operations that carry a parameter dictionary, serialized under the
 * data-contract name "params". Subclasses add their entries through Parameters once the base
 * constructor has set the method and url.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    [DataContract]
    public class ParametrizedBatchOperation : BatchOperation
    {
        /// <summary>
        /// Starts empty so that subclasses can Add without checks. The constructor that takes a
        /// dictionary replaces it with the caller's own instance rather than a copy, and setting
        /// null makes any later Add throw.
        /// </summary>
        private Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public ParametrizedBatchOperation()
            : base()
        {

        }

        public ParametrizedBatchOperation(BatchMethodType batchMethod, string url)
            : base(batchMethod, url)
        {

        }

        public ParametrizedBatchOperation(BatchMethodType batchMethod, string url, Dictionary<string, object> dict)
            : base(batchMethod, url)
        {
            this.Parameters = dict;
        }

        [DataMember(Name="params")]
        public Dictionary<string, object> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

    }
}
