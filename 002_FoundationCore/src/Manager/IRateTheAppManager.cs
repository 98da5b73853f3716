/*
 * Rating prompt: initialise, show an alert or open the store, taking screen references typed as
 * object.
 */
namespace Foundation.Core.BusinessLayer.Manager
{
    public interface IRateTheAppManager
    {
        void Initialize();

        object ShowRateTheAppAlert(object screenReference);

        void LaunchStore(object screenReference);
    }
}
