/*
 * Reminder request body that adds a date to the shared identifiers.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class Reminder : Dto
    {
        [DataMember(Name = "date")]
        public DateTime Date { get; set; }
    }
}
