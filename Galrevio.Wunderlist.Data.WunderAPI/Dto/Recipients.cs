/*
 * Recipients is a list of share targets; each target derives from the abstract Recipient, which
 * sends its name under username, and adds its own key: id, email or facebook.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Recipients : List<Recipient>
    {
    }

    [DataContract]
    public abstract class Recipient
    {
        [DataMember(Name = "username")]
        public string Name { get; set; }
    }

    [DataContract]
    public class WunderlistRecipient : Recipient
    {
        /// <summary>
        /// Written out because the two-argument constructor would otherwise remove the implicit
        /// parameterless one.
        /// </summary>
        public WunderlistRecipient()
        {
        }

        public WunderlistRecipient(string name, string id)
        {
            Name = name;
            ID = id;
        }

        [DataMember(Name = "id")]
        public string ID { get; set; }
    }

    [DataContract]
    public class EmailRecipient : Recipient
    {
        public EmailRecipient()
        {
        }

        /// <summary>
        /// Leaves the inherited Name unset.
        /// </summary>
        public EmailRecipient(string email)
        {
            Email = email;
        }

        [DataMember(Name = "email")]
        public string Email { get; set; }
    }

    [DataContract]
    public class FacebookRecipient : Recipient
    {
        public FacebookRecipient()
        {
        }

        public FacebookRecipient(string name, string id)
        {
            Name = name;
            ID = id;
        }

        /// <summary>
        /// Same ID property name as WunderlistRecipient, but serialized under facebook instead of
        /// id.
        /// </summary>
        [DataMember(Name = "facebook")]
        public string ID { get; set; }
    }
}
