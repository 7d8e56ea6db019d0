using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.Payment.Dto
{
    /// <summary>
    /// A product the payment server offers; the DataMember names are its JSON keys.
    /// </summary>
    [DataContract]
    public class Product
    {
        [DataMember(Name = "product_id")]
        public string ProductId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "package")]
        public string Package { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "memberships")]
        public int Memberships { get; set; }
    }
}
