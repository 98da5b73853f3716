/*
 * Unsigned codes where step n after KeepAliveOff names an interval of 30 times n seconds; for
 * example, 4 is Sec120 and 15 is Sec450.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum RfKeepAlive : uint
    {
        KeepAliveOff = 0,
        Sec30 = 1,
        Sec60 = 2,
        Sec90 = 3,
        Sec120 = 4,
        Sec150 = 5,
        Sec180 = 6,
        Sec210 = 7,
        Sec240 = 8,
        Sec270 = 9,
        Sec300 = 10,
        Sec330 = 11,
        Sec360 = 12,
        Sec390 = 13,
        Sec420 = 14,
        Sec450 = 15
    }
}
