/*
 * Ear mold kinds; None is 0 and Undefined is 1, so the named mold types start at 2.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EarMoldType
    {
        None = 0,
        Undefined,
        EarMoldNone,
        EarMoldShort,
        EarMoldLong,
        ClicMoldShort,
        RicSClicmoldLong,
        RicMClicmoldLong,
        RicPClicmoldLong,
        EarMoldSPLong,
        EarMoldDic
    }
}
