/*
 * Tracks whether the app is in the foreground or background and reports each transition to
 * subscribers. The platform's lifecycle hooks call OnStart, OnSleep and OnResume through
 * ILifecycleObserver, and other code reads CurrentAppState or listens to AppStateChanged through
 * ILifecycleManager.
 */
namespace Foundation.Core.BusinessLayer.Manager.Lifecycle
{
    using System;
    using Foundation.Core.BusinessLayer.Configuration;
    using Foundation.Core.BusinessLayer.Logger;

    public class LifecycleManager : ILifecycleManager, ILifecycleObserver
    {
        public AppState CurrentAppState { get; private set; }

        public event EventHandler<AppLifecycleChange> AppStateChanged;

        private string Header
        {
            get { return "[LifecycleManager]"; }
        }

        /// <summary>
        /// Each hook does the same three steps: it logs, it updates the state, and it raises the
        /// event. Because the state is set before the event is raised, a handler that reads
        /// CurrentAppState already sees the new value.
        /// </summary>
        public void OnStart()
        {
            Log.Message("App has been started.", Header);
            CurrentAppState = AppState.Foreground;
            AppStateChanged?.Invoke(this, AppLifecycleChange.Start);
        }

        public void OnSleep()
        {
            Log.Message("App has been put to sleep.", Header);
            CurrentAppState = AppState.Background;
            AppStateChanged?.Invoke(this, AppLifecycleChange.Sleep);
        }

        public void OnResume()
        {
            Log.Message("App has been put back to foreground.", Header);
            CurrentAppState = AppState.Foreground;
            AppStateChanged?.Invoke(this, AppLifecycleChange.Resume);
        }
    }
}
