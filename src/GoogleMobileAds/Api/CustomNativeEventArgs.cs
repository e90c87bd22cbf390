/*
 * Event data that carries the CustomNativeTemplateAd the event concerns.
 */
namespace GoogleMobileAds.Api{
  using System;

    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
