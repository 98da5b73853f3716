/*
 * Names the config registers, with each value equal to its register number, so casting an int n
 * from 1 to 25 gives ConfigRegisterN; for example, 7 gives ConfigRegister7.
 */
namespace Foundation.Core.BusinessLayer.AnswerParser
{
    public enum EnumConfigRegisters
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no named register.
        /// </summary>
        ConfigRegister1 = 1,
        ConfigRegister2 = 2,
        ConfigRegister3 = 3,
        ConfigRegister4 = 4,
        ConfigRegister5 = 5,
        ConfigRegister6 = 6,
        ConfigRegister7 = 7,
        ConfigRegister8 = 8,
        ConfigRegister9 = 9,
        ConfigRegister10 = 10,
        ConfigRegister11 = 11,
        ConfigRegister12 = 12,
        ConfigRegister13 = 13,
        ConfigRegister14 = 14,
        ConfigRegister15 = 15,
        ConfigRegister16 = 16,
        ConfigRegister17 = 17,
        ConfigRegister18 = 18,
        ConfigRegister19 = 19,
        ConfigRegister20 = 20,
        ConfigRegister21 = 21,
        ConfigRegister22 = 22,
        ConfigRegister23 = 23,
        ConfigRegister24 = 24,
        ConfigRegister25 = 25
    }
}
