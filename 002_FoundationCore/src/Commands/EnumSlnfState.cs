/*
 * The leading zeros do not make octal in C#, so Off is 2 and Front through Right are 5 to 8.
 */
namespace Foundation.Core.BusinessLayer.Commands
{
    //SLnF_NV_Info_t.State
    public enum EnumSlnfState
    {
        Off = 02,
        Front = 05,
        Back = 06,
        Left = 07,
        Right = 08
    }
}
