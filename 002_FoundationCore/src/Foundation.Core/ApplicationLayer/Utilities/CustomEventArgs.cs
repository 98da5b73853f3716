/*
 * Event data with two flags, whether a permission was granted and whether it was never asked, both
 * passed to the constructor and settable later.
 */
using System;

namespace Foundation.Core.ApplicationLayer.Utilities
{
    public class CustomEventArgs : EventArgs
    {
        public bool IsPermissionGranted { get; set; }
        public bool IsNeverAsked { get; set; }

        public CustomEventArgs(bool isPermissionGranted, bool isNeverAsked)
        {
            IsPermissionGranted = isPermissionGranted;
            IsNeverAsked = isNeverAsked;
        }
    }
}
