/*
 * Subscription product attached to a user: id, expiry, cancel and recurring flags, value, payment
 * provider, manage link, membership, and an optional admin with id and name.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Product
    {
        [DataContract]
        public class ProductAdmin
        {
            [DataMember(Name = "id")]
            public string Id { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Known provider strings; Provider is a plain string, so a value outside this set still
        /// deserializes and must be compared as text.
        /// </summary>
        public static class PaymentProvider
        {
            public const string iOSAppStore = "ios_app_store";
            public const string MacAppStore = "mac_app_store";
            public const string GooglePlay = "google_play";
            public const string Adyen = "adyen";
            public const string Telekom = "telekom";
        }

        [DataMember(Name = "product_id")]
        public string ProductId { get; set; }
     
        /// <summary>
        /// Non-nullable, so a missing expires_at leaves DateTime.MinValue, while ExpiredAt stays
        /// null when absent.
        /// </summary>
        [DataMember(Name = "expires_at")]
        public DateTime ExpiresAt { get; set; }
     
        [DataMember(Name = "expired_at")]
        public DateTime? ExpiredAt { get; set; }
     
        [DataMember(Name = "canceled")]
        public bool Canceled { get; set; }
     
        [DataMember(Name = "value")]
        public string Value { get; set; }
     
        [DataMember(Name = "provider")]
        public string Provider { get; set; }

        [DataMember(Name = "manage_link")]
        public string ManageLink { get; set; }

        [DataMember(Name = "recurring")]
        public bool Recurring { get; set; }

        /// <summary>
        /// Nullable, so null means the key was absent rather than false.
        /// </summary>
        [DataMember(Name = "is_member")]
        public bool? IsMember { get; set; }

        [DataMember(Name = "admin")]
        public ProductAdmin Admin { get; set; }
    }
}
