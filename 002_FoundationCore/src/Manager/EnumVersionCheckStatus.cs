/*
 * Version check states; Clean is 0, and Started, Locked and Alerted follow from 1.
 */
namespace Foundation.Core.BusinessLayer.Manager
{
    public enum EnumVersionCheckStatus
    {
        Clean = 0,
        Started,
        Locked,
        Alerted
    }
}
