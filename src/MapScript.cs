using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;
using Spine.Unity;

public class MapScript : MonoBehaviour {
	#region: member variables

	private int lastUnlockedLevel;

	public GameObject[] levelButtonArray;

	public GameObject scrollView;
	public GameObject textFacebook;

	private string language;
	private int soundOn;
	private bool facebookButtonClicked;
	private bool leftApp;

	#endregion

	#region: Public API

	// Use this for initialization
	void Start () {
		
		ads.Instance.HideBannerAds ();

		checkSoundState ();

		lastUnlockedLevel = PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1);
		// Levels 1 to lastUnlockedLevel are opened, so the array must hold that many buttons. For
		// example, a saved 5 opens indices 0 to 4.
		for (int i = 0; i < lastUnlockedLevel; i++) {
			levelButtonArray[i].GetComponent<UIButton>().normalSprite = "level_open";
			levelButtonArray[i].GetComponent<BoxCollider>().enabled = true;
		}

		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");
		if (language.Equals ("eng")) {
			textFacebook.GetComponent<UILabel>().text = "Support us to\nbring more level\nin the future!";
		} else {
			textFacebook.GetComponent<UILabel>().text = "Like page\nđể ủng hộ\nchúng tôi!";
		}

		// Past level 30, the scroll is moved by -360 times the last unlocked button's world x to
		// bring that button into view.
		if (lastUnlockedLevel > 30) {
			scrollView.GetComponent<UIScrollView> ().MoveRelative (new Vector3 (-360f * levelButtonArray [lastUnlockedLevel - 1].transform.position.x, 0f, 0f));
		}
	}

	//xac dinh trang thai cua sound config trong playerpref
	//neu sound dang duoc bat tu giao dien menu thi trong game play van bi tat
	//vi tiep tuc xu li --> kiem tra o day cua scene level select
	public void checkSoundState(){
		// The key defaults to 1, so sound stays on until the menu saves a 0.
		soundOn = PlayerPrefs.GetInt ("soundOn", 1);
		if (soundOn == 0) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = 1f;
		}
	}

	void centerOnLastLevel() {
		scrollView.GetComponent<UICenterOnChild> ().CenterOn (levelButtonArray [lastUnlockedLevel - 1].transform);
	}

	void Update () {
		
	}

	public void backToMenu () {
		SceneManager.LoadScene ("MainMenu");
	}

	public void openFacebook () {
		if (!facebookButtonClicked) { //ko co cai nay se bi click 2 lan --> mo 2 page
			facebookButtonClicked = true;
			StartCoroutine ("OpenFacebookPage");
		}
	}

	/// <summary>
	/// The app link is tried first. If the app lost focus within one second, leftApp is set and the
	/// browser page is skipped.
	/// </summary>
	IEnumerator OpenFacebookPage() {
		leftApp = false;
		Application.OpenURL("fb://page/0000000000000000");
		yield return new WaitForSeconds (1);

		facebookButtonClicked = false;
		if (leftApp) {
			leftApp = false;
		} else {
			Application.OpenURL ("https://www.facebook.com/Example-Studio-0000000000000000/");
		}
	}

	/// <summary>
	/// Set on every pause. Only OpenFacebookPage clears it.
	/// </summary>
	void OnApplicationPause() {
		leftApp = true;
	}

	#endregion
}
