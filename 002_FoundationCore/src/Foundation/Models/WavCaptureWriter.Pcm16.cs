/*
 * Appends interleaved 16-bit samples to the capture stream as little-endian bytes and adds to the
 * sample and data-byte totals.
 */
using System;
using System.Buffers.Binary;

namespace Foundation.Core;

public sealed partial class WavCaptureWriter
{
    /// <summary>Writes interleaved PCM16 samples (frame layout must match <see cref="Channels"/>).</summary>
    public void WriteInterleavedSamples(ReadOnlySpan<short> samples)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        if (samples.IsEmpty)
        {
            return;
        }

        // Two bytes per sample, so 480 samples fill 960 bytes, the amount later added to
        // DataBytesWritten.
        var bytes = new byte[samples.Length * 2];
        for (var i = 0; i < samples.Length; i++)
        {
            BinaryPrimitives.WriteInt16LittleEndian(bytes.AsSpan(i * 2, 2), samples[i]);
        }

        _stream.Write(bytes);
        TotalSamplesWritten += samples.Length;
        DataBytesWritten += (uint)bytes.Length;
    }
}
