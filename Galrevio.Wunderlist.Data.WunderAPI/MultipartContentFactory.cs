/*
 * Splits a source stream into MultipartContent chunks of up to BufferSize bytes, one per
 * CreateNextPart call, numbered from 1. It returns null once Read yields zero. Every part wraps
 * the same reused buffer, so a part must be sent before the next call overwrites its bytes.
 */
using System.IO;

namespace Galrevio.Wunderlist.Data.WunderAPI
{
    public class MultipartContentFactory
    {
        private readonly Stream _source;
        private byte[] _buffer;
        private int _nextPart;
        private int _readBytes;

        public MultipartContentFactory(Stream source)
        {
            _source = source;
        }

        public MultipartContent CreateNextPart()
        {
            if (_buffer == null)
            {
                _buffer = new byte[MultipartContent.BufferSize];
            }

            _readBytes = _source.Read(_buffer, 0, MultipartContent.BufferSize);

            if (_readBytes > 0)
            {
                var part = new MemoryStream(_buffer, 0, _readBytes);
                var content = new MultipartContent(++_nextPart, part);
                return content;
            }

            return null;
        }
    }
}
