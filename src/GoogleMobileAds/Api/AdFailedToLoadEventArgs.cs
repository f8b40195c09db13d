/*
 * Carries the message text of a failed ad load to event handlers.
 */
using System;


namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
