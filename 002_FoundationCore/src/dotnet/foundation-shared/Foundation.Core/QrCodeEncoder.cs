/*
 * Turns a text payload into a QR Code module grid, and optionally into an SVG string, entirely in
 * managed code. Encode converts the text to UTF-8 and picks the smallest supported version that
 * fits. It then builds the data codewords, splits them into blocks with Reed-Solomon check bytes,
 * and interleaves them. Function patterns are drawn once on a base grid, while a parallel fnMask
 * records every reserved cell. That mask must be complete before data placement, which skips
 * exactly those cells. Each of the eight masks is then tried on a clone with data and format bits,
 * and the lowest penalty wins. RenderSvg only consumes Encode's result, and both static tables are
 * indexed directly by version number 1..10.
 */
using System.Security;
using System.Text;

namespace Foundation.Core;

/// <summary>
/// Pure .NET ISO/IEC 18004 QR renderer. Produces a Model 2 QR Code from a UTF-8
/// payload at error-correction level M (15% recovery), byte mode, mask-selected
/// per the standard penalty evaluation. Versions 1..10 are supported, and the
/// matrix can be rendered inline as SVG.
/// </summary>
public static class QrCodeEncoder
{
    /// <summary>
    /// Encodes <paramref name="payload"/> into a QR Code matrix at ECC level M
    /// (byte mode, mask selected by the ISO/IEC 18004 penalty score). Throws
    /// <see cref="ArgumentException"/> when the payload exceeds the V10-M
    /// byte-mode capacity of 213 bytes.
    /// </summary>
    public static QrCodeMatrix Encode(string payload)
    {
        // Null, empty and whitespace-only payloads are rejected before any encoding work.
        ArgumentException.ThrowIfNullOrWhiteSpace(payload);
        var utf8 = System.Text.Encoding.UTF8.GetBytes(payload);
        var version = SelectVersion(utf8.Length);
        var spec = VersionSpecsM[version];
        // Side length grows four modules per version, e.g. V1 gives 21 and V10 gives 57.
        var size = 17 + version * 4;
        var data = BuildDataCodewords(utf8, version, spec.TotalDataCodewords);
        var interleaved = BuildInterleavedCodewords(data, spec);

        var fnMask = new bool[size, size];
        var baseGrid = new bool[size, size];
        PlaceFunctionPatterns(baseGrid, fnMask, version, size);

        // Mask 0 always beats int.MaxValue, so this starting value is always replaced. Because the
        // comparison is strict, a tie keeps the lower-numbered mask.
        var bestGrid = baseGrid;
        var bestPenalty = int.MaxValue;
        for (var mask = 0; mask < 8; mask++)
        {
            // Each mask needs its own copy because data placement writes into the grid in place.
            // Cloning a bool[,] copies every element.
            var candidate = (bool[,])baseGrid.Clone();
            PlaceDataAndMask(candidate, fnMask, interleaved, size, mask);
            PlaceFormatBits(candidate, size, mask);
            var penalty = ComputePenalty(candidate, size);
            if (penalty < bestPenalty)
            {
                bestPenalty = penalty;
                bestGrid = candidate;
            }
        }

        return new QrCodeMatrix(version, size, bestGrid);
    }

