/*
 * Request body for accepting a share; the constructor stamps AcceptedAt with the current UTC time.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class AcceptShare
    {
        public AcceptShare()
        {
            AcceptedAt = DateTime.UtcNow;
        }

        [DataMember(Name = ("accepted_at"))]
        public DateTime AcceptedAt { get; set; }
    }
}
