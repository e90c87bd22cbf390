/*
 * Drives the rewarded video ad panel. Start subscribes to the SDK's single RewardBasedVideoAd
 * instance and OnDestroy removes the same handlers. The request button calls solicitar, which
 * starts a load; the loaded event reveals the show button, and mostrar plays the ad when it is
 * ready. The reward event adds ammo to shared state and sets guardar to 1, which makes the score
 * panel redraw and save on its next Update; reiniciar returns the panel to its idle look.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;

public class videorecompensado : MonoBehaviour
{
  private RewardBasedVideoAd rewardBasedVideo;
  public GameObject pantallaganar;
  public Text textoganar;
  public Image botonCargar;
  public Image botonMostrar;
  string informacionreward;
  public Text textBotonSolicitar;
  public Text textBotonSolicitartitulo;
  public Text textBotonMostrar;
  public Boolean loadedVideo = false;
  //-----------------------------------------------
  void Start()
  {
    rewardBasedVideo = RewardBasedVideoAd.Instance;
    rewardBasedVideo.OnAdLoaded += HandleOnAdLoaded;
    rewardBasedVideo.OnAdFailedToLoad += HandleOnAdFailedToLoad;
    rewardBasedVideo.OnAdOpening += HandleOnAdOpening;
    rewardBasedVideo.OnAdStarted += HandleOnAdStarted;
    rewardBasedVideo.OnAdRewarded += HandleOnAdRewarded;
    rewardBasedVideo.OnAdClosed += HandleOnAdClosed;
    rewardBasedVideo.OnAdLeavingApplication += HandleOnAdLeavingApplication;
  }

  //-----------------------------------------------
  void OnDestroy()
  {
    // The video is the SDK's one instance and outlives this scene, so the handlers leave with it.
    rewardBasedVideo.OnAdLoaded -= HandleOnAdLoaded;
    rewardBasedVideo.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
    rewardBasedVideo.OnAdOpening -= HandleOnAdOpening;
    rewardBasedVideo.OnAdStarted -= HandleOnAdStarted;
    rewardBasedVideo.OnAdRewarded -= HandleOnAdRewarded;
    rewardBasedVideo.OnAdClosed -= HandleOnAdClosed;
    rewardBasedVideo.OnAdLeavingApplication -= HandleOnAdLeavingApplication;
  }

  //-----------------------------------------------
  void Update()
  {
  }

  private void RequestRewardedVideo()
  {
    // Puts the panel in a waiting state before the asynchronous load; the outcome arrives through
    // HandleOnAdLoaded or HandleOnAdFailedToLoad.
    loadedVideo = false;
    textBotonSolicitar.transform.gameObject.SetActive(true);
    textBotonSolicitar.text = "Wait...";
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    // A request built with no targeting or test-device options.
    AdRequest request = new AdRequest.Builder().Build();
    rewardBasedVideo.LoadAd(request, adUnitId);
  }

  private void LoadRewardBasedAD()
  {
    loadedVideo = false;
    textBotonSolicitar.transform.gameObject.SetActive(true);
    textBotonSolicitar.text = "Wait...";
    string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    AdRequest request = new AdRequest.Builder()
          .AddTestDevice("SIMULATOR")
          .AddTestDevice("YOUR_TEST_DEVICE_ID")
          .Build();
    rewardBasedVideo.LoadAd(request, adUnitId);
  }
  //-----------------------------------------------
  private void ShowRewardBasedAD()
  {
    // Only a loaded ad is shown and greys both buttons; either way the show button and its label
    // are hidden and the status text cleared, so pressing it before a load finishes hides it
    // without playing anything.
    if (rewardBasedVideo.IsLoaded())
    {
      print("fue leido");
      rewardBasedVideo.Show();
      botonCargar.color = Color.gray;
      botonMostrar.color = Color.gray;
    }
    botonMostrar.transform.gameObject.SetActive(false);
    textBotonMostrar.transform.gameObject.SetActive(false);
    textBotonSolicitar.text = string.Empty;
  }

  //-----------------------------------------------
  public void solicitar()
  {
    RequestRewardedVideo();
  }
  //-----------------------------------------------
  public void mostrar()
  {
    ShowRewardBasedAD();
  }
  //----------------------------------------------- TRANSMISIONES
  public void HandleOnAdLoaded(object sender, EventArgs args)
  {
    // Green marks the show button as ready; LoadReward then makes it and its label visible.
    botonMostrar.color = Color.green;
    LoadReward();
  }

  public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
  {
    // The SDK's failure message is stored, and FailReward turns the panel into a retry prompt.
    informacionreward = args.Message;
    FailReward();
  }

  public void HandleOnAdOpening(object sender, EventArgs args)
  {
  }

  public void HandleOnAdStarted(object sender, EventArgs args)
  {
  }

  public void HandleOnAdClosed(object sender, EventArgs args)
  {

  }

  public void HandleOnAdLeavingApplication(object sender, EventArgs args)
  {

  }

  public void HandleOnAdRewarded(object sender, Reward args)
  {
    // Example: a reward of 10 coins produces "You just got 10 coins!", which datosderewared then
    // displays.
    informacionreward = string.Format("You just got {0} {1}!", args.Amount, args.Type);
    // The ad's reward amount is only displayed; the ammo grant is fixed at 20, 10 and 10 for
    // lasers 2 to 4.
    EstadoJuego.estadoJuego.Laser2 += 20;
    EstadoJuego.estadoJuego.Laser3 += 10;
    EstadoJuego.estadoJuego.Laser4 += 10;
    // Setting guardar makes the score component redraw the counts and call Guardar on its next
    // frame.
    EstadoJuego.estadoJuego.guardar = 1;
    print("");
    datosderewared();
  }

  //-----------------------------------------------

  void FailReward()
  {
    textBotonSolicitartitulo.text = "Failure";
    // The request label stays visible, so the player can press request again.
    textBotonSolicitar.text = "<< Click to Retry";
  }

  void LoadReward()
  {
    botonMostrar.transform.gameObject.SetActive(true);
    textBotonMostrar.transform.gameObject.SetActive(true);
  }

  public void datosderewared()
  {
    // Shows the win screen with whatever informacionreward holds, here the reward text just set.
    pantallaganar.SetActive(true);
    textoganar.text = informacionreward;
  }

  public void reiniciar()
  {
    // Restores the colors and labels changed by loading, showing and failure, and hides the show
    // button until the next successful load.
    botonCargar.color = Color.white;
    botonMostrar.color = Color.white;
    botonMostrar.transform.gameObject.SetActive(false);
    textBotonMostrar.transform.gameObject.SetActive(false);
    textBotonSolicitartitulo.text = "Earn Munitions";
    textBotonSolicitar.text = string.Empty;
  }
}
