/*
 * Stores interleaved float PCM samples in a fixed array addressed by two ever-growing cursors:
 * Write advances the write cursor and Read advances the read cursor. Each cursor is published with
 * Volatile.Write only after its samples are copied. Write drops whatever does not fit, and short
 * input is scaled to the float range. Read copies what is buffered, remembers the last sample of
 * each channel, and on underrun fills the rest of the destination with a fade from those samples
 * down to silence.
 */
using System;
using System.Threading;

namespace Foundation.Core
{
    /// <summary>
    /// Bounded interleaved PCM ring for streaming audio. Writer produces frames, reader consumes for playback.
    /// Thread-safe: producer/consumer may run on different threads.
    /// </summary>
    public sealed class AudioRingBuffer
    {
        /// <summary>
        /// The fade after an underrun spans at most this many frames, that is, one sample per
        /// channel each.
        /// </summary>
        private const int DefaultUnderrunRampFrames = 32;
        private readonly float[] _buffer;
        /// <summary>
        /// Holds the last sample read on each channel, the starting level for the underrun fade.
        /// </summary>
        private readonly float[] _lastChannelSamples;
        /// <summary>
        /// The cursors count samples and never wrap; the array slot is cursor % CapacitySamples,
        /// and write minus read is the number of buffered samples.
        /// </summary>
        private long _writeCursor;
        private long _readCursor;
        private long _underrunCount;

        public int CapacitySamples { get; }
        public int Channels { get; }

        /// <summary>
        /// Clamped to 0..CapacitySamples so that a pair of cursor reads taken mid-update cannot
        /// report a negative or oversized fill.
        /// </summary>
        public int BufferedSamples
        {
            get
            {
                long w = Volatile.Read(ref _writeCursor);
                long r = Volatile.Read(ref _readCursor);
                return (int)Math.Clamp(w - r, 0, CapacitySamples);
            }
        }

        public int AvailableWriteSamples => CapacitySamples - BufferedSamples;
        public double FillRatio => CapacitySamples <= 0 ? 0d : (double)BufferedSamples / CapacitySamples;
        public long UnderrunCount => Volatile.Read(ref _underrunCount);

        public AudioRingBuffer(int capacitySamples, int channels = 2)
        {
            if (capacitySamples <= 0) throw new ArgumentOutOfRangeException(nameof(capacitySamples), "Capacity must be positive.");
            if (channels <= 0) throw new ArgumentOutOfRangeException(nameof(channels), "Channels must be positive.");

            CapacitySamples = capacitySamples;
            Channels = channels;
            _buffer = new float[capacitySamples];
            _lastChannelSamples = new float[channels];
        }

        /// <summary>
        /// Drops all buffered audio by moving the read cursor up to the write cursor. It also
        /// resets the fade levels so the next underrun fades from silence.
        /// </summary>
        public void Clear()
        {
            long w = Volatile.Read(ref _writeCursor);
            Volatile.Write(ref _readCursor, w);
            Array.Clear(_lastChannelSamples);
        }

        public int Write(ReadOnlySpan<float> interleavedSamples)
        {
            if (interleavedSamples.IsEmpty) return 0;

            // Free space is capacity minus buffered; with capacity 1024 and 1000 samples buffered,
            // a 100-sample write stores 24 and returns 24.
            long r = Volatile.Read(ref _readCursor);
            long w = Volatile.Read(ref _writeCursor);
            int freeSpace = (int)Math.Max(0, CapacitySamples - (w - r));
            int toWrite = Math.Min(interleavedSamples.Length, freeSpace);

            for (int i = 0; i < toWrite; i++)
            {
                // Float input outside -1..1 is clamped as it is stored.
                _buffer[(int)((w + i) % CapacitySamples)] = Math.Clamp(interleavedSamples[i], -1f, 1f);
            }

            Volatile.Write(ref _writeCursor, w + toWrite);
            return toWrite;
        }

        public int Write(ReadOnlySpan<short> interleavedSamples)
        {
            if (interleavedSamples.IsEmpty) return 0;

            long r = Volatile.Read(ref _readCursor);
            long w = Volatile.Read(ref _writeCursor);
            int freeSpace = (int)Math.Max(0, CapacitySamples - (w - r));
            int toWrite = Math.Min(interleavedSamples.Length, freeSpace);

            for (int i = 0; i < toWrite; i++)
            {
                // Dividing by 32768 maps -32768 to exactly -1 and 32767 to about 0.99997.
                _buffer[(int)((w + i) % CapacitySamples)] = interleavedSamples[i] / 32768f;
            }

            Volatile.Write(ref _writeCursor, w + toWrite);
            return toWrite;
        }