    /// <summary>
    /// Renders <paramref name="payload"/> as compact inline SVG (a single path
    /// element with one unit square per dark module) for embedding in HTML.
    /// <paramref name="darkColor"/> and <paramref name="lightColor"/> accept CSS
    /// colour strings (<c>#0b0e14</c> / <c>#ffffff</c> by default for dark-on-light
    /// contrast). The <c>viewBox</c> width and height include the quiet zone,
    /// clamped to between four and sixteen modules.
    /// </summary>
    public static string RenderSvg(
        string payload,
        string darkColor = "#0b0e14",
        string lightColor = "#ffffff",
        int quietZoneModules = 4,
        string ariaLabel = "QR code")
    {
        var matrix = Encode(payload);
        // Values outside 4..16 are pulled to the nearest bound. For example, a V1 symbol with the
        // default zone of 4 gets a 29-unit viewBox.
        var quietZone = Math.Clamp(quietZoneModules, 4, 16);
        var viewBoxSize = matrix.Size + quietZone * 2;
        // SecurityElement.Escape replaces XML special characters such as quotes and angle
        // brackets, so a supplied colour or label cannot end the surrounding attribute value
        // early. Blank inputs fall back to the defaults.
        var safeDark = string.IsNullOrWhiteSpace(darkColor) ? "#0b0e14" : SecurityElement.Escape(darkColor.Trim());
        var safeLight = string.IsNullOrWhiteSpace(lightColor) ? "#ffffff" : SecurityElement.Escape(lightColor.Trim());
        var safeAria = SecurityElement.Escape(string.IsNullOrWhiteSpace(ariaLabel) ? "QR code" : ariaLabel.Trim());

        // The capacity is only a starting estimate of about six characters per module; the builder
        // grows as needed.
        var sb = new StringBuilder(matrix.Size * matrix.Size * 6);
        sb.Append($"<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 {viewBoxSize} {viewBoxSize}\" shape-rendering=\"crispEdges\" role=\"img\" aria-label=\"{safeAria}\">");
        sb.Append($"<rect width=\"{viewBoxSize}\" height=\"{viewBoxSize}\" fill=\"{safeLight}\"/>");
        sb.Append($"<path fill=\"{safeDark}\" d=\"");
        for (var row = 0; row < matrix.Size; row++)
        {
            for (var col = 0; col < matrix.Size; col++)
            {
                if (matrix.Modules[row, col])
                {
                    // Each dark module becomes its own closed unit-square subpath, shifted right
                    // and down by the quiet zone.
                    sb.Append($"M{col + quietZone},{row + quietZone}h1v1h-1z");
                }
            }
        }
        sb.Append("\"/></svg>");
        return sb.ToString();
    }

    /// <summary>
    /// Scans versions upward and returns the first whose data capacity holds the bytes. Capacity
    /// subtracts the 4-bit mode indicator and the length field. For example, V1 gives (128-4-8)/8 =
    /// 14 bytes, so a 15-byte payload moves to V2 with (224-12)/8 = 26. V10 gives (1728-20)/8 =
    /// 213, the limit quoted in the exception.
    /// </summary>
    private static int SelectVersion(int byteCount)
    {
        for (var version = 1; version <= 10; version++)
        {
            var lengthBits = version >= 10 ? 16 : 8;
            var capacity = (VersionSpecsM[version].TotalDataCodewords * 8 - 4 - lengthBits) / 8;
            if (byteCount <= capacity)
            {
                return version;
            }
        }
        throw new ArgumentException(
            $"Payload length ({byteCount} UTF-8 bytes) exceeds ISO/IEC 18004 V10-M capacity (213 bytes).",
            nameof(byteCount));
    }

    /// <summary>
    /// Bit stream layout is the byte-mode indicator, the length, then the payload, most significant
    /// bit first. Zero bits follow up to the next byte boundary, and alternating pad bytes fill the
    /// rest. The caller's version choice guarantees the header and payload already fit in
    /// totalDataCodewords bytes.
    /// </summary>
    private static byte[] BuildDataCodewords(byte[] utf8, int version, int totalDataCodewords)
    {
        var bits = new List<bool>(totalDataCodewords * 8);
        AppendBits(bits, 0b0100, 4);
        // The length field is 16 bits only for V10; versions 1 to 9 use 8 bits.
        AppendBits(bits, utf8.Length, version >= 10 ? 16 : 8);
        foreach (var b in utf8)
        {
            AppendBits(bits, b, 8);
        }

        var totalBits = totalDataCodewords * 8;
        // The terminator is up to four zero bits, shortened, possibly to zero, when fewer bits
        // remain.
        var terminatorBits = Math.Min(4, totalBits - bits.Count);
        AppendBits(bits, 0, terminatorBits);
        while ((bits.Count & 7) != 0)
        {
            bits.Add(false);
        }

        var data = new byte[totalDataCodewords];
        for (var i = 0; i < bits.Count; i++)
        {
            if (bits[i])
            {
                // Packs bit i into byte i/8 at position 7-(i mod 8), so the first bit lands in the
                // byte's high bit.
                data[i >> 3] |= (byte)(1 << (7 - (i & 7)));
            }
        }

        // Worked example: a 3-byte payload in V1 uses 4+8+24 = 36 bits, plus a 4-bit terminator,
        // giving 5 bytes. Indexes 5..15 then receive EC, 11, EC, … in turn. Subtraction binds
        // tighter than &, so the parity is taken of i - padLength.
        var padLength = bits.Count >> 3;
        for (var i = padLength; i < totalDataCodewords; i++)
        {
            data[i] = (i - padLength & 1) == 0 ? (byte)0xEC : (byte)0x11;
        }

        return data;
    }

