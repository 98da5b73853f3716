/*
 * Event arguments reporting whether a permission was granted, plus an IsNeverAsked flag; both
 * remain settable after construction.
 */
using System;

namespace Foundation.Core.BusinessLayer.Utilities
{
    public class RequestPermissionResultArgs : EventArgs
    {
        public bool IsPermissionGranted { get; set; }

        public bool IsNeverAsked { get; set; }

        public RequestPermissionResultArgs(bool isPermissionGranted, bool isNeverAsked)
        {
            IsPermissionGranted = isPermissionGranted;
            IsNeverAsked = isNeverAsked;
        }
    }
}
