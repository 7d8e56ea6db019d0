/*
 * Three strings returned for a signed request: date, authorization and address, the last read from
 * the key url.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class SignatureResponse
    {
        [DataMember(Name = "date")]
        public string Date { get; set; }

        [DataMember(Name = "authorization")]
        public string Authorization { get; set; }

        [DataMember(Name = "url")]
        public string Address { get; set; }
    }
}
