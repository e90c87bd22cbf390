// Stand-in for the mobile ads SDK, not the real one: only the types that the SDK's interfaces and
// event args in src name.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class CustomNativeTemplateAd { }
}
