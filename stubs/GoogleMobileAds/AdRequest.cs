// Stand-in for the mobile ads SDK, not the real one: no network, no real ad.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        List<string> testDevices;

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() { return new AdRequest { testDevices = new List<string>(testDevices) }; }
        }
    }
}
