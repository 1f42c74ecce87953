using UnityEngine;

using System;
using System.Collections;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;

    void Start()
    {
		// Only the first launch, before splas sets "mmmm", starts from a clean store; later
		// launches keep the saved settings and progress.
		if (PlayerPrefs.GetInt ("mmmm") == 0)
			PlayerPrefs.DeleteAll();
        this.RequestBanner();
        this.RequestInterstitial();
		this.RequestInterstitialVideo();
    }
	private static GoogleMobileAdsDemoScript instance = null;

	public static GoogleMobileAdsDemoScript Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	public void RateUsLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crossroadgame");
	}
	public void MoreGamesLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}
	public void showB()
	{
		bannerView.Show ();
	}
	public void HideBannerAds()
	{
		bannerView.Hide ();
	}
	public void showI()
	{
		ShowInterstitial ();
	}
	public void showIV()
	{
		ShowInterstitialVideo ();
	}
	IEnumerator DisplayInterstitial(){
		yield return new WaitForSeconds(2.0f);
	}
	IEnumerator DisplayInterstitialVideo(){
		yield return new WaitForSeconds(2.0f);
	}
	private void RequestInterstitialVideo()
	{
		#if UNITY_ANDROID
		string adUnitId = "ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "IOS_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Initialize an InterstitialAd.
		this.interstitialVideo = new InterstitialAd(adUnitId);

		// Register for ad events.
		this.interstitialVideo.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitialVideo.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitialVideo.AdOpened += this.HandleInterstitialOpened;
		this.interstitialVideo.AdClosing += this.HandleInterstitialClosing;
		this.interstitialVideo.AdClosed += this.HandleInterstitialClosed;
		this.interstitialVideo.AdLeftApplication += this.HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitialVideo.LoadAd(this.createAdRequest());
	}
	private void RequestBanner()
	{
		#if UNITY_ANDROID
		string adUnitId = "ANDROID_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "IOS_BANNER_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Create a banner at the bottom of the screen.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
	}

	private void RequestInterstitial()
    {
        #if UNITY_ANDROID
			string adUnitId = "ANDROID_INTERSTITIAL_AD_UNIT_ID";
        #elif UNITY_IPHONE
			string adUnitId = "IOS_INTERSTITIAL_AD_UNIT_ID";
        #else
			string adUnitId = "unexpected_platform";
        #endif

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
        this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.interstitial.AdOpened += this.HandleInterstitialOpened;
        this.interstitial.AdClosing += this.HandleInterstitialClosing;
        this.interstitial.AdClosed += this.HandleInterstitialClosed;
        this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(this.createAdRequest());
    }

    // Returns an ad request with customized ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }

    private void ShowInterstitial()
    {
		// An ad that is still loaded is kept and shown; only a used one is replaced.
		if (!interstitial.IsLoaded())
		{
			interstitial.Destroy();
			this.RequestInterstitial();
		}
		StartCoroutine (ShowInterstitialAfterDelay ());
    }

	IEnumerator ShowInterstitialAfterDelay()
	{
		yield return new WaitForSeconds (1.5f);
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}else
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	private void ShowInterstitialVideo()
	{
		if (!interstitialVideo.IsLoaded())
		{
			interstitialVideo.Destroy();
			this.RequestInterstitialVideo();
		}
		StartCoroutine (ShowInterstitialVideoAfterDelay ());
	}

	IEnumerator ShowInterstitialVideoAfterDelay()
	{
		yield return new WaitForSeconds (1.5f);
		if (interstitialVideo.IsLoaded())
		{
			interstitialVideo.Show();
		}else
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
						+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		UnityEngine.AudioListener.volume = 0f;
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		UnityEngine.AudioListener.volume = 1f;

		MonoBehaviour.print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{

		MonoBehaviour.print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}

	#endregion
}
