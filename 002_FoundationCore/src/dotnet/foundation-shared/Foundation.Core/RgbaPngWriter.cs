using System.Buffers.Binary;
using System.IO.Compression;
using System.Text;

namespace Foundation.Core;

/// <summary>
/// Pure .NET 8 PNG encoder for non-animated RGBA8 frames. The encoder writes a
/// standards-compliant PNG stream with an <c>IHDR</c>, a single <c>IDAT</c>
/// chunk produced from <c>ZLibStream</c>, and an <c>IEND</c> terminator. No
/// third-party imaging dependency, no native interop, references only BCL types.
/// </summary>
public static class RgbaPngWriter
{
    private static readonly byte[] PngSignature = [137, 80, 78, 71, 13, 10, 26, 10];
    private static readonly uint[] Crc32Table = BuildCrc32Table();

    /// <summary>
    /// Encodes a width×height RGBA8 bitmap (interleaved, top-to-bottom,
    /// left-to-right, four bytes per pixel) as a complete PNG byte buffer.
    /// </summary>
    public static byte[] Encode(int width, int height, ReadOnlySpan<byte> rgba)
    {
        if (width <= 0) throw new ArgumentOutOfRangeException(nameof(width));
        if (height <= 0) throw new ArgumentOutOfRangeException(nameof(height));
        // checked makes an oversized width*height*4 throw OverflowException instead of wrapping to
        // a wrong length.
        var expected = checked(width * height * 4);
        if (rgba.Length != expected)
        {
            throw new ArgumentException(
                $"Expected {expected} RGBA bytes for {width}x{height}, received {rgba.Length}.",
                nameof(rgba));
        }

        using var output = new MemoryStream();
        output.Write(PngSignature);

        // IHDR is always 13 bytes: width and height, then five single-byte fields.
        Span<byte> ihdr = stackalloc byte[13];
        BinaryPrimitives.WriteInt32BigEndian(ihdr[..4], width);
        BinaryPrimitives.WriteInt32BigEndian(ihdr[4..8], height);
        ihdr[8] = 8;   // bit depth
        ihdr[9] = 6;   // color type: RGBA truecolor
        ihdr[10] = 0;  // compression: deflate
        ihdr[11] = 0;  // filter method
        ihdr[12] = 0;  // interlace
        WriteChunk(output, "IHDR", ihdr);

        // All compressed pixel data goes into one IDAT chunk.
        var compressed = Compress(width, height, rgba);
        WriteChunk(output, "IDAT", compressed);

        WriteChunk(output, "IEND", ReadOnlySpan<byte>.Empty);

        return output.ToArray();
    }

    /// <summary>
    /// Convenience overload that writes a PNG buffer to disk at the full path
    /// resolved from <paramref name="filePath"/>. Creates parent directories as
    /// needed and overwrites any existing file.
    /// </summary>
    public static void WritePng(string filePath, int width, int height, ReadOnlySpan<byte> rgba)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(filePath);
        var fullPath = Path.GetFullPath(filePath);
        var parent = Path.GetDirectoryName(fullPath);
        // GetDirectoryName returns null for a root path, and then no directory is created.
        if (!string.IsNullOrEmpty(parent))
        {
            Directory.CreateDirectory(parent);
        }
        var bytes = Encode(width, height, rgba);
        File.WriteAllBytes(fullPath, bytes);
    }

    private static void WriteChunk(Stream output, string chunkType, ReadOnlySpan<byte> data)
    {
        Span<byte> length = stackalloc byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(length, (uint)data.Length);
        output.Write(length);
        Span<byte> type = stackalloc byte[4];
        Encoding.ASCII.GetBytes(chunkType, type);
        output.Write(type);
        if (!data.IsEmpty)
        {
            output.Write(data);
        }
        // The CRC covers the chunk type and data but not the length field. It is standard CRC-32,
        // starting from all ones and inverted at the end.
        var crc = UpdateCrc(UpdateCrc(0xffffffff, type), data);
        crc ^= 0xffffffff;
        Span<byte> crcBytes = stackalloc byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(crcBytes, crc);
        output.Write(crcBytes);
    }

    private static uint UpdateCrc(uint crc, ReadOnlySpan<byte> data)
    {
        var c = crc;
        var table = Crc32Table;
        for (var i = 0; i < data.Length; i++)
        {
            c = table[(int)((c ^ data[i]) & 0xff)] ^ (c >> 8);
        }
        return c;
    }

    private static uint[] BuildCrc32Table()
    {
        var table = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            var c = i;
            for (var k = 0; k < 8; k++)
            {
                // Uses the reflected CRC-32 polynomial 0xEDB88320, with one table entry per byte
                // value.
                c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1;
            }
            table[i] = c;
        }
        return table;
    }

    private static byte[] Compress(int width, int height, ReadOnlySpan<byte> rgba)
    {
        using var output = new MemoryStream();
        // ZLibStream must be disposed before output is read, so that the final deflate block and
        // Adler-32 trailer are written. leaveOpen keeps output usable after that.
        using (var zlib = new ZLibStream(output, CompressionLevel.Optimal, leaveOpen: true))
        {
            var rowBytes = width * 4;
            var rowBuffer = new byte[1 + rowBytes];
            // Each scanline starts with filter type 0 (None), so rows are stored unfiltered. The
            // same buffer is reused for every row.
            rowBuffer[0] = 0;
            for (var row = 0; row < height; row++)
            {
                rgba.Slice(row * rowBytes, rowBytes).CopyTo(rowBuffer.AsSpan(1));
                zlib.Write(rowBuffer, 0, rowBuffer.Length);
            }
        }
        return output.ToArray();
    }
}
