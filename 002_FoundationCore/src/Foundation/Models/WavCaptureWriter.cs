/*
 * Streams float audio samples to a 16-bit PCM WAV file whose header is written up front with zero
 * sizes and patched with the real sizes on dispose. The constructor validates the arguments,
 * creates the directory and the file, and writes the 44-byte header. The float writer converts
 * each sample and hands the array to the overload that takes shorts. Dispose then seeks back and
 * fills in the RIFF and data sizes from DataBytesWritten. Until Dispose runs, the file on disk
 * reports an empty data chunk.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Foundation.Core;

/// <summary>
/// Writes interleaved 16-bit PCM WAV from float samples. Patches RIFF and data sizes on dispose so the file is valid
/// after normal completion.
/// </summary>
public sealed partial class WavCaptureWriter : IDisposable
{
    /// <summary>
    /// Size of the RIFF, fmt and data header; the sample payload begins at this offset.
    /// </summary>
    private const int HeaderSizeBytes = 44;

    private readonly FileStream _stream;
    private bool _disposed;

    public string OutputPath { get; }

    public int SampleRate { get; }

    public short Channels { get; }

    /// <summary>Interleaved sample slots written so far (mono = frames, stereo = individual channel samples).</summary>
    public long TotalSamplesWritten { get; private set; }

    /// <summary>Bytes after header (current <c>data</c> chunk payload).</summary>
    public uint DataBytesWritten { get; private set; }

    public WavCaptureWriter(string outputPath, int sampleRate = 44100, short channels = 2)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(outputPath);

        if (sampleRate <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(sampleRate));
        }

        if (channels <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(channels));
        }

        OutputPath = Path.GetFullPath(outputPath);
        SampleRate = sampleRate;
        Channels = channels;

        var directory = Path.GetDirectoryName(OutputPath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        // FileMode.Create truncates any existing file at the path; FileShare.Read lets other
        // readers open the file while recording continues.
        _stream = new FileStream(OutputPath, FileMode.Create, FileAccess.Write, FileShare.Read);
        WriteHeaderPlaceholder();
    }

    private void WriteHeaderPlaceholder()
    {
        Span<byte> header = stackalloc byte[HeaderSizeBytes];
        Encoding.ASCII.GetBytes("RIFF", header.Slice(0, 4));
        // 36 is the RIFF size for an empty data chunk: the 44-byte header minus the 8-byte RIFF id
        // and size fields. Dispose rewrites it as 36 plus the data bytes.
        BinaryPrimitives.WriteUInt32LittleEndian(header.Slice(4, 4), 36u);
        Encoding.ASCII.GetBytes("WAVE", header.Slice(8, 4));
        Encoding.ASCII.GetBytes("fmt ", header.Slice(12, 4));
        BinaryPrimitives.WriteUInt32LittleEndian(header.Slice(16, 4), 16u);
        // The 16 above is the fmt chunk length, and format tag 1 marks uncompressed PCM.
        BinaryPrimitives.WriteUInt16LittleEndian(header.Slice(20, 2), 1);

        BinaryPrimitives.WriteUInt16LittleEndian(header.Slice(22, 2), (ushort)Channels);
        BinaryPrimitives.WriteUInt32LittleEndian(header.Slice(24, 4), (uint)SampleRate);

        // Each frame holds two bytes per channel, so stereo at 44100 Hz gives blockAlign 4 and
        // byteRate 176400.
        var blockAlign = (short)(Channels * 2);
        var byteRate = SampleRate * blockAlign;
        BinaryPrimitives.WriteUInt32LittleEndian(header.Slice(28, 4), (uint)byteRate);
        BinaryPrimitives.WriteUInt16LittleEndian(header.Slice(32, 2), (ushort)blockAlign);
        BinaryPrimitives.WriteUInt16LittleEndian(header.Slice(34, 2), 16);

        Encoding.ASCII.GetBytes("data", header.Slice(36, 4));
        BinaryPrimitives.WriteUInt32LittleEndian(header.Slice(40, 4), 0u);

        _stream.Write(header);
    }

    /// <summary>Writes interleaved samples (frame layout must match <see cref="Channels"/>).</summary>
    public void WriteInterleavedSamples(ReadOnlySpan<float> samples)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        if (samples.IsEmpty)
        {
            return;
        }

        // Samples outside [-1, 1] are clamped before being scaled by 32767 and rounded to even.
        // For example, 0.5 becomes 16384 and -1.0 becomes -32767, so short.MinValue never comes
        // from finite input.
        var converted = new short[samples.Length];
        for (var i = 0; i < samples.Length; i++)
        {
            var clamped = Math.Clamp(samples[i], -1f, 1f);
            converted[i] = (short)Math.Clamp((int)MathF.Round(clamped * 32767f), short.MinValue, short.MaxValue);
        }

        WriteInterleavedSamples(converted);
    }

    public void Flush()
    {
        if (_disposed)
        {
            return;
        }

        _stream.Flush();
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        // The flag is set before patching, so a second Dispose returns at once even if patching
        // throws; the finally block still closes the stream.
        _disposed = true;

        try
        {
            Span<byte> four = stackalloc byte[4];
            // Offset 4 holds the RIFF size and offset 40 the data size, both little-endian as in
            // the placeholder header.
            _stream.Seek(4, SeekOrigin.Begin);
            BinaryPrimitives.WriteUInt32LittleEndian(four, 36u + DataBytesWritten);
            _stream.Write(four);

            _stream.Seek(40, SeekOrigin.Begin);
            BinaryPrimitives.WriteUInt32LittleEndian(four, DataBytesWritten);
            _stream.Write(four);
            _stream.Flush();
        }
        finally
        {
            _stream.Dispose();
        }
    }
}
