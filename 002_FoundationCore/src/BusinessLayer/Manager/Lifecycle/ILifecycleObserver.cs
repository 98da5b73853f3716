/*
 * Callbacks matching the three AppLifecycleChange values: start, sleep and resume.
 */
namespace Foundation.Core.BusinessLayer.Manager.Lifecycle
{
    public interface ILifecycleObserver
    {
        void OnStart();

        void OnSleep();

        void OnResume();
    }
}
