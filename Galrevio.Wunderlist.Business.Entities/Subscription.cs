/*
 * Data holder for a subscription: product, payment provider, renewal and cancellation state, and
 * membership.
 */
using System;
using System.Xml.Serialization;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Subscription
    {
        public string ProductId { get; set; }
        public DateTime ExpiresAt { get; set; }
        public DateTime? ExpiredAt { get; set; }
        public bool Canceled { get; set; }
        public string Value { get; set; }
        public PaymentProvider Provider { get; set; }
        public string ManageLink { get; set; }
        public bool Recurring { get; set; }
        public bool IsMember { get; set; }
        public string Admin { get; set; }
        public string AdminId { get; set; }

        [XmlIgnore]
        public bool IsExpired
        {
            // Expired means only that ExpiredAt is set; a past ExpiresAt alone does not count, and
            // XmlIgnore keeps this derived flag out of serialized output.
            get { return ExpiredAt.HasValue; }
        }
    }
}