        /// <summary>
        /// Returns the number of real samples copied, which can be less than destination.Length.
        /// Every slot past that count is still filled by the fade, so the whole span is always
        /// written.
        /// </summary>
        public int Read(Span<float> destination)
        {
            if (destination.IsEmpty) return 0;

            long w = Volatile.Read(ref _writeCursor);
            long r = Volatile.Read(ref _readCursor);
            int available = (int)Math.Clamp(w - r, 0, destination.Length);

            for (int i = 0; i < available; i++)
            {
                float sample = _buffer[(int)((r + i) % CapacitySamples)];
                destination[i] = sample;
                // i % Channels is the channel only when a read starts on a frame boundary, so
                // callers should read in whole frames.
                _lastChannelSamples[i % Channels] = sample;
            }

            if (available > 0)
            {
                Volatile.Write(ref _readCursor, r + available);
            }

            // Any short read, including one with nothing buffered, counts as one underrun.
            if (available < destination.Length)
            {
                Interlocked.Increment(ref _underrunCount);
                FillUnderrunRamp(destination[available..]);
            }

            return available;
        }

        public int Read(Span<short> destination)
        {
            if (destination.IsEmpty) return 0;

            long w = Volatile.Read(ref _writeCursor);
            long r = Volatile.Read(ref _readCursor);
            int available = (int)Math.Clamp(w - r, 0, destination.Length);

            for (int i = 0; i < available; i++)
            {
                float sample = _buffer[(int)((r + i) % CapacitySamples)];
                _lastChannelSamples[i % Channels] = sample;
                destination[i] = FloatToInt16(sample);
            }

            if (available > 0)
            {
                Volatile.Write(ref _readCursor, r + available);
            }

            if (available < destination.Length)
            {
                Interlocked.Increment(ref _underrunCount);
                FillUnderrunRamp(destination[available..]);
            }

            return available;
        }

        private void FillUnderrunRamp(Span<float> tail)
        {
            // The ramp length is the tail's frame count rounded up, capped at 32. For example,
            // with stereo and a 10-sample tail, rampFrames is 5 and the fades are 0.8, 0.6, 0.4,
            // 0.2 and 0. A 200-sample tail fades over 32 frames and then writes zeros.
            int rampFrames = Math.Min(Math.Max(1, (tail.Length + Channels - 1) / Channels), DefaultUnderrunRampFrames);
            for (int i = 0; i < tail.Length; i++)
            {
                int frame = i / Channels;
                int channel = i % Channels;
                if (frame < rampFrames)
                {
                    float fade = 1f - ((frame + 1f) / rampFrames);
                    float value = _lastChannelSamples[channel] * fade;
                    tail[i] = value;
                    // Once a channel's fade reaches its last frame its level is zeroed, so a later
                    // underrun starts from silence.
                    if (frame == rampFrames - 1)
                    {
                        _lastChannelSamples[channel] = 0f;
                    }
                }
                else
                {
                    tail[i] = 0f;
                    _lastChannelSamples[channel] = 0f;
                }
            }
        }

        private void FillUnderrunRamp(Span<short> tail)
        {
            int rampFrames = Math.Min(Math.Max(1, (tail.Length + Channels - 1) / Channels), DefaultUnderrunRampFrames);
            for (int i = 0; i < tail.Length; i++)
            {
                int frame = i / Channels;
                int channel = i % Channels;
                if (frame < rampFrames)
                {
                    float fade = 1f - ((frame + 1f) / rampFrames);
                    float value = _lastChannelSamples[channel] * fade;
                    tail[i] = FloatToInt16(value);
                    if (frame == rampFrames - 1)
                    {
                        _lastChannelSamples[channel] = 0f;
                    }
                }
                else
                {
                    tail[i] = 0;
                    _lastChannelSamples[channel] = 0f;
                }
            }
        }

        /// <summary>
        /// Scales by 32767, so -1 maps to -32767, not -32768. MathF.Round rounds halves to even:
        /// 0.5 gives 16383.5, which becomes 16384.
        /// </summary>
        private static short FloatToInt16(float sample)
        {
            float clamped = Math.Clamp(sample, -1f, 1f);
            int pcm = (int)MathF.Round(clamped * 32767f);
            return (short)Math.Clamp(pcm, short.MinValue, short.MaxValue);
        }
    }
}
