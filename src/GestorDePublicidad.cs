using UnityEngine;
using GoogleMobileAds.Api;

public class GestorDePublicidad : MonoBehaviour {
    private InterstitialAd interstitial;
    public string unidad;
    
    void Awake()
    {


    }
	// Use this for initialization
	void Start () {
        RequestInterstitial();

	}
    public void cargaradmob()
    {
        RequestInterstitial();
    }
	
	public void Perder() 
    {
        ShowInterstitial();
	}
	 

   /// <summary>
   /// Each call destroys the interstitial and replaces it with a new, loading one. An interstitial
   /// shows once, so cargaradmob must run before the next Perder.
   /// </summary>
   private void RequestInterstitial()
    {
        // Create an interstitial.
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(unidad);

        AdRequest request = new AdRequest.Builder()
              .AddTestDevice("SIMULATOR")
              .AddTestDevice("YOUR_TEST_DEVICE_ID")   
               .Build();
        

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    private void ShowInterstitial()
    {
        // If no ad is loaded, the show request is dropped, not queued.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }
}
