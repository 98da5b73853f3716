/*
 * The three lifecycle changes that ILifecycleManager.AppStateChanged reports.
 */
namespace Foundation.Core.BusinessLayer.Manager.Lifecycle
{
    public enum AppLifecycleChange
    {
        Start,
        Sleep,
        Resume
    }
}
