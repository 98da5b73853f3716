using System;

namespace Foundation.Core.BusinessLayer.Manager.Lifecycle
{
    /// <summary>
    /// Tells when the app starts, sleeps or resumes.
    /// </summary>
    public interface ILifecycleManager
    {
        event EventHandler<AppLifecycleChange> AppStateChanged;
    }
}
