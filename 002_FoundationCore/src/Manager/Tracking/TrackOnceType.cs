/*
 * Once-tracking modes with explicit values: None is 0, OnceForAction 1 and OnceForContextData 2.
 */
namespace Foundation.Core.BusinessLayer.Manager.Tracking
{
    public enum TrackOnceType
    {
        None = 0,
        OnceForAction = 1,
        OnceForContextData = 2,
    }
}
