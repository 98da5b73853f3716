/*
 * Tracking front end: enable and disable it, read IsDisabled, set default string parameters, and
 * track events in the foreground or background.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager.Tracking
{
    public interface ITrackingManager
    {
        bool IsDisabled { get; }
        Dictionary<string, string> DefaultParameter { get; set; }
        void Enable();
        void Disable();
        void Track(TrackingEvent toBeTracked);
        void TrackFromBackground(TrackingEvent toBeTracked);
    }
}
