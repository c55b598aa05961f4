// Stand-in for the LZ4 stream library (namespace LZ4): a stream that decompresses standard LZ4 frames through K4os.Compression.LZ4.Streams from NuGet.
using System;
using System.IO;

namespace LZ4
{
    public enum LZ4StreamMode
    {
        Decompress,
    }

    [Flags]
    public enum LZ4StreamFlags
    {
        None = 0,
        InteractiveRead = 1,
    }

    public class LZ4Stream : Stream
    {
        readonly Stream inner;

        /// <summary>Reads the LZ4 frame from the stream; InteractiveRead hands back what is decoded without waiting to fill the buffer.</summary>
        public LZ4Stream(Stream innerStream, LZ4StreamMode mode, LZ4StreamFlags flags, int blockSize)
        {
            inner = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(innerStream, 0, false, (flags & LZ4StreamFlags.InteractiveRead) != 0);
        }

        public override bool CanRead { get { return inner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return inner.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