    /// <summary>
    /// Appends the low count bits of value, highest first. A count of 0 appends nothing, which
    /// happens when the data area is already full before the terminator.
    /// </summary>
    private static void AppendBits(List<bool> bits, int value, int count)
    {
        for (var i = count - 1; i >= 0; i--)
        {
            bits.Add((value >> i & 1) != 0);
        }
    }

    /// <summary>
    /// Group 1 blocks take data first, then the longer group 2 blocks, and each block gets its own
    /// check bytes. Output is data column by column across blocks, then check bytes column by
    /// column. For V8, columns 0..37 take four bytes each, column 38 takes only the two 39-byte
    /// blocks, then 22 columns of four check bytes follow. That gives 154 + 88 = 242 bytes, which
    /// equals TotalCodewords.
    /// </summary>
    private static byte[] BuildInterleavedCodewords(byte[] data, EccVersionSpec spec)
    {
        var totalBlocks = spec.G1Blocks + spec.G2Blocks;
        var dataBlocks = new byte[totalBlocks][];
        var ecBlocks = new byte[totalBlocks][];
        var genPoly = BuildRsGeneratorPoly(spec.EcPerBlock);

        var offset = 0;
        for (var b = 0; b < totalBlocks; b++)
        {
            var blockLength = b < spec.G1Blocks ? spec.G1Data : spec.G2Data;
            var block = new byte[blockLength];
            Array.Copy(data, offset, block, 0, blockLength);
            offset += blockLength;
            dataBlocks[b] = block;
            ecBlocks[b] = ComputeRsRemainder(block, genPoly);
        }

        var output = new byte[spec.TotalCodewords];
        var idx = 0;
        var maxDataBlockLength = Math.Max(spec.G1Data, spec.G2Data);
        for (var c = 0; c < maxDataBlockLength; c++)
        {
            for (var b = 0; b < totalBlocks; b++)
            {
                // Shorter group 1 blocks have run out in the last data column, so they are skipped
                // there.
                if (c < dataBlocks[b].Length)
                {
                    output[idx++] = dataBlocks[b][c];
                }
            }
        }
        for (var c = 0; c < spec.EcPerBlock; c++)
        {
            for (var b = 0; b < totalBlocks; b++)
            {
                output[idx++] = ecBlocks[b][c];
            }
        }

        return output;
    }

    /// <summary>
    /// Multiplies together (x - α^i) for i from 0 to degree-1 over GF(256). The array holds
    /// coefficients from highest to lowest power, with the implicit leading 1 omitted. Each pass
    /// multiplies the running product by one more factor, and root advances from α^0 by repeated
    /// multiplication by 2.
    /// </summary>
    private static byte[] BuildRsGeneratorPoly(int degree)
    {
        var poly = new byte[degree];
        poly[^1] = 1;
        byte root = 1;
        for (var i = 0; i < degree; i++)
        {
            for (var j = 0; j < degree; j++)
            {
                poly[j] = GfMul(poly[j], root);
                if (j + 1 < degree)
                {
                    poly[j] ^= poly[j + 1];
                }
            }
            root = GfMul(root, 2);
        }
        return poly;
    }

