namespace Foundation.Core.Tests.Parsers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Builds the 25 D10 config registers (24 bits each) by hand, from the bit layouts in D10ConfigFileRegisterBlocks.cs:
    /// a block (start, length) counts its start from the register's most significant bit.
    /// </summary>
    internal class ConfigRegisters
    {
        /// <summary>
        /// Registers are numbered from 1 as in the layout file, so register n lives at index n - 1.
        /// </summary>
        private readonly int[] _registers = new int[25];

        /// <summary>
        /// Set only ORs the value in and never clears bits first, so set each field once on a
        /// zeroed register. A value wider than length spills into the neighbouring field. Example:
        /// start 8, length 8 shifts by 24 - 8 - 8 = 8, so 2 becomes 0x000200.
        /// </summary>
        public ConfigRegisters Set(int register, int start, int length, int value)
        {
            _registers[register - 1] |= value << (24 - start - length);
            return this;
        }

        public ConfigRegisters Clear(int register, int start, int length)
        {
            // The mask is length ones moved to the field. Example: start 20, length 4 gives 0xF
            // shifted by 0, which clears the lowest nibble.
            _registers[register - 1] &= ~(((1 << length) - 1) << (24 - start - length));
            return this;
        }

        /// <summary>The registers as the hearing aid sends them: three bytes each, least significant first.</summary>
        public byte[] Bytes => _registers.SelectMany(r => new[] { (byte)r, (byte)(r >> 8), (byte)(r >> 16) }).ToArray();

        /// <summary>The registers as a hex string: six characters each, most significant first.</summary>
        public string Hex => string.Concat(_registers.Select(r => r.ToString("X6")));

        /// <summary>A fitted device: firmware major.2, platform 3, brand code 0, two programs (Universal, Music), named "Pure 7".</summary>
        public static ConfigRegisters Device(int firmwareMajor)
        {
            var registers = new ConfigRegisters()
                .Set(1, 0, 24, 0x123456)                                      // Crc
                .Set(2, 2, 6, 25).Set(2, 8, 8, 2).Set(2, 16, 8, 1)            // NumReg, VerMaj, VerMin
                .Set(3, 0, 8, firmwareMajor).Set(3, 8, 8, 2).Set(3, 16, 1, 1) // FwVerMaj, FwVerMin, Nele (V4)
                .Set(4, 0, 8, 3).Set(4, 13, 1, 1).Set(4, 20, 1, 1)            // Plt, Ilk, OVD (V4)
                .Set(4, 22, 1, 1).Set(4, 23, 1, 1)                            // Binf, Spr
                .Set(5, 20, 4, 2)                                             // VcSs
                .Set(6, 1, 2, 2).Set(6, 4, 1, 1).Set(6, 17, 1, 1)             // Bat, Ft, IndRfOff (V4)
                .Set(7, 4, 6, 1).Set(7, 15, 1, 1).Set(7, 22, 1, 1).Set(7, 23, 1, 1) // P0: Pnl Universal, Vc, Is, Ia
                .Set(8, 4, 6, 6).Set(8, 23, 1, 1)                             // P1: Pnl Music, Ia
                .Set(13, 13, 1, 1).Set(13, 14, 2, 1);                         // Ma, Dev
            var name = "Pure 7";
            for (var i = 0; i < name.Length; i++)
            {
                // Three name characters go in each register, and the first one takes the lowest
                // byte. For "Pure 7", 'P' lands in bits 0-7 of register 19, ' ' lands in bits
                // 16-23 of register 19, and "7" ends in register 20.
                registers.Set(19 + i / 3, 16 - 8 * (i % 3), 8, name[i]);      // NameChar1, NameChar2, NameChar3
            }

            return registers;
        }
    }
}
