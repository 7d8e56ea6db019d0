/*
 * Describes an uploaded file: its metadata, the resource it belongs to, signed read and write
 * buckets, and any previews, each preview carrying its own read bucket and a size label. The
 * nested types exist only to mirror the nested JSON objects.
 */
using System;
using System.Runtime.Serialization;

namespace Galrevio.Wunderlist.Data.WunderAPI.Dto
{
    [DataContract]
    public class FileResponse
    {
        /// <summary>
        /// Non-nullable, unlike DtoResponse's timestamps, so a missing key leaves
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "created_at")]
        public DateTime CreatedAt { get; set; }

        [DataMember(Name = "created_by_id")]
        public string CreatedById { get; set; }

        [DataMember(Name = "file")]
        public MetaData Meta { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "local_identifier")]
        public string LocalId { get; set; }

        [DataMember(Name = "previews")]
        public Preview[] Previews { get; set; }

        [DataMember(Name = "read")]
        public ReadBucket Read { get; set; }

        [DataMember(Name = "resource_id")]
        public string ResourceId { get; set; }

        /// <summary>
        /// Nullable, so an absent state stays null rather than 0.
        /// </summary>
        [DataMember(Name = "state")]
        public int? State { get; set; }

        [DataMember(Name = "write")]
        public WriteBucket Write { get; set; }

        [DataContract]
        public class MetaData
        {
            [DataMember(Name = "name")]
            public string Name { get; set; }

            [DataMember(Name = "type")]
            public string Type { get; set; }

            /// <summary>
            /// Nullable long, so an absent size stays null, and sizes beyond the int range still
            /// fit.
            /// </summary>
            [DataMember(Name = "size")]
            public long? Size { get; set; }
        }

        [DataContract]
        public class Preview
        {
            [DataMember(Name = "read")]
            public ReadBucket Read { get; set; }

            /// <summary>
            /// A string here, while MetaData.Size is a nullable long.
            /// </summary>
            [DataMember(Name = "size")]
            public string Size { get; set; }
        }

        /// <summary>
        /// Signed address used to download; Expires is the raw number the service sends.
        /// </summary>
        [DataContract]
        public class ReadBucket
        {
            [DataMember(Name = "expires")]
            public long Expires { get; set; }

            [DataMember(Name = "url")]
            public string Address { get; set; }
        }

        /// <summary>
        /// Like ReadBucket, but adds the header and upload id strings returned for writing.
        /// </summary>
        [DataContract]
        public class WriteBucket
        {
            [DataMember(Name = "url")]
            public string Address { get; set; }

            [DataMember(Name = "expires")]
            public long Expires { get; set; }

            [DataMember(Name = "header")]
            public string Header { get; set; }

            [DataMember(Name = "upload_id")]
            public string UploadId { get; set; }
        }
    }
}