    /// <summary>
    /// Polynomial long division of the data block by the generator. Each input byte combines with
    /// the leading remainder coefficient to give the quotient term, the remainder shifts one place,
    /// and that multiple of the generator is subtracted with XOR. The final n bytes are the block's
    /// check codewords.
    /// </summary>
    private static byte[] ComputeRsRemainder(byte[] data, byte[] genPoly)
    {
        var n = genPoly.Length;
        var remainder = new byte[n];
        foreach (var b in data)
        {
            var factor = (byte)(b ^ remainder[0]);
            Array.Copy(remainder, 1, remainder, 0, n - 1);
            remainder[n - 1] = 0;
            for (var j = 0; j < n; j++)
            {
                remainder[j] ^= GfMul(genPoly[j], factor);
            }
        }
        return remainder;
    }

    /// <summary>
    /// Shift-and-add multiplication in GF(256) modulo 0x11D. Whenever the previous result had its
    /// top bit set, the shifted value is reduced by XOR with 0x11D. For example, GfMul(0x80, 2)
    /// shifts 0x80 to 0x100 and reduces it to 0x1D.
    /// </summary>
    private static byte GfMul(byte x, byte y)
    {
        var result = 0;
        for (var i = 7; i >= 0; i--)
        {
            result = (result << 1) ^ ((result >> 7) * 0x11D);
            if ((y >> i & 1) != 0)
            {
                result ^= x;
            }
        }
        return (byte)result;
    }

    private static void PlaceFunctionPatterns(bool[,] grid, bool[,] fnMask, int version, int size)
    {
        // Timing patterns (row 6 and column 6) span the entire matrix.
        for (var i = 0; i < size; i++)
        {
            // Even indexes are dark. The finders drawn next overwrite the timing cells that fall
            // inside their 9×9 areas.
            SetFn(grid, fnMask, 6, i, (i & 1) == 0);
            SetFn(grid, fnMask, i, 6, (i & 1) == 0);
        }

        PlaceFinder(grid, fnMask, 0, 0, size);
        PlaceFinder(grid, fnMask, 0, size - 7, size);
        PlaceFinder(grid, fnMask, size - 7, 0, size);

        var alignment = AlignmentCoords[version];
        foreach (var r in alignment)
        {
            foreach (var c in alignment)
            {
                // These three combinations would overlap finder patterns, so no alignment pattern
                // is drawn there. For V2, only (18,18) remains.
                if (r == 6 && c == 6) continue;
                if (r == 6 && c == alignment[^1]) continue;
                if (r == alignment[^1] && c == 6) continue;
                PlaceAlignment(grid, fnMask, r, c);
            }
        }

        // Format information area (dark module + reserved zones).
        for (var i = 0; i < 9; i++)
        {
            // Only fnMask is set, so these format cells stay light until PlaceFormatBits writes
            // them on each candidate. Index 6 is skipped because the timing pattern already owns
            // it.
            if (i != 6)
            {
                fnMask[8, i] = true;
                fnMask[i, 8] = true;
            }
        }
        for (var i = size - 8; i < size; i++)
        {
            fnMask[8, i] = true;
            fnMask[i, 8] = true;
        }

        // This fixed dark module sits just above the bottom-left format strip.
        SetFn(grid, fnMask, size - 8, 8, true);

        if (version >= 7)
        {
            PlaceVersionBits(grid, fnMask, version, size);
        }
    }

    /// <summary>
    /// Covers a 9×9 area, including a one-module separator ring. Cells outside the grid are dropped
    /// because the uint cast turns negative indexes into huge values. By Chebyshev distance from
    /// the centre, distance 0–1 is dark, 2 is light, 3 is dark, and the separator at 4 is light.
    /// </summary>
    private static void PlaceFinder(bool[,] grid, bool[,] fnMask, int topRow, int leftCol, int size)
    {
        for (var r = -1; r <= 7; r++)
        {
            for (var c = -1; c <= 7; c++)
            {
                var row = topRow + r;
                var col = leftCol + c;
                if ((uint)row >= (uint)size || (uint)col >= (uint)size)
                {
                    continue;
                }
                var isDark = (uint)Math.Max(Math.Abs(r - 3), Math.Abs(c - 3)) <= 1u
                             || Math.Max(Math.Abs(r - 3), Math.Abs(c - 3)) == 3;
                SetFn(grid, fnMask, row, col, isDark);
            }
        }
    }

