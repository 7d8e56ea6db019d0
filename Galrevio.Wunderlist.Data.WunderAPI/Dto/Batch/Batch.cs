/*
 * Data contract for a batch request: an ordered list of operations serialized as "ops", plus a
 * "sequential" flag that can only hold true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    [DataContract]
    public class Batch
    {
        /// <summary>
        /// This class does not enforce the limit; the constructors and the Operations setter accept
        /// any number of operations.
        /// </summary>
        public const int MaximumAllowedOperations = 50;

        protected List<BatchOperation> _operations = new List<BatchOperation>();

        [DataMember(Name = "ops")]
        public List<BatchOperation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        private bool _sequential = true;
        [DataMember(Name = "sequential")]
        public bool Sequential
        {
            get
            {
                return _sequential;
            }
            set
            {
                // Assigning false throws, so Sequential stays true; a payload whose "sequential"
                // is false also fails when it is deserialized.
                if (!value)
                {
                    throw new ArgumentException("Batch operations in a non sequential order are not supported!");
                }

                _sequential = value;
            }
        }

        public Batch()
        {
        }

        public Batch(BatchOperation operation)
        {
            _operations.Add(operation);
        }

        public Batch(IEnumerable<BatchOperation> operations)
        {
            _operations.AddRange(operations);
        }
    }
}
