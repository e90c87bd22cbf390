/*
 * Event data for an ad that failed to load, carrying its Message.
 */
namespace GoogleMobileAds.Api
{
    using System;

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }

    }
}
