/*
 * Data contract for a subscription request to the payment server. Its four string properties
 * serialize under lowercase names such as locale and currency.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.Payment.Dto
{
    [DataContract]
    public class Subscription
    {
        [DataMember(Name = "locale")]
        public string Locale { get; set; }

        [DataMember(Name = "product")]
        public string Product { get; set; }

        [DataMember(Name = "currency")]
        public string Currency { get; set; }

        [DataMember(Name = "platform")]
        public string Platform { get; set; }
    }
}
