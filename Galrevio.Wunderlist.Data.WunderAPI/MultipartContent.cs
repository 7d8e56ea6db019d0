/*
 * Stream content for one numbered upload chunk that records its part number and byte length.
 * BufferSize of 6 MiB is the chunk size MultipartContentFactory reads.
 */
using System.IO;
using System.Net.Http;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class MultipartContent : StreamContent
    {
        public static int BufferSize = 1024 * 6144; // 6 MiB

        public MultipartContent(int number, Stream input) : base(input)
        {
            Number = number;
            Length = input.Length;
        }

        public int Number { get; private set; }

        public long Length { get; private set; }
    }
}
