/*
 * Reads the saved version check status; GetAppVersionStatus returns nothing directly.
 */
namespace Foundation.Core.BusinessLayer.Manager
{
    public interface IVersionCheckManager
    {
        EnumVersionCheckStatus GetSavedVersionStatus();

        void GetAppVersionStatus();
    }
}
