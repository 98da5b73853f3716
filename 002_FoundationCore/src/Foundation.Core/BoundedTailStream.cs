/*
 * A write-only stream that keeps only the most recent bytes written to it in a fixed ring,
 * together with a count of every byte ever written. Reading, seeking and resizing are not
 * supported; the kept tail is taken out with ToTailBytes or ToTailString, oldest byte first.
 */
using System;
using System.IO;
using System.Text;

namespace Foundation.Core
{
    /// <summary>
    /// Bounded ring-buffer stream that keeps only the last N bytes written to it.
    /// Used to capture bounded diagnostic tails from child processes without unbounded buffering.
    /// </summary>
    public sealed class BoundedTailStream : Stream
    {
        /// <summary>
        /// The ring is at least 1024 bytes, whatever capacity is requested.
        /// </summary>
        private readonly byte[] _ring;
        /// <summary>
        /// _writePos is where the next byte goes; once the ring has filled, it is also the oldest
        /// kept byte.
        /// </summary>
        private int _writePos;
        private long _totalBytesWritten;

        public BoundedTailStream(int capacityBytes = 64 * 1024)
        {
            _ring = new byte[Math.Max(1024, capacityBytes)];
        }

        public long TotalBytesWritten => _totalBytesWritten;

        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => Math.Min(_totalBytesWritten, _ring.Length);
        /// <summary>
        /// Position always reports the kept length, and setting it is not allowed.
        /// </summary>
        public override long Position { get => Length; set => throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            Write(buffer.AsSpan(offset, count));
        }

        public override void Write(ReadOnlySpan<byte> buffer)
        {
            int ringSize = _ring.Length;
            // A write at least as large as the ring replaces the whole ring with its last
            // ring-size bytes and restarts at 0.
            if (buffer.Length >= ringSize)
            {
                buffer[^ringSize..].CopyTo(_ring);
                _writePos = 0;
                _totalBytesWritten += buffer.Length;
                return;
            }

            // The write is split at the end of the array. For example, with a 1024-byte ring at
            // position 1000, a 100-byte write puts 24 bytes at the end and 76 at the start,
            // leaving the position at 76.
            int firstPart = Math.Min(buffer.Length, ringSize - _writePos);
            buffer[..firstPart].CopyTo(_ring.AsSpan(_writePos, firstPart));

            int secondPart = buffer.Length - firstPart;
            if (secondPart > 0)
            {
                buffer[firstPart..].CopyTo(_ring.AsSpan(0, secondPart));
                _writePos = secondPart;
            }
            else
            {
                // A write that exactly reaches the end of the array wraps the position back to 0.
                _writePos = (_writePos + firstPart) % ringSize;
            }

            _totalBytesWritten += buffer.Length;
        }

        /// <summary>
        /// Returns the bounded tail of the stream contents as a byte array.
        /// </summary>
        public byte[] ToTailBytes()
        {
            if (_totalBytesWritten == 0) return Array.Empty<byte>();

            // Before the ring first fills, the data starts at index 0 and runs for the total
            // count.
            if (_totalBytesWritten < _ring.Length)
            {
                var exactTail = new byte[(int)_totalBytesWritten];
                Array.Copy(_ring, 0, exactTail, 0, exactTail.Length);
                return exactTail;
            }

            var result = new byte[_ring.Length];
            // Once full, the oldest data starts at _writePos, so the ring is copied from there to
            // the end and then from 0 up to _writePos.
            int firstChunk = _ring.Length - _writePos;
            Array.Copy(_ring, _writePos, result, 0, firstChunk);
            Array.Copy(_ring, 0, result, firstChunk, _writePos);

            return result;
        }

        /// <summary>
        /// Decodes with UTF-8 by default. The tail is cut by bytes, so its first character may be
        /// split.
        /// </summary>
        public string ToTailString(Encoding? encoding = null)
        {
            return (encoding ?? Encoding.UTF8).GetString(ToTailBytes());
        }

        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
