/*
 * Image preview with a read address, an expiry and pixel dimensions. Resolution is the area,
 * Height times Width, which FileAttachment uses to pick the largest preview and to decide whether
 * an incoming one replaces it.
 */
using System.Collections.Generic;
using Galrevio.Wunderlist.Common;

namespace Galrevio.Wunderlist.Business.Entities
{
    public class Preview
    {
        public Preview()
        { }

        /// <summary>
        /// Requires "read/url", "size" and "read/expires"; a missing key throws, and the expiry
        /// must be a boxed long.
        /// </summary>
        public Preview(Dictionary<string, object> values) : this(values["read/url"] as string, values["size"] as string,(long) values["read/expires"]) { }

        public Preview(string readAddress, string size, long expires)
            : this(readAddress, size, UnixTime.FromSeconds(expires))
        { }
        public Preview(string readAddress, string size, System.DateTime expires) 
        {
            ReadAddress = readAddress;
            // Parses "HEIGHTxWIDTH": "300x200" gives Height 300, Width 200 and Resolution 60000. A
            // size without 'x' throws IndexOutOfRangeException.
            var dimension = size.Split('x');
            Height = long.Parse(dimension[0]);
            Width = long.Parse(dimension[1]);
            ReadAddressExpiresAt = expires;
        }

        public string ReadAddress { get; set; }
        public System.DateTime ReadAddressExpiresAt { get; set; }
        public long Height { get; set; }
        public long Width { get; set; }

        public void Update(Preview other)
        {
            ReadAddress = other.ReadAddress;
            Height = other.Height;
            Width = other.Width;
            ReadAddressExpiresAt = other.ReadAddressExpiresAt;
        }

        public long Resolution
        {
            get { return Height*Width; }
        }
    }
}
