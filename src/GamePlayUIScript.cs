/*
 * Runs one level of the game scene. Start reads the selected level from PlayerPrefs, loads that
 * level's asset data and spawns its objects under parentGameObject. It also picks the background
 * sprite and music by level range, shows a tutorial on a few levels and starts a one-second
 * countdown. Each frame, Update counts dead zombies; once all are dead it shows the win dialog and
 * stores the next unlocked level, while the countdown shows the lose dialog when it reaches zero.
 * Button handlers play a click sound and reload or switch scenes, and the level reaches the next
 * scene only through PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayUIScript : MonoBehaviour
{
	/// <summary>
	/// Read from SELECTED_LEVEL in Start, defaulting to 1; it drives the asset path, the background
	/// range, the tutorials and unlocking.
	/// </summary>
	private int gameLevel;
	public Transform parentGameObject;
	public GameObject bgImage;

	public GameObject lblLevel;

	public GameObject dialogWin, dialogLose;
	public GameObject lblTime;

	public GameObject menuObject;
	public GameObject tutorial1, tutorial2, tutorial3, tutorial4;
	private AssetLevelData data;
	public Sprite[] bgList;
	public AudioClip removeWoodSound, windSound, bombSound, clickSound;

	private string language;
	//calculate win
	private int totalZombie;
	private int lastUnlockedLevel;
	private int zombieDead;
	private int zombieSkin;
	//count down
	private int countDownTime;
	/// <summary>
	/// Static, so it survives scene reloads; it is incremented on each win and wrapped back to 0 on
	/// reaching 5, giving a 0–4 cycle.
	/// </summary>
	public static int winTime;
	/// <summary>
	/// Same 0–4 cycle as winTime, but counted on restarts.
	/// </summary>
	public static int restartTime;
	/// <summary>
	/// Set once a win is detected, so Update stops rechecking and the win branch runs only once per
	/// scene.
	/// </summary>
	private bool winGame;
	private GameObject gaObject;
	/// <summary>
	/// Holds only spawned objects carrying a Zombie component, so its count matches totalZombie.
	/// </summary>
	private List<GameObject> zombieList;
	private int soundOn;
	private bool isMenuOpen;
	void Start ()
	{
		ads.Instance.HideBannerAds ();
		gameLevel = PlayerPrefs.GetInt (Constant.SELECTED_LEVEL, 1);
		checkSoundState ();
		lastUnlockedLevel = PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1);
		totalZombie = 0;
		winGame = false;
		countDownTime = Constant.TIME_OUT;
		// Invoked by name, so countDown first runs one second after Start and then every second.
		InvokeRepeating ("countDown", 1, 1);
		// Level 7, for example, loads "Level/level7" from a Resources folder; if no asset is
		// found, data is null and the GetAllObjects call below throws.
		data = Resources.Load<AssetLevelData> ("Level/level" + gameLevel);

		language = PlayerPrefs.GetString (Constant.LANGUAGE, "eng");

		// Levels 1–30 use index 0, 31–60 index 1, and 61 and up index 2, so bgImage needs at least
		// three AudioSources and bgList three sprites; a level of 0 or below also takes the first
		// branch.
		if (gameLevel <= 30) {
			bgImage.GetComponents<AudioSource> () [0].Play ();
			bgImage.GetComponent<SpriteRenderer> ().sprite = bgList [0];

		} else if (gameLevel > 30 && gameLevel <= 60) {
			bgImage.GetComponents<AudioSource> () [1].Play ();
			bgImage.GetComponent<SpriteRenderer> ().sprite = bgList [1];
		} else if (gameLevel > 60) {
			bgImage.GetComponents<AudioSource> () [2].Play ();
			bgImage.GetComponent<SpriteRenderer> ().sprite = bgList [2];
		}
		zombieList = new List<GameObject>();
		lblLevel.GetComponent<UILabel> ().text = "Level " + gameLevel;
		foreach (LevelObject levelObject in data.GetAllObjects()) {
			GameObject spawnedObject = Instantiate<GameObject> (levelObject.prefab);
			spawnedObject.transform.position = levelObject.position;
			spawnedObject.transform.eulerAngles = levelObject.rotation;
			// Assigning the parent after the position keeps the world position that was just set.
			spawnedObject.transform.parent = parentGameObject;
			//calculate win
			if (spawnedObject.GetComponent<Zombie> () != null) {
				zombieList.Add (spawnedObject);
				totalZombie++;
			}
		}
		// Only levels 1, 2, 31 and 61 show a tutorial; any language value other than "eng" gets
		// the alternative text.
		if (gameLevel == 1) {
			tutorial1.SetActive (true);
			if (language.Equals ("eng")) {
				tutorial1.transform.FindChild ("text").GetComponent<UILabel> ().text = "Touch to trigger the bomb.";
			} else {
				tutorial1.transform.FindChild ("text").GetComponent<UILabel> ().text = "Chạm để phá bom.";
			}
		} else if (gameLevel == 2) {
			tutorial2.SetActive (true);
			if (language.Equals ("eng")) {
				tutorial2.transform.FindChild ("text").GetComponent<UILabel> ().text = "Touch to remove Wood object";
			} else {
				tutorial2.transform.FindChild ("text").GetComponent<UILabel> ().text = "Chạm để xóa thùng gỗ";
			}
		} else if (gameLevel == 31) {
			tutorial3.SetActive (true);
			if (language.Equals ("eng")) {
				tutorial3.transform.FindChild ("text").GetComponent<UILabel> ().text = "Swipe to cut the rope";
				tutorial3.transform.FindChild ("tur2").transform.FindChild ("text").GetComponent<UILabel> ().text = "Switch Button is activated \nwhen hit by Tennis Ball and Blade Saw";
			} else {
				tutorial3.transform.FindChild ("text").GetComponent<UILabel> ().text = "Vuốt để cắt sợi dây";
				tutorial3.transform.FindChild ("tur2").transform.FindChild ("text").GetComponent<UILabel> ().text = "Công tắc được bật \nkhi va vào bóng Tennis hoặc Lưỡi Cưa";
			}
		} else if (gameLevel == 61) {
			tutorial4.SetActive (true);
			if (language.Equals ("eng")) {
				tutorial4.transform.FindChild ("text").GetComponent<UILabel> ().text = "Drop the ball here";
			} else {
				tutorial4.transform.FindChild ("text").GetComponent<UILabel> ().text = "Ném bóng vào đây";
			}
		}
	}
	private void playClickSound(){
		GetComponent<AudioSource> ().PlayOneShot (clickSound);
	}
	/// <summary>
	/// The value is decremented before it is shown, so with TIME_OUT at 10 the first tick displays
	/// "0:09"; values below 10 get a padding zero.
	/// </summary>
	private void countDown(){
		countDownTime--;
		if (countDownTime > 9){
			lblTime.GetComponent<UILabel> ().text = "0:"+countDownTime;
		}else{
			lblTime.GetComponent<UILabel> ().text = "0:0"+countDownTime;
		}
		// Cancelling stops further ticks, so the lose dialog and the ad counter increment happen
		// once.
		if (countDownTime <= 0){
			CancelInvoke ("countDown");
			dialogLose.SetActive (true);
			ads.Instance.ShowBannerAds ();
			ads.gameoverCounter++;
		}
	}

	public void LogAchievedLevelEvent (string level)
	{
		Dictionary<String, object> achievedLevelParams = new Dictionary<String, object> ();
	}
	void Update ()
	{
		if (!winGame) {
			zombieDead = 0;
			// Rescans the whole list every frame instead of tracking deaths; a level with no
			// zombies satisfies 0 == 0 and is won on the first frame.
			for (int i = 0; i < zombieList.Count; i++) {
				if (zombieList [i].GetComponent<Zombie> ().isDead) {
					zombieDead++;
				}
			}
			if (zombieDead == totalZombie) {
				
				Debug.Log ("Win the game");
				winTime++;
				if (winTime == 5) {
					winTime = 0;
				}
				winGame = true;
				CancelInvoke ("countDown");
				dialogWin.SetActive (true);
				ads.Instance.ShowBannerAds ();
				ads.gameoverCounter++;
				// Level 90 is the last one: the next button is hidden and completion is saved.
				if (gameLevel == 90) {
					//disable button
					dialogWin.transform.FindChild ("next").gameObject.SetActive (false);
					PlayerPrefs.SetInt (Constant.GAME_COMPLETED, 1);
					PlayerPrefs.Save ();
				}
				unlockNextLevel ();
			}
		}
	}
	void unlockNextLevel ()
	{
		// Only raises the stored level and never past 90: finishing level 5 with 5 unlocked stores
		// 6, while replaying level 3 with 6 unlocked changes nothing.
		if ((gameLevel + 1 > lastUnlockedLevel) && (gameLevel + 1 <= 90)) {
			PlayerPrefs.SetInt (Constant.LAST_UNLOCKED_LEVEL, gameLevel + 1);
			PlayerPrefs.Save ();
		}
	}

	//check state sound bat tat
	public void checkSoundState ()
	{
		// A value of 0 mutes all audio through the global listener; any other value, including the
		// default 1, restores full volume.
		soundOn = PlayerPrefs.GetInt ("soundOn", 1);
		if (soundOn == 0) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = 1f;
		}
	}

	#region menu animation
	public void menuHandle ()
	{
		playClickSound ();
		if (!isMenuOpen) {
			isMenuOpen = true;
			// Component 0 is the opening tween and component 1 the closing one; resetting before
			// PlayForward replays each from its start on every toggle.
			menuObject.GetComponents<TweenPosition> () [0].ResetToBeginning ();
			menuObject.GetComponents<TweenPosition> () [0].PlayForward ();
		} else {
			isMenuOpen = false;
			menuObject.GetComponents<TweenPosition> () [1].ResetToBeginning ();
			menuObject.GetComponents<TweenPosition> () [1].PlayForward ();
		}
	}

	public void share ()
	{
		playClickSound ();
		// Started by name, so the string must match the coroutine's method name.
		StartCoroutine ("shareScreenShot");
	}

	public void nextLevel ()
	{
		playClickSound ();
		if (gameLevel < 90) {
			// LoadScene takes effect on the next frame, so the pref written after it is already
			// saved when the new scene's Start reads it.
			SceneManager.LoadScene ("GamePlay");
			PlayerPrefs.SetInt (Constant.SELECTED_LEVEL, gameLevel + 1);
			PlayerPrefs.Save ();
		} else {
			// After level 90, the map scene opens instead of another level.
			SceneManager.LoadScene ("MapScene");
		}
	}

	public void resetGame ()
	{
		playClickSound ();
		restartTime++;
		if (restartTime == 5) {
			restartTime = 0;
		}
		// Reloading the same scene reruns Start with the unchanged SELECTED_LEVEL, which replays
		// the level.
		SceneManager.LoadScene ("GamePlay");
	}

	public void toHome ()
	{
		playClickSound ();
		SceneManager.LoadScene ("MainMenu");
	}

	public void toMap ()
	{
		playClickSound ();
		SceneManager.LoadScene ("MapScene");
	}

	/// <summary>
	/// Saves a screenshot, then, once it is written at the end of the frame, sends an Android
	/// ACTION_SEND intent pointing at the file path under persistentDataPath.
	/// </summary>
	public IEnumerator shareScreenShot ()
	{
		Application.CaptureScreenshot ("share.png");
		yield return null;
		// This path assumes the screenshot name passed above was written under persistentDataPath.
		string path = Application.persistentDataPath + "/share.png";
		print ("image path " + path);
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");	
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + path);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject> ("setType", "image/png");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "I Saw Zombie");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "Just played this great game! https://play.google.com/store/apps/details?id=com.isaw.zombie" + "  #isawzombie");
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		// The intent is launched from the running Unity activity, which hands it to the system to
		// deliver.
		currentActivity.Call ("startActivity", intentObject);
	}
	#endregion
}
