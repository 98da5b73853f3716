/*
 * Exposes the current app state and raises AppStateChanged with an AppLifecycleChange value.
 */
namespace Foundation.Core.BusinessLayer.Manager.Lifecycle
{
    using System;
    using Foundation.Core.BusinessLayer.Configuration;

    public interface ILifecycleManager
    {
        AppState CurrentAppState { get; }

        event EventHandler<AppLifecycleChange> AppStateChanged;
    }
}
