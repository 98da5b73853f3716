/*
 * Draws overlays onto an in-memory straight-alpha RGBA byte buffer. Every drawing call ends up in
 * BlendSrcOver on single pixels: FillRect clips a rectangle to the canvas and blends each pixel,
 * StrokeRect builds a border from up to four FillRect bands, and DrawText draws each set bit of a
 * 5×7 bitmap glyph as a scale×scale FillRect. MeasureText computes the box DrawText covers without
 * drawing anything. The buffer is either owned or wraps a caller's array, and it is handed to
 * RgbaPngWriter for PNG output.
 */
namespace Foundation.Core;

/// <summary>
/// 8-bit sRGB, straight-alpha RGBA color (non-premultiplied).
/// </summary>
public readonly record struct RgbaColor(byte R, byte G, byte B, byte A = 255);

/// <summary>
/// Software RGBA compositor with Porter–Duff source-over: out_rgb = (src_rgb*src_a + dst_rgb*dst_a*(1−src_a)) / out_a, out_a = src_a + dst_a*(1−src_a).
/// Use for HUD, annotations, and screenshot pipelines.
/// </summary>
public sealed class PixelOverlayCanvas
{
    /// <summary>
    /// A glyph cell is 5×7 pixels. Advancing 6 across and 9 down leaves a one-pixel gap between
    /// characters and a two-pixel gap between lines at scale 1.
    /// </summary>
    private const int GlyphWidth = 5;
    private const int GlyphHeight = 7;
    private const int GlyphAdvanceX = 6;
    private const int GlyphAdvanceY = 9;

    public int Width { get; }
    public int Height { get; }

    /// <summary>
    /// Straight-alpha (non-premultiplied) interleaved R, G, B, A per pixel, length = <see cref="Width"/> × <see cref="Height"/> × 4.
    /// R, G, and B are logical sRGB-encoded display levels (0–255); no embedded gamma transform unless the caller does it.
    /// </summary>
    public byte[] Buffer { get; }

    /// <summary>
    /// A read-only view of the same array as Buffer.
    /// </summary>
    public ReadOnlySpan<byte> Pixels => Buffer;

    public PixelOverlayCanvas(int width, int height)
    {
        if (width <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(width));
        }

