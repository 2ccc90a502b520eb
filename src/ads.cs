using UnityEngine;
using GoogleMobileAds.Api;

public class ads : MonoBehaviour {

	public string BannerId;
	public string InterstitialId;
	public int showInterstitialEveryXGameover;
	public static int gameoverCounter;

	private int counter;

	static ads _instance;
	private InterstitialAd interstitial;
	private BannerView bannerView;

	protected ads() {
	}

	/// <summary>
	/// Null until the first ads object runs Start. MapScript and MenuScript call it from their own
	/// Start.
	/// </summary>
	public static ads Instance
	{
		get 
		{ 
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		// A zero interval would match the counter's starting 0 every frame, so it is raised to 1.
		if (showInterstitialEveryXGameover == 0) {
			showInterstitialEveryXGameover = 1;
		}

		counter = 0;

		// The first instance survives scene loads; later copies destroy themselves before touching
		// _instance.
		if (FindObjectsOfType (typeof(ads)).Length > 1) {
			Destroy (gameObject);
			return;
		}
		_instance = this;
		RequestBanner();
		RequestInterstitial();
		// The banner loads hidden and shows only after ShowBannerAds.
		HideBannerAds ();
		DontDestroyOnLoad(gameObject);
	}


	// Update is called once per frame
	void Update () {
		// The static counter is raised elsewhere. At exactly the interval an interstitial shows
		// and the count restarts, so an interval of 3 shows on every third game over.
		if (gameoverCounter == showInterstitialEveryXGameover) {
			showAds ();
			gameoverCounter = 0;
		}
	}

	void RequestBanner()
	{
		bannerView = new BannerView (BannerId, AdSize.Banner, AdPosition.Bottom);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	void RequestInterstitial()
	{
		// Clean up before creating a new interstitial.
		if (interstitial != null) {
			interstitial.Destroy();
		}

		interstitial = new InterstitialAd(InterstitialId);
		interstitial.OnAdClosed += HandleInterstialAdClosed;

		AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request);
	}
		
	public void showAds() {
		// A shown interstitial is replaced when it is closed; one not loaded yet is requested anew.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
			RequestInterstitial ();
		}
	}

	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleInterstialAdClosed(object sender, System.EventArgs args)
	{
		//chir can destroy interstitial
		if (interstitial != null) {
			interstitial.Destroy();
		}
		RequestInterstitial ();
	}

	public void HideBannerAds () {
		bannerView.Hide ();
	}

	public void ShowBannerAds() {
		if (bannerView != null) {
			bannerView.Show();
		}
	}
}
