/*
 * Indexes the four bands: Band1 is 0 and Band4 is 3.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    public enum EnumFourBandEqualizer
    {
        Band1,
        Band2,
        Band3,
        Band4
    }
}
