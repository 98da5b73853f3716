/*
 * Tests the audio and file utilities. AudioRingBuffer holds interleaved float or short samples,
 * clamps values on conversion and fades the output out when it runs empty. CappedSharedLogSink
 * moves its file to a ".1" archive once the file grows past the cap. WavCaptureWriter writes a
 * 44-byte PCM16 header in front of the samples.
 */
using System.Buffers.Binary;
using System.Text;
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class AudioAndStreamTests
    {
        [Fact]
        public void RingBufferWritesReadsAndReportsOverrunAndUnderrun()
        {
            // The capacity of 8 counts samples, not frames. With 2 channels that is 4 frames.
            var ring = new AudioRingBuffer(8, channels: 2);

            // Write returns how many samples it accepted. After 6 samples only 2 slots are free,
            // so 0.6 and 0.7 go in and 0.8 and 0.9 are dropped.
            Assert.Equal(6, ring.Write(new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 2f }));
            Assert.Equal(2, ring.Write(new[] { 0.6f, 0.7f, 0.8f, 0.9f }));
            Assert.Equal(0, ring.AvailableWriteSamples);

            var first = new float[4];
            Assert.Equal(4, ring.Read(first));
            Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f }, first);
            // Reading 4 samples frees 4 slots, and both short samples fit, leaving 6 buffered.
            Assert.Equal(2, ring.Write(new short[] { 16384, -16384 }));

            var rest = new short[8];
            Assert.Equal(6, ring.Read(rest));
            // 2f is clamped to 32767 on the way out. The 6 buffered samples fill the start of the
            // array. The missing frame is the end of the fade and stays 0, and UnderrunCount goes
            // up by one.
            Assert.Equal(new short[] { 16384, 32767, 19660, 22937, 16384, -16384, 0, 0 }, rest);
            Assert.Equal(1, ring.UnderrunCount);
            Assert.Equal(0, ring.BufferedSamples);
        }

        [Fact]
        public void UnderrunFadesTheLastSamplesOutAndClearDropsBufferedAudio()
        {
            var ring = new AudioRingBuffer(16, channels: 1);
            ring.Write(new[] { 0.8f, 0.8f });
            // Clear drops the buffered audio, so the next read starts from an empty buffer.
            ring.Clear();
            Assert.Equal(0, ring.BufferedSamples);

            ring.Write(new[] { 0.8f });
            var output = new float[5];
            // Only 1 real sample is read. The other 4 fade linearly from 0.8 to 0 in steps of 0.2,
            // and rounding hides float error.
            Assert.Equal(1, ring.Read(output));
            Assert.Equal(new[] { 0.8f, 0.6f, 0.4f, 0.2f, 0f }, output.Select(v => MathF.Round(v, 3)));
        }

        [Fact]
        public void CappedLogSinkRollsItsFileOverAtTheCap()
        {
            using var dir = new TempDir();
            var path = dir.Combine("logs", "shared.log");
            // A cap of 1 byte is not used as given, because the archive is asserted to be about 64
            // KiB.
            var sink = new CappedSharedLogSink(path, maxBytes: 1);
            var line = new string('x', 99);

            // Each line is 100 to 103 bytes, so 700 lines come to roughly 70 KB. That crosses 64
            // KiB once, and the newest line ends up in the current file.
            for (var i = 0; i < 700; i++)
            {
                sink.AppendLine(i + line);
            }

            var archived = new FileInfo(path + ".1");
            Assert.True(archived.Exists);
            Assert.InRange(archived.Length, 64 * 1024, 64 * 1024 + 200);
            Assert.InRange(new FileInfo(path).Length, 1, 64 * 1024);
            Assert.StartsWith("699x", File.ReadLines(path).Last());
        }

        [Fact]
        public void WavWriterProducesAValidPcm16File()
        {
            using var dir = new TempDir();
            var path = dir.Combine("capture", "take.wav");
            // 2 channels at 8000 Hz. 1f becomes 32767 and -1.5f is clamped to -32767. The empty
            // span writes nothing, so 6 samples make 12 data bytes.
            using (var writer = new WavCaptureWriter(path, sampleRate: 8000, channels: 2))
            {
                writer.WriteInterleavedSamples(new[] { 0f, 1f, -1.5f, 0.5f });
                writer.WriteInterleavedSamples(new short[] { 100, -100 });
                writer.WriteInterleavedSamples(ReadOnlySpan<short>.Empty);
                Assert.Equal(6, writer.TotalSamplesWritten);
                Assert.Equal(12u, writer.DataBytesWritten);
            }

            // The file is read after the using block has disposed the writer.
            var wav = File.ReadAllBytes(path);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(wav, 0, 4));
            // The RIFF size covers everything after its first 8 bytes. The data size at offset 40
            // covers everything after the 44-byte header.
            Assert.Equal((uint)wav.Length - 8, BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(4)));
            Assert.Equal("WAVEfmt ", Encoding.ASCII.GetString(wav, 8, 8));
            Assert.Equal(1, BinaryPrimitives.ReadUInt16LittleEndian(wav.AsSpan(20)));
            Assert.Equal(2, BinaryPrimitives.ReadUInt16LittleEndian(wav.AsSpan(22)));
            Assert.Equal(8000u, BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(24)));
            // The byte rate is 8000 × 2 channels × 2 bytes = 32000. Block align is 2 × 2 = 4,
            // format 1 is PCM, and samples are 16 bits.
            Assert.Equal(32000u, BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(28)));
            Assert.Equal(4, BinaryPrimitives.ReadUInt16LittleEndian(wav.AsSpan(32)));
            Assert.Equal(16, BinaryPrimitives.ReadUInt16LittleEndian(wav.AsSpan(34)));
            Assert.Equal("data", Encoding.ASCII.GetString(wav, 36, 4));
            Assert.Equal((uint)wav.Length - 44, BinaryPrimitives.ReadUInt32LittleEndian(wav.AsSpan(40)));
            var samples = Enumerable.Range(0, 6).Select(i => BinaryPrimitives.ReadInt16LittleEndian(wav.AsSpan(44 + i * 2)));
            Assert.Equal(new short[] { 0, 32767, -32767, 16384, 100, -100 }, samples);
        }

        [Fact]
        public void WavWriterRefusesWritesAfterDispose()
        {
            using var dir = new TempDir();
            var writer = new WavCaptureWriter(dir.Combine("a.wav"));
            writer.Dispose();

            // Both overloads throw once the writer is disposed. The file keeps just its 44-byte
            // header.
            Assert.Throws<ObjectDisposedException>(() => writer.WriteInterleavedSamples(new short[] { 1 }));
            Assert.Throws<ObjectDisposedException>(() => writer.WriteInterleavedSamples(new[] { 1f }));
            Assert.Equal(44, new FileInfo(dir.Combine("a.wav")).Length);
        }
    }
}
