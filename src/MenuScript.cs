/*
 * Drives the main menu scene. On Start it hides the banner, applies the saved sound setting, reads
 * the saved language and gives the zombie a random skin. It also shows a one-time congratulation
 * once the game is marked complete. Button handlers toggle the info panel, the settings buttons,
 * the language and the sound, and load the map scene. Settings are kept in PlayerPrefs under
 * shared keys, and shareScreenShot saves a screenshot and passes it to an Android send intent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Spine.Unity;

public class MenuScript : MonoBehaviour {
	#region: member variables

	public GameObject dialogRemoveAd;
	public GameObject btInfo, btSound, btLanguage;
	public GameObject zombie;
	public GameObject toastMessage;
	public GameObject btRemoveAd;
	public GameObject congratMessage;

	public GameObject mainUI1, mainUI2, infoUI, removeAdText, congratMessageLbl;

	public AudioClip clickSound;

	private string language;
	private int zombieSkin;

	/// <summary>
	/// Static, so it can be read without a menu instance; it holds 0 when the purchase key was
	/// never saved.
	/// </summary>
	public static int alreadyPurchaseRemoveAd;

	/// <summary>
	/// Whether the sound and language buttons are currently shown; openSetting flips it on each
	/// call.
	/// </summary>
	private bool isSettingOpen;
	private int soundOn;
	bool leftApp;
	#endregion

	#region: Public API

	// Use this for initialization
	void Start () {
		
		ads.Instance.HideBannerAds ();
		Application.targetFrameRate = 60;

		// Sets the global listener volume from the saved flag and tints btSound to match before
		// the rest of the menu is set up.
		checkSoundState ();

		alreadyPurchaseRemoveAd = PlayerPrefs.GetInt (Constant.PURCHASE_REMOVE_AD, 0);

		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");
		isSettingOpen = false;

		// change zombie skin
		zombieSkin = Random.Range (0, 4);
		// Random.Range with int bounds excludes the upper bound, so zombieSkin is 0 to 3 and
		// exactly one case runs.
		switch (zombieSkin) {
		case 0:
			zombie.GetComponent<SkeletonAnimation>().skeleton.SetSkin ("da xam");break;
		case 1:
			zombie.GetComponent<SkeletonAnimation>().skeleton.SetSkin ("da xanh");break;
		case 2:
			zombie.GetComponent<SkeletonAnimation>().skeleton.SetSkin ("toc do");break;
		case 3:
			zombie.GetComponent<SkeletonAnimation>().skeleton.SetSkin ("toc vang");break;
		}	
		// Resets the slots to the setup pose so the attachments of the skin just set show at once.
		zombie.GetComponent<SkeletonAnimation>().skeleton.SetSlotsToSetupPose ();

		// Shown only once: SHOW_NOTE_COMPLETE defaults to 1 and is set to 0 before the message
		// appears, so later menu loads skip it.
		if (PlayerPrefs.GetInt (Constant.GAME_COMPLETED, 0) == 1 && PlayerPrefs.GetInt (Constant.SHOW_NOTE_COMPLETE, 1) == 1) {
			PlayerPrefs.SetInt (Constant.SHOW_NOTE_COMPLETE, 0);
			if (language.Equals ("eng")) {
				congratMessageLbl.GetComponent<UILabel> ().text = "Congratulation! You've completed the game."
				+ "\nMore level will coming soon.\nThank you for playing!";
			} else {
				congratMessageLbl.GetComponent<UILabel> ().text = "Chúc mừng, bạn đã hoàn thành trò chơi."
				+ "\nSắp tới sẽ có nhiều level hơn nữa.\nCám ơn bạn đã chơi game!";
			}
			congratMessage.SetActive (true);
		}
	}

	/// <summary>
	/// Needs an AudioSource on this object; PlayOneShot lets quick repeated clicks overlap instead
	/// of restarting one clip.
	/// </summary>
	void playClickSound () {
		GetComponent <AudioSource>().PlayOneShot (clickSound);
	}

	void Awake(){
	}

	//ham duoc goi khi nguoi dung out app nhu an home dien thoai => lam song lai thay vi bat dau lai
	void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus) {
			//nếu pausestatus = false là game bật lại nếu true là tắt
		}

	}
	void OnEnable(){
	}
	void OnDisable(){
	}

	public void closeCongratMessage () {
		playClickSound ();
		congratMessage.SetActive (false);
	}

	void Update () {
	}

	/// <summary>
	/// showInfo and hideInfo are inverses: one swaps both main UI groups for the info panel, the
	/// other swaps them back.
	/// </summary>
	public void showInfo () {
		mainUI1.SetActive (false);
		mainUI2.SetActive (false);
		infoUI.SetActive (true);
		playClickSound ();
	}

	public void hideInfo () {
		mainUI1.SetActive (true);
		mainUI2.SetActive (true);
		infoUI.SetActive (false);
		playClickSound ();
	}
		
	public void play () {
		playClickSound ();
		SceneManager.LoadScene ("MapScene");
	}
		
	/// <summary>
	/// Opening calls checkLanguage first so the flag sprite matches the saved language, then
	/// activates both buttons and plays their tweens forward. Closing resets the tweens to their
	/// start before hiding the buttons, so the next open animates from the beginning again.
	/// </summary>
	public void openSetting () {
		playClickSound ();
		checkLanguage ();
		if (!isSettingOpen) {
			btSound.SetActive (true);
			btLanguage.SetActive (true);
			btSound.GetComponent <TweenPosition>().PlayForward();
			btSound.GetComponent <TweenRotation>().PlayForward();
			btLanguage.GetComponent <TweenPosition>().PlayForward();
			btLanguage.GetComponent <TweenRotation>().PlayForward();

			isSettingOpen = true;
		} else {
			btSound.GetComponent <TweenPosition>().ResetToBeginning();
			btSound.GetComponent <TweenRotation>().ResetToBeginning();
			btLanguage.GetComponent <TweenPosition>().ResetToBeginning();
			btLanguage.GetComponent <TweenRotation>().ResetToBeginning();

			btSound.SetActive (false);
			btLanguage.SetActive (false);

			isSettingOpen = false;
		}
	}
		
	//xac dinh trang thai cua sound config trong playerpref
	//neu sound dang duoc bat tu giao dien menu thi trong game play van bi tat
	//vi tiep tuc xu li ham nay trong Start() cua game play
	public void checkSoundState(){
		// Default 1 means sound is on when the key was never written; only 0 mutes.
		soundOn = PlayerPrefs.GetInt ("soundOn", 1);
		if (soundOn == 0) {
			AudioListener.volume = 0f;
			btSound.GetComponent <UIButton>().defaultColor = Color.gray;
		} else {
			AudioListener.volume = 1f;
			btSound.GetComponent <UIButton>().defaultColor = Color.white;
		}
	}

	/// <summary>
	/// Flips the saved language between "eng" and "vie" and saves at once so other scenes read the
	/// new value. Any stored value other than "eng" counts as not English, so the next call writes
	/// "eng".
	/// </summary>
	public void changeLanguage () {
		playClickSound ();
		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");
		if (language.Equals ("eng")) {
			PlayerPrefs.SetString (Constant.LANGUAGE, "vie");
			PlayerPrefs.Save ();
			btLanguage.GetComponent <UIButton>().normalSprite = "bt-flag-2";
		} else {
			PlayerPrefs.SetString (Constant.LANGUAGE, "eng");
			PlayerPrefs.Save ();
			btLanguage.GetComponent <UIButton>().normalSprite = "bt-flag-1";
		}
		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");
	}

	/// <summary>
	/// Only updates the flag sprite: "bt-flag-1" for "eng" and "bt-flag-2" for every other value.
	/// </summary>
	public void checkLanguage () {
		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");
		if (language.Equals ("eng")) {
			btLanguage.GetComponent <UIButton>().normalSprite = "bt-flag-1";
		} else {
			btLanguage.GetComponent <UIButton>().normalSprite = "bt-flag-2";
		}	
	}

	/// <summary>
	/// Toggles the saved flag: 1 becomes 0, muting and greying the button in its default, hover and
	/// pressed states; any other value becomes 1 and restores white.
	/// </summary>
	public void changeSoundState () {
		playClickSound ();
		soundOn = PlayerPrefs.GetInt ("soundOn", 1);
		if (soundOn == 1) {
			AudioListener.volume = 0f;
			PlayerPrefs.SetInt ("soundOn", 0);
			btSound.GetComponent <UIButton>().defaultColor = Color.gray;
			btSound.GetComponent <UIButton>().hover = Color.gray;
			btSound.GetComponent <UIButton>().pressed = Color.gray;
		} else {
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt ("soundOn", 1);
			btSound.GetComponent <UIButton>().defaultColor = Color.white;
			btSound.GetComponent <UIButton>().hover = Color.white;
			btSound.GetComponent <UIButton>().pressed = Color.white;
		}
	}

	/// <summary>
	/// Forwards to changeSoundState and does nothing else.
	/// </summary>
	public void changeSound () {
		changeSoundState ();
	}

	public void openInfo () {
	}

	//check app enter pause, either press home button or open another app
	void OnApplicationPause() {
		leftApp = true;
	}

	public IEnumerator shareScreenShot () {
		playClickSound ();
		// A relative name is written under persistentDataPath on mobile, which is why the path
		// below is built from it. The file is written at the end of the frame, so the intent goes
		// out in the next one.
		Application.CaptureScreenshot ("share.png");
		yield return null;
		string pathToFile = Application.persistentDataPath + "/share.png";
		print ("image path " + pathToFile);

		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// Each Call<AndroidJavaObject> returns the intent itself and the result is discarded; the
		// calls only change intentObject.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + pathToFile);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);

		intentObject.Call<AndroidJavaObject> ("setType", "image/png");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "I Saw Zombie");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "Just played this great game! https://play.google.com/store/apps/details?id=com.isaw.zombie  #isawzombie");

		// UnityPlayer.currentActivity is the running Android activity, so startActivity lets the
		// system pick an app that accepts the send intent.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}

	#endregion

	#region: Help functions

	#endregion
}