        if (height <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(height));
        }

        Width = width;
        Height = height;
        // The checked multiply makes oversized dimensions throw OverflowException instead of
        // wrapping around; for example, 100×50 gives 20000 bytes.
        Buffer = new byte[checked(width * height * 4)];
    }

    /// <summary>
    /// Wraps or copies an existing RGBA buffer.
    /// </summary>
    public PixelOverlayCanvas(int width, int height, byte[] existingRgbaBuffer, bool copyBuffer = true)
    {
        if (width <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(width));
        }

        if (height <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(height));
        }

        ArgumentNullException.ThrowIfNull(existingRgbaBuffer);

        var expected = checked(width * height * 4);
        if (existingRgbaBuffer.Length != expected)
        {
            throw new ArgumentException($"Expected {expected} bytes for {width}x{height}.", nameof(existingRgbaBuffer));
        }

        Width = width;
        Height = height;
        // When copyBuffer is false, drawing writes straight into the caller's array, and the
        // caller's later changes also show up on the canvas.
        Buffer = copyBuffer ? existingRgbaBuffer.AsSpan().ToArray() : existingRgbaBuffer;
    }

    /// <summary>
    /// Writes every pixel directly without blending, so a transparent color resets the canvas to
    /// transparent.
    /// </summary>
    public void Clear(RgbaColor color)
    {
        for (var i = 0; i < Buffer.Length; i += 4)
        {
            Buffer[i] = color.R;
            Buffer[i + 1] = color.G;
            Buffer[i + 2] = color.B;
            Buffer[i + 3] = color.A;
        }
    }

    public void BlendSrcOver(int x, int y, RgbaColor src)
    {
        // The unsigned cast also rejects negative coordinates. Off-canvas pixels are skipped,
        // which lets shapes and text extend past the edges.
        if ((uint)x >= (uint)Width || (uint)y >= (uint)Height)
        {
            return;
        }

        if (src.A == 0)
        {
            return;
        }

        var offset = (y * Width + x) * 4;
        // A fully opaque source replaces the pixel outright and skips the float math.
        if (src.A == 255)
        {
            Buffer[offset] = src.R;
            Buffer[offset + 1] = src.G;
            Buffer[offset + 2] = src.B;
            Buffer[offset + 3] = 255;
            return;
        }

        // Worked example: red (255,0,0,128) over opaque white. srcA ≈ 0.502, dstA = 1, invSrc ≈
        // 0.498, outA = 1, which gives R = 255, G = B ≈ 127 and A = 255.
        var srcA = src.A / 255f;
        var dstA = Buffer[offset + 3] / 255f;
        var invSrc = 1f - srcA;
        var outA = srcA + dstA * invSrc;
        if (outA <= 1e-5f)
        {
            Buffer[offset] = 0;
            Buffer[offset + 1] = 0;
            Buffer[offset + 2] = 0;
            Buffer[offset + 3] = 0;
            return;
        }

        var inv = 1f / outA;
        var or = (src.R * srcA + Buffer[offset] * dstA * invSrc) * inv;
        var og = (src.G * srcA + Buffer[offset + 1] * dstA * invSrc) * inv;
        var ob = (src.B * srcA + Buffer[offset + 2] * dstA * invSrc) * inv;
        var oa = outA * 255f;

        // Each channel is rounded to the nearest integer and clamped to the byte range before
        // storing.
        Buffer[offset] = (byte)Math.Clamp((int)MathF.Round(or), 0, 255);
        Buffer[offset + 1] = (byte)Math.Clamp((int)MathF.Round(og), 0, 255);
        Buffer[offset + 2] = (byte)Math.Clamp((int)MathF.Round(ob), 0, 255);
        Buffer[offset + 3] = (byte)Math.Clamp((int)MathF.Round(oa), 0, 255);
    }

    public void FillRect(int x, int y, int width, int height, RgbaColor color)
    {
        if (width <= 0 || height <= 0 || color.A == 0)
        {
            return;
        }

        var x0 = Math.Max(0, x);
        var y0 = Math.Max(0, y);
        // Clips the rectangle to the canvas. For example, x = −3 and width = 10 on an 8-wide
        // canvas covers columns 0 to 6.
        var x1 = Math.Min(Width, x + width);
        var y1 = Math.Min(Height, y + height);
        for (var py = y0; py < y1; py++)
        {
            for (var px = x0; px < x1; px++)
            {
                BlendSrcOver(px, py, color);
            }
        }
    }

    public void StrokeRect(int x, int y, int width, int height, RgbaColor color, int thickness = 1)
    {
        if (width <= 0 || height <= 0 || thickness <= 0 || color.A == 0)
        {
            return;
        }

        // Thickness is capped at the shorter side. The side bands cover only the rows between the
        // top and bottom bands, so when height ≥ 2×t no pixel of a translucent border is blended
        // twice.
        var t = Math.Min(thickness, Math.Min(width, height));
        FillRect(x, y, width, t, color);
        // When height equals t, the top band already covers the whole rectangle.
        if (height > t)
        {
            FillRect(x, y + height - t, width, t, color);
        }

        var innerHeight = height - t * 2;
        if (innerHeight > 0)
        {
            FillRect(x, y + t, t, innerHeight, color);
            if (width > t)
            {
                FillRect(x + width - t, y + t, t, innerHeight, color);
            }
        }
    }

    /// <summary>
    /// Uses embedded 5×7 bitmap font covering the 95 printable ASCII characters; other characters draw as '?'.
    /// </summary>
    public (int Width, int Height) MeasureText(string text, int scale = 1)
    {
        // Ignores CR and starts a new line at each LF. Width is (columns×6 − 1)×scale, dropping
        // the trailing gap; height is (lines×9 − 2)×scale. For "AB\nC" at scale 2 that gives 22
        // wide and 32 tall.
        if (string.IsNullOrEmpty(text))
        {
            return (0, 0);
        }

        // A scale below 1 is treated as 1, the same as in DrawText.
        var effectiveScale = Math.Max(1, scale);
        var maxColumns = 0;
        var currentColumns = 0;
        var lines = 1;
        foreach (var ch in text)
        {
            if (ch == '\r')
            {
                continue;
            }

            if (ch == '\n')
            {
                maxColumns = Math.Max(maxColumns, currentColumns);
                currentColumns = 0;
                lines++;
                continue;
            }

            currentColumns++;
        }

        maxColumns = Math.Max(maxColumns, currentColumns);
        // Text made only of line breaks has zero width and a height of lines × 7 × scale.
        if (maxColumns == 0)
        {
            return (0, lines * GlyphHeight * effectiveScale);
        }

        var width = (maxColumns * GlyphAdvanceX - 1) * effectiveScale;
        var height = (lines * GlyphAdvanceY - 2) * effectiveScale;
        return (width, height);
    }

    public void DrawText(int x, int y, string text, RgbaColor color, int scale = 1)
    {
        if (string.IsNullOrEmpty(text) || color.A == 0)
        {
            return;
        }

        var effectiveScale = Math.Max(1, scale);
        var cursorX = x;
        var cursorY = y;
        foreach (var ch in text)
        {
            if (ch == '\r')
            {
                continue;
            }

            if (ch == '\n')
            {
                // A newline returns to the starting x and moves down 9×scale pixels.
                cursorX = x;
                cursorY += GlyphAdvanceY * effectiveScale;
                continue;
            }

            var glyph = GetGlyph(ch);
            for (var row = 0; row < GlyphHeight; row++)
            {
                // Row 0 is shifted down by 48 and row 6 by 0, and the mask keeps the 5 pixel bits
                // of that row.
                var rowBits = (int)((glyph >> ((GlyphHeight - 1 - row) * 8)) & 0x1F);
                if (rowBits == 0)
                {
                    continue;
                }

                for (var col = 0; col < GlyphWidth; col++)
                {
                    // Column 0 tests bit 4 and column 4 tests bit 0, so the most significant bit
                    // is drawn leftmost.
                    var mask = 1 << (GlyphWidth - 1 - col);
                    if ((rowBits & mask) == 0)
                    {
                        continue;
                    }

                    // Each lit bit becomes a scale×scale square, clipped and blended like any
                    // other fill. At scale 3, row 2 column 1 fills a 3×3 square at (x+3, y+6).
                    FillRect(cursorX + col * effectiveScale, cursorY + row * effectiveScale, effectiveScale, effectiveScale, color);
                }
            }

            // The cursor advances for every character, including blanks.
            cursorX += GlyphAdvanceX * effectiveScale;
        }
    }

    public byte[] ToPngBytes()
        => RgbaPngWriter.Encode(Width, Height, Buffer);

    public void SavePng(string filePath)
        => RgbaPngWriter.WritePng(filePath, Width, Height, Buffer);

    private static ulong GetGlyph(char ch)
    {
        // Maps printable ASCII 32 to 126 onto the table. The unsigned compare also rejects control
        // characters, whose index is negative.
        var index = ch - 32;
        if ((uint)index < (uint)Font5x7.Length)
        {
            return Font5x7[index];
        }

        // Entry 31 is code 63, '?', which is used for every character outside the table.
        return Font5x7[31];
    }

    // 5-wide × 7-tall glyphs, one byte per row packed into a ulong: the top row is in bits 48–55,
    // the bottom row in bits 0–7. Within a row, 5 pixels occupy the low 5 bits with MSB on the left.
    private static readonly ulong[] Font5x7 = new[]
    {
        // Space (32) through / (47)
        0UL, 1130315200332800UL, 2825744883384320UL, 2848877747046912UL,
        1142478715821572UL, 7065479034901248UL, 3397576964772365UL, 1130297953353728UL,
        567382494413826UL, 2256206483817480UL, 11012816505344UL, 4415746737152UL,
        1032UL, 520093696UL, 1024UL, 283691315101696UL,
        // 0 (48) through 9 (57)
        3959423329964302UL, 1139111293617166UL, 3959345767780383UL, 3959345767321870UL,
        569590276882946UL, 8743445329940750UL, 1697715177197838UL, 8726832447227912UL,
        3959414622064910UL, 3959414637789708UL,
        // : (58) through @ (64)
        4398046512128UL, 4398046512136UL, 567382628631554UL, 133146017792UL,
        2256206467040264UL, 3959350028926980UL, 3959440509702158UL,
        // A (65) through Z (90)
        3959414907277585UL, 8463014517870878UL, 3959410360586510UL, 8463014299767070UL,
        8743385687920671UL, 8743385687920656UL, 3959410478092559UL, 4803839837409553UL,
        3945064967701518UL, 1972532484903436UL, 4804952116695569UL, 4521260802379807UL,
        4814851965784337UL, 4812652908974353UL, 3959414672396558UL, 8463014517805072UL,
        3959414672658957UL, 8463014518067729UL, 4239785791127838UL, 8730139571782660UL,
        4803839602528526UL, 4803839602526724UL, 4803839669902097UL, 4803809319194897UL,
        4803809318798340UL, 8726832447229983UL,
        // [ (91) through ` (96)
        3949480261453838UL, 4512412933881856UL, 3942857320825358UL, 1136968037564416UL,
        31UL, 2256197860196352UL,
        // a (97) through z (122)
        60147306767UL, 4521320948764958UL, 60415807758UL, 282639199179023UL,
        60416790542UL, 1698780294940680UL, 16565975056654UL, 4521286723244305UL,
        1125951513822222UL, 562975756915212UL, 4521269459948562UL, 3382115014280206UL,
        112022851857UL, 129135350033UL, 60415873294UL, 129136201744UL,
        64710705409UL, 94909763600UL, 64693862686UL, 2260724890470662UL,
        73300775693UL, 73300773380UL, 73301038346UL, 73182480913UL,
        73300640014UL, 133177804831UL,
        // { (123) through ~ (126)
        1697680581986310UL, 1130315200594948UL, 3379907350626828UL, 34712190976UL,
    };
}
