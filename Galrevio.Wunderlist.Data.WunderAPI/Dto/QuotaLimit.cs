/*
 * Data contract for per-user quota limits on comments, assignments and attachments, both overall
 * and daily, mapped to snake_case JSON keys.
 */
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class QuotaLimit
    {
        /// <summary>
        /// Static instance with preset limits, for example 10 comments overall and 1 per day. It is
        /// one shared object, not a fresh copy for each use.
        /// </summary>
        public static readonly QuotaLimit Default = new QuotaLimit()
        {
            OverallComments = 10,
            OverallAssigning = 3,
            OverallFiles = 3,
            DailyComments = 1,
            DailyAssigning = 1,
            DailyFiles = 1,
        };

        [DataMember(Name = "overall_comments")]
        public int OverallComments { get; set; }
        /// <summary>
        /// The C# name says Assigning, but the serializer maps this property by the DataMember name
        /// overall_assignments.
        /// </summary>
        [DataMember(Name = "overall_assignments")]
        public int OverallAssigning { get; set; }
        [DataMember(Name = "overall_attachments")]
        public int OverallFiles { get; set; }
        [DataMember(Name = "daily_comments")]
        public int DailyComments { get; set; }
        [DataMember(Name = "daily_assignments")]
        public int DailyAssigning { get; set; }
        [DataMember(Name = "daily_attachments")]
        public int DailyFiles { get; set; }
    }
}
