/*
 * Checks the RGBA drawing canvas and its PNG output by decoding the saved file with a small local
 * reader and comparing pixels against the canvas buffer. It also checks the QR encoder's version
 * choice, fixed patterns, SVG rendering and capacity limit. The decoder only handles what the
 * writer emits: one IHDR for 8-bit RGBA, IDAT data compressed as a single zlib stream, and filter
 * type 0 on every row.
 */
using System.Buffers.Binary;
using System.IO.Compression;
using System.Text;
using Foundation.Core;
using Xunit;

namespace Foundation.Core.Tests.Utilities
{
    public class ImagingTests
    {
        [Fact]
        public void CanvasDrawingIsSavedAsAPngThatDecodes()
        {
            using var dir = new TempDir();
            var canvas = new PixelOverlayCanvas(40, 12);
            canvas.Clear(new RgbaColor(0, 0, 0, 0));
            canvas.FillRect(0, 0, 4, 4, new RgbaColor(255, 0, 0));
            // Blue at alpha 128 over opaque red gives red 255·(1−128/255)=127 and blue 128, while
            // the result stays opaque.
            canvas.BlendSrcOver(1, 1, new RgbaColor(0, 0, 255, 128));
            // Only the 6×6 outline is drawn, so (10,3) on the left edge is green and (12,3) inside
            // stays transparent.
            canvas.StrokeRect(10, 0, 6, 6, new RgbaColor(0, 255, 0));
            // The rectangle extends past every canvas edge and is clipped, so the bottom-right
            // pixel (39,11) is still filled.
            canvas.FillRect(-5, 10, 100, 100, new RgbaColor(9, 9, 9));
            canvas.DrawText(20, 0, "Hi", new RgbaColor(255, 255, 255));
            var path = dir.Combine("out", "overlay.png");
            canvas.SavePng(path);

            var (width, height, rgba) = DecodePng(File.ReadAllBytes(path));

            Assert.Equal((40, 12), (width, height));
            // The decoded pixels must equal the canvas buffer byte for byte, which means the
            // buffer is row-major RGBA with no padding.
            Assert.Equal(canvas.Buffer, rgba);
            Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixel(rgba, width, 0, 0));
            Assert.Equal(new byte[] { 127, 0, 128, 255 }, Pixel(rgba, width, 1, 1));
            Assert.Equal(new byte[] { 0, 255, 0, 255 }, Pixel(rgba, width, 10, 3));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(rgba, width, 12, 3));
            Assert.Equal(new byte[] { 9, 9, 9, 255 }, Pixel(rgba, width, 39, 11));
            Assert.Equal(new byte[] { 255, 255, 255, 255 }, Pixel(rgba, width, 20, 0)); // 'H' top-left stroke
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, Pixel(rgba, width, 21, 0));
            Assert.Equal((11, 7), canvas.MeasureText("Hi"));
            // Saving and ToPngBytes must produce identical bytes for the same canvas.
            Assert.Equal(canvas.ToPngBytes(), File.ReadAllBytes(path));
        }

        [Fact]
        public void PngWriterAndCanvasRefuseMismatchedBuffers()
        {
            // A 2×2 image needs 16 bytes (2·2·4), so 15 is rejected; the canvas likewise rejects a
            // short 8-byte buffer.
            Assert.Throws<ArgumentException>(() => RgbaPngWriter.Encode(2, 2, new byte[15]));
            Assert.Throws<ArgumentException>(() => new PixelOverlayCanvas(2, 2, new byte[8]));
        }

        [Fact]
        public void QrCodeHasTheVersionSizeFinderPatternsAndSvg()
        {
            var matrix = QrCodeEncoder.Encode("https://example.com/pair?id=42");

            Assert.Equal(3, matrix.Version);
            // A QR version v has 17+4v modules per side: 17+12=29.
            Assert.Equal(29, matrix.Size);
            foreach (var (row, col) in new[] { (0, 0), (0, matrix.Size - 7), (matrix.Size - 7, 0) })
            {
                for (var r = 0; r < 7; r++)
                {
                    for (var c = 0; c < 7; c++)
                    {
                        // ring is the distance from the centre cell of the 7×7 finder pattern;
                        // rings 0, 1 and 3 are dark and ring 2 is light.
                        var ring = Math.Max(Math.Abs(r - 3), Math.Abs(c - 3));
                        Assert.Equal(ring != 2, matrix.GetModule(row + r, col + c));
                    }
                }
            }
            // Row 6 and column 6 between the finders carry the timing pattern, dark on even
            // indices.
            for (var i = 8; i < matrix.Size - 8; i++)
            {
                Assert.Equal(i % 2 == 0, matrix.GetModule(6, i));
                Assert.Equal(i % 2 == 0, matrix.GetModule(i, 6));
            }
            // The single dark module sits at (4v+9, 8), which is 21 = Size−8 for version 3.
            Assert.True(matrix.GetModule(matrix.Size - 8, 8));

            var svg = QrCodeEncoder.RenderSvg("https://example.com/pair?id=42", ariaLabel: "pair <device>");
            var dark = Enumerable.Range(0, matrix.Size * matrix.Size).Count(i => matrix.GetModule(i / matrix.Size, i % matrix.Size));
            // 37 is the 29 modules plus a quiet zone of 4 on each side.
            Assert.Contains("viewBox=\"0 0 37 37\"", svg);
            // The label's angle brackets must be escaped as XML entities.
            Assert.Contains("aria-label=\"pair &lt;device&gt;\"", svg);
            // Each dark module adds exactly one unit-square path segment, so counting segments
            // counts dark modules.
            Assert.Equal(dark, svg.Split("h1v1h-1z").Length - 1);
        }

        [Fact]
        public void QrCodeCapacityEndsAtVersionTen()
        {
            // 14 'a' characters fit version 1 and 15 need version 2; 213 is the most that version
            // 10 holds, and 214 is rejected.
            Assert.Equal(1, QrCodeEncoder.Encode(new string('a', 14)).Version);
            Assert.Equal(2, QrCodeEncoder.Encode(new string('a', 15)).Version);
            var largest = QrCodeEncoder.Encode(new string('a', 213));
            Assert.Equal((10, 57), (largest.Version, largest.Size));
            Assert.Throws<ArgumentException>(() => QrCodeEncoder.Encode(new string('a', 214)));
            // Whitespace-only input is rejected like overlong input.
            Assert.Throws<ArgumentException>(() => QrCodeEncoder.Encode(" "));
        }

        private static byte[] Pixel(byte[] rgba, int width, int x, int y) => rgba.AsSpan((y * width + x) * 4, 4).ToArray();

        private static (int Width, int Height, byte[] Rgba) DecodePng(byte[] png)
        {
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
            int width = 0, height = 0;
            using var idat = new MemoryStream();
            // Each chunk is a 4-byte big-endian length, a 4-byte type, the data and a 4-byte CRC,
            // hence the step of 12 plus length.
            for (var pos = 8; pos < png.Length;)
            {
                var length = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos));
                var type = Encoding.ASCII.GetString(png, pos + 4, 4);
                var data = png.AsSpan(pos + 8, length);
                if (type == "IHDR")
                {
                    width = BinaryPrimitives.ReadInt32BigEndian(data);
                    height = BinaryPrimitives.ReadInt32BigEndian(data[4..]);
                    // The IHDR fields after width and height must match the fixed RGBA format the
                    // writer emits.
                    Assert.Equal(new byte[] { 8, 6, 0, 0, 0 }, data[8..].ToArray());
                }
                else if (type == "IDAT")
                {
                    idat.Write(data);
                }
                pos += 12 + length;
            }

            idat.Position = 0;
            using var raw = new MemoryStream();
            // The IDAT payloads are joined in order before inflating, since together they form one
            // zlib stream.
            using (var z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(raw);
            var rows = raw.ToArray();
            var rgba = new byte[width * height * 4];
            for (var y = 0; y < height; y++)
            {
                // Each row is one filter byte plus width·4 pixel bytes (161 for width 40); filter
                // 0 means the bytes copy through unchanged.
                Assert.Equal(0, rows[y * (width * 4 + 1)]);
                Array.Copy(rows, y * (width * 4 + 1) + 1, rgba, y * width * 4, width * 4);
            }
            return (width, height, rgba);
        }
    }
}
