/*
 * Eight ocean-wave settings numbered from zero, so Set1 is 0 and Set8 is 7.
 */
namespace Foundation.Core.BusinessLayer.DataStructures.Tinnitus
{
    public enum TinnitusOceanWaveSetting
    {
        Set1 = 0,

        Set2 = 1,

        Set3 = 2,

        Set4 = 3,

        Set5 = 4,

        Set6 = 5,

        Set7 = 6,

        Set8 = 7,
    }
}
