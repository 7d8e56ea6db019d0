/*
 * One batch step: an HTTP verb and a URL, with the verb sent as its enum name.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch
{
    [DataContract]
    public class BatchOperation
    {
        [IgnoreDataMember]
        public BatchMethodType Method { get; set; }

        /// <summary>
        /// Method is ignored by the serializer and travels as text instead. Enum.GetName gives null
        /// for an undefined value, and Enum.Parse throws on an unknown or differently cased name.
        /// </summary>
        [DataMember(Name = "method")]
        public string MethodAsString
        {
            get { return Enum.GetName(typeof(BatchMethodType), Method); }
            set { Method = (BatchMethodType)Enum.Parse(typeof(BatchMethodType), value); }
        }

        [DataMember(Name = "url")]
        public string Url { get; set; }

        public BatchOperation()
        {

        }

        public BatchOperation(BatchMethodType batchMethod, string url)
        {
            Method = batchMethod;
            Url = url;
        }

        /// <summary>
        /// The base class always throws; only derived classes that override this give an answer.
        /// </summary>
        public virtual OperationType GetOperationType()
        {
            throw new NotSupportedException("Calling this function is only supported by some derived classes!");
        }
    }
}