    private static void PlaceAlignment(bool[,] grid, bool[,] fnMask, int centerRow, int centerCol)
    {
        for (var r = -2; r <= 2; r++)
        {
            for (var c = -2; c <= 2; c++)
            {
                // Only the ring at distance 1 is light, which gives a dark centre, a light ring
                // and a dark 5×5 border.
                var isDark = Math.Max(Math.Abs(r), Math.Abs(c)) != 1;
                SetFn(grid, fnMask, centerRow + r, centerCol + c, isDark);
            }
        }
    }

    private static void PlaceVersionBits(bool[,] grid, bool[,] fnMask, int version, int size)
    {
        var rem = version;
        for (var i = 0; i < 12; i++)
        {
            // Computes the 12-bit BCH remainder of the version number with generator 0x1F25,
            // reducing whenever bit 11 would shift out.
            rem = (rem << 1) ^ ((rem >> 11) * 0x1F25);
        }
        // BCH(18,6): bits 17..12 hold the 6-bit version number; bits 11..0 hold
        // the 12-bit remainder.
        var value = (version << 12) | rem;
        for (var i = 0; i < 18; i++)
        {
            var bit = (value >> i & 1) != 0;
            // Bit i goes to row i/3, column size-11+i%3 in the top-right block, and to the
            // transposed cell in the bottom-left. For V7 (size 45), that is columns 34..36.
            var a = size - 11 + i % 3;
            var b = i / 3;
            SetFn(grid, fnMask, b, a, bit);
            SetFn(grid, fnMask, a, b, bit);
        }
    }

    private static void PlaceDataAndMask(bool[,] grid, bool[,] fnMask, byte[] codewords, int size, int mask)
    {
        var bitIndex = 0;
        var totalBits = codewords.Length * 8;
        var upward = true;
        // Walks two-column strips from the right edge leftward, alternating upward and downward.
        // Within each row, the right column is filled before the left.
        for (var right = size - 1; right >= 1; right -= 2)
        {
            if (right == 6)
            {
                // Column 6 holds the vertical timing pattern, so the strip shifts left by one and
                // every later strip pairs columns accordingly.
                right = 5;
            }
            for (var vert = 0; vert < size; vert++)
            {
                var row = upward ? size - 1 - vert : vert;
                for (var j = 0; j < 2; j++)
                {
                    var col = right - j;
                    if (fnMask[row, col])
                    {
                        continue;
                    }
                    // Reserved cells do not consume bits. Once all codewords are used, the
                    // remaining cells get remainder bits of zero, which are still masked below.
                    var bit = bitIndex < totalBits && (codewords[bitIndex >> 3] >> (7 - (bitIndex & 7)) & 1) != 0;
                    bitIndex++;
                    grid[row, col] = bit ^ IsMasked(mask, row, col);
                }
            }
            upward = !upward;
        }
    }

    /// <summary>
    /// The eight standard mask conditions; true means the data bit is inverted. Any value other
    /// than 0..6 uses the mask 7 rule.
    /// </summary>
    private static bool IsMasked(int mask, int r, int c) =>
        mask switch
        {
            0 => (r + c) % 2 == 0,
            1 => r % 2 == 0,
            2 => c % 3 == 0,
            3 => (r + c) % 3 == 0,
            4 => (r / 2 + c / 3) % 2 == 0,
            5 => (r * c % 2) + (r * c % 3) == 0,
            6 => ((r * c % 2) + (r * c % 3)) % 2 == 0,
            _ => ((r + c) % 2 + (r * c % 3)) % 2 == 0
        };

