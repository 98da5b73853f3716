/*
 * Sends a TrackingEvent, with a separate entry point for calls from the background.
 */
namespace Foundation.Core.BusinessLayer.Manager.Tracking
{
    public interface ITrackingChannel
    {
        void Track(TrackingEvent trackingEvent);
        void TrackFromBackground(TrackingEvent trackingEvent);
    }
}
