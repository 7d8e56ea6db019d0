/*
 * Request body naming one recipient, typed as the abstract Recipient so any subclass fits.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Share
    {
        [DataMember(Name = "recipient")]
        public Recipient Recipient { get; set; }
    }
}