    private static void PlaceFormatBits(bool[,] grid, int size, int mask)
    {
        const int BchGeneratorPolynomial = 0b10100110111;
        // The two error-level bits above the mask are zero, which the standard uses for level M.
        // That leaves just the mask number as the 5-bit format data.
        var data = mask;
        var rem = data;
        for (var i = 0; i < 10; i++)
        {
            rem = (rem << 1) ^ ((rem >> 9) * BchGeneratorPolynomial);
        }
        // BCH(15,5) codeword = (5-bit data << 10) | 10-bit remainder, XORed with
        // the fixed format mask. Bit i is read via `(format >> i & 1)`.
        var runningFormat = ((data << 10) | rem) ^ 0b101010000010010;

        // First copy goes around the top-left finder. Bits 0–5 go down column 8, bit 6 skips the
        // timing row to row 7, bit 7 is at (8,8), bit 8 at (8,7), and bits 9–14 run along row 8
        // leftward from column 5.
        for (var i = 0; i <= 5; i++)
        {
            grid[i, 8] = (runningFormat >> i & 1) != 0;
        }
        grid[7, 8] = (runningFormat >> 6 & 1) != 0;
        grid[8, 8] = (runningFormat >> 7 & 1) != 0;
        grid[8, 7] = (runningFormat >> 8 & 1) != 0;
        for (var i = 9; i < 15; i++)
        {
            grid[8, 14 - i] = (runningFormat >> i & 1) != 0;
        }
        // Second copy: bits 0–7 run leftward along row 8 from the right edge, and bits 8–14 run
        // down column 8 over the bottom seven rows.
        for (var i = 0; i < 8; i++)
        {
            grid[8, size - 1 - i] = (runningFormat >> i & 1) != 0;
        }
        for (var i = 8; i < 15; i++)
        {
            grid[size - 15 + i, 8] = (runningFormat >> i & 1) != 0;
        }
        // Rewrites the fixed dark module next to the bottom format strip.
        grid[size - 8, 8] = true;
    }

    /// <summary>
    /// Sums four scores, and lower is better. Runs and finder-like patterns are scored in every row
    /// and column, each monochrome 2×2 block adds 3 with overlapping blocks each counted, and
    /// dark/light imbalance is penalized.
    /// </summary>
    private static int ComputePenalty(bool[,] grid, int size)
    {
        var penalty = 0;

        for (var row = 0; row < size; row++)
        {
            penalty += ScoreLineRunAndPattern(grid, size, row, true);
            penalty += ScoreLineRunAndPattern(grid, size, row, false);

            for (var col = 0; col < size; col++)
            {
                if (row + 1 < size && col + 1 < size
                    && grid[row, col] == grid[row, col + 1]
                    && grid[row, col] == grid[row + 1, col]
                    && grid[row, col] == grid[row + 1, col + 1])
                {
                    penalty += 3;
                }
            }
        }

        var darkModules = 0;
        var total = size * size;
        for (var r = 0; r < size; r++)
        {
            for (var c = 0; c < size; c++)
            {
                if (grid[r, c])
                {
                    darkModules++;
                }
            }
        }
        // This works out to 10 points per whole 5% step away from 50% dark. For example, 265 dark
        // modules out of 441 (about 60%) gives |53000 - 44100| / 4410 = 2 steps, or 20 points.
        var deviation = Math.Abs(darkModules * 200 - total * 100);
        penalty += (deviation / (total * 10)) * 10;

        return penalty;
    }

