/*
 * Adds the created, deleted and updated timestamps that response bodies share; each is nullable,
 * so a missing or null key leaves it null.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class DtoResponse : Dto
    {
        [DataMember(Name = "created_at")]
        public DateTime? CreatedAt { get; set; }

        [DataMember(Name = "deleted_at")]
        public DateTime? DeletedAt { get; set; }

        [DataMember(Name = "updated_at")]
        public DateTime? UpdatedAt { get; set; }
    }
}