    /// <summary>
    /// Scores one row or column; the cell order depends on rowMode. A run reaching five equal cells
    /// adds 3, and each further cell adds 1, so a run of 7 costs 5. Every 11-cell window matching a
    /// finder-like pattern adds 40. Cells beyond the grid edge are not considered.
    /// </summary>
    private static int ScoreLineRunAndPattern(bool[,] grid, int size, int fixedIdx, bool rowMode)
    {
        var penalty = 0;
        // 11-bit sliding window — needed to detect both finder-pattern delimiters
        // (1:1:3:1:1 ratio with required quiet zone on either side).
        const int MaskWidth = 11;
        // Reading the oldest cell first, this is dark-light-dark-dark-dark-light-dark followed by
        // four light cells. Pattern2 is the same shape with the four light cells in front.
        const int Pattern1 = 0b10111010000;
        const int Pattern2 = 0b00001011101;
        var runLength = 0;
        var runColor = false;
        var window = 0;

        for (var idx = 0; idx < size; idx++)
        {
            var cell = rowMode ? grid[fixedIdx, idx] : grid[idx, fixedIdx];
            // The newest cell enters at the low bit, and the window is masked back to 11 bits.
            window = ((window << 1) | (cell ? 1 : 0)) & ((1 << MaskWidth) - 1);
            // Matches are only tested once the window holds 11 real cells.
            if (idx >= MaskWidth - 1)
            {
                if (window == Pattern1 || window == Pattern2)
                {
                    penalty += 40;
                }
            }
            // A colour change, or the first cell of the line, starts a new run of length 1.
            if (idx == 0 || cell != runColor)
            {
                runColor = cell;
                runLength = 1;
            }
            else
            {
                runLength++;
                if (runLength == 5)
                {
                    penalty += 3;
                }
                else if (runLength > 5)
                {
                    penalty++;
                }
            }
        }

        return penalty;
    }

    /// <summary>
    /// Every function-pattern write goes through here, so each module drawn is also marked reserved
    /// and later skipped by data placement.
    /// </summary>
    private static void SetFn(bool[,] grid, bool[,] fnMask, int row, int col, bool dark)
    {
        grid[row, col] = dark;
        fnMask[row, col] = true;
    }

    /// <summary>
    /// Per-version (V1-V10, ECC level M) total codewords, error-correction
    /// codewords per block, block counts per group, and data codewords per block.
    /// Versions V11+ are not supported.
    /// </summary>
    private readonly record struct EccVersionSpec(
        int TotalCodewords,
        int EcPerBlock,
        int G1Blocks,
        int G1Data,
        int G2Blocks,
        int G2Data)
    {
        /// <summary>
        /// Equals TotalCodewords minus all check bytes; for example, V1 has 26 - 10 = 16 and V10
        /// has 346 - 5×26 = 216.
        /// </summary>
        public int TotalDataCodewords => G1Blocks * G1Data + G2Blocks * G2Data;
    }

    /// <summary>
    /// Slot 0 is unused so that the version number can index the array directly.
    /// </summary>
    private static readonly EccVersionSpec[] VersionSpecsM =
    [
        default,                          // index 0 sentinel
        new(26, 10, 1, 16, 0, 0),          // V1,  data = 16
        new(44, 16, 1, 28, 0, 0),          // V2,  data = 28
        new(70, 26, 1, 44, 0, 0),          // V3,  data = 44
        new(100, 18, 2, 32, 0, 0),         // V4,  data = 64 = 2*32
        new(134, 24, 2, 43, 0, 0),         // V5,  data = 86 = 2*43
        new(172, 16, 4, 27, 0, 0),         // V6,  data = 108 = 4*27
        new(196, 18, 4, 31, 0, 0),         // V7,  data = 124 = 4*31
        new(242, 22, 2, 38, 2, 39),        // V8,  data = 154 = 2*38 + 2*39
        new(292, 22, 3, 36, 2, 37),        // V9,  data = 182 = 3*36 + 2*37
        new(346, 26, 4, 43, 1, 44)         // V10, data = 216 = 4*43 + 1*44
    ];

    /// <summary>
    /// Centre coordinates for alignment patterns. Every row/column pair is used except the three
    /// that collide with finders.
    /// </summary>
    private static readonly int[][] AlignmentCoords =
    [
        [],                          // index 0 sentinel
        [],                          // V1 (no alignment pattern)
        [6, 18],                     // V2
        [6, 22],                     // V3
        [6, 26],                     // V4
        [6, 30],                     // V5
        [6, 34],                     // V6
        [6, 22, 38],                 // V7
        [6, 24, 42],                 // V8
        [6, 26, 46],                 // V9
        [6, 28, 50]                  // V10
    ];
}
