/*
 * Drives the game scripts from the console: start resets Host, registers the three scene builders
 * and ninety level assets, queues MainMenu and steps until the menu's scripts have started. Each
 * builder runs at the end of a frame and wires the fields the scripts expect; because AddComponent
 * sends Awake at once, fields set after it are first seen in Start, which runs in the next frame.
 * command then turns one typed line into a press, tap, contact, map click or wait. Most cases end
 * with step, so a queued scene load is built and started before the next line is read, and a false
 * result means quit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;
using GoogleMobileAds.Api;

/// <summary>
/// Plays the engine's part: registers the scenes and the level assets that the scripts load,
/// builds each scene as its scene file would, and turns typed commands into presses, taps,
/// contacts and frames.
/// </summary>
public static class Scenes
{
	public static void start ()
	{
		// Must come first: it clears the scenes, assets, objects and timers, so anything
		// registered before it would be lost.
		Host.reset ();
		Host.scene ("MainMenu", mainMenu);
		Host.scene ("MapScene", mapScene);
		Host.scene ("GamePlay", gamePlay);
		registerLevels ();
		// Only queued here; step runs the frame at whose end MainMenu is built, then the frame in
		// which its scripts start.
		SceneManager.LoadScene ("MainMenu");
		step ();
	}

	// One frame; after a scene load, one more so that the new scene has started, as also when a
	// routine waits for the next frame.
	static void step ()
	{
		if (Host.frame ())
			Host.frame ();
	}

	public static bool command (string line)
	{
		// Runs of spaces count as one separator, and a blank line runs no frame. A missing
		// argument or a bad number throws, and Program.Main catches that and prints the usage.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words [0]) {
		case "quit":
			return false;
		case "show":
			show ();
			return true;
		case "close":
			InterstitialAd.close ();
			return true;
		case "wait":
			// wait 0.5 runs 30 frames; this case returns before step, so no extra frame is added.
			for (int i = 0; i < Math.Round (number (words [1]) * 60); i++)
				Host.frame ();
			return true;
		case "tap":
			// World coordinates become the screen point that Host.pointer stores in
			// Input.mousePosition; the press and the release take one frame each, and no step
			// follows.
			var point = Camera.main.WorldToScreenPoint (new Vector3 (number (words [1]), number (words [2]), 0));
			Host.pointer (point, true);
			Host.pointer (point, false);
			return true;
		case "contact":
		case "part":
			// Find only sees active objects in the scene, so prefabs and hidden objects cannot
			// touch anything. With equal names the first one created wins, and Instantiate copies
			// end in (Clone).
			GameObject a = GameObject.Find (words [1]), b = GameObject.Find (words [2]);
			if (a == null || b == null)
				Console.WriteLine ("no active object named " + (a == null ? words [1] : words [2]));
			else if (words [0] == "contact")
				Host.contact (a, b);
			else
				Host.part (a, b);
			break;
		case "level":
			// A map button's click: only an open button, whose collider MapScript turned on, takes it.
			var button = GameObject.Find ("level" + words [1]);
			if (button != null && button.GetComponent<BoxCollider> ().enabled) {
				PlayerPrefs.SetInt (Constant.SELECTED_LEVEL, int.Parse (words [1]));
				SceneManager.LoadScene ("GamePlay");
			} else {
				Console.WriteLine ("no open level button " + words [1]);
			}
			break;
		default:
			press (words [0]);
			break;
		}
		step ();
		return true;
	}

	static float number (string word) => float.Parse (word, CultureInfo.InvariantCulture);

	// An NGUI button's click: the public method of that name on the scene's scripts, started as a
	// coroutine when it is one.
	static void press (string method)
	{
		// Only scripts on active objects are searched, in FindObjectsOfType order. GetMethod with
		// Type.EmptyTypes finds public parameterless methods, inherited ones too, and the first
		// script whose method is declared in MenuScript's assembly is the only one called.
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType (typeof(MonoBehaviour))) {
			var found = script.GetType ().GetMethod (method, Type.EmptyTypes);
			if (found != null && found.DeclaringType.Assembly == typeof(MenuScript).Assembly) {
				if (found.ReturnType == typeof(System.Collections.IEnumerator))
					script.StartCoroutine (method);
				else
					found.Invoke (script, null);
				return;
			}
		}
		Console.WriteLine ("no button calls " + method);
	}

	static void show ()
	{
		// Objects under an inactive parent are left out; newlines in a label print as \n, so each
		// object stays on one line.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType (typeof(Transform))) {
			var text = t.gameObject.name + " " + t.position;
			var label = t.GetComponent<UILabel> ();
			if (label != null)
				text += " \"" + label.text?.Replace ("\n", "\\n") + "\"";
			var button = t.GetComponent<UIButton> ();
			if (button != null)
				text += " [" + button.normalSprite + "]";
			Console.WriteLine (text);
		}
	}

	static GameObject make (string name, Transform parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject (name) { tag = tag };
		// A new object sits at the world origin, and parenting keeps that, so under a parent at
		// (2,0,0) the child's localPosition becomes (-2,0,0).
		go.transform.parent = parent;
		go.SetActive (active);
		return go;
	}

	static GameObject label (string name, Transform parent = null, string text = "")
	{
		var go = make (name, parent);
		go.AddComponent<UILabel> ().text = text;
		return go;
	}

	static AudioClip clip (string name) => new AudioClip { name = name };

	static void sound (GameObject go, string clipName) => go.AddComponent<AudioSource> ().clip = clip (clipName);

	static GameObject collider (GameObject go, bool trigger = false)
	{
		go.AddComponent<BoxCollider2D> ().isTrigger = trigger;
		return go;
	}

	static GameObject zombie (string name)
	{
		var go = make (name);
		go.AddComponent<Zombie> ().blood = make ("blood", go.transform, false);
		go.AddComponent<SkeletonAnimation> ();
		go.AddComponent<PolygonCollider2D> ();
		// Added disabled, so Host.contact, which takes the first enabled Collider2D, passes over
		// it.
		go.AddComponent<BoxCollider2D> ().enabled = false;
		sound (go, "zombie death 1");
		sound (go, "zombie death 2");
		go.AddComponent<Rigidbody2D> ();
		return go;
	}

	static GameObject settingButton (string name)
	{
		var go = make (name, null, false);
		go.AddComponent<UIButton> ();
		go.AddComponent<TweenPosition> ();
		go.AddComponent<TweenRotation> ();
		return go;
	}

	static void mainMenu ()
	{
		var adsScript = make ("ads").AddComponent<ads> ();
		adsScript.BannerId = "banner-unit";
		adsScript.InterstitialId = "interstitial-unit";
		adsScript.showInterstitialEveryXGameover = 3;
		var menu = make ("MenuScript").AddComponent<MenuScript> ();
		menu.gameObject.AddComponent<AudioSource> ();
		menu.clickSound = clip ("click");
		menu.mainUI1 = make ("mainUI1");
		menu.mainUI2 = make ("mainUI2");
		menu.btInfo = make ("btInfo", menu.mainUI1.transform);
		menu.btRemoveAd = make ("btRemoveAd", menu.mainUI2.transform);
		menu.removeAdText = label ("removeAdText", menu.btRemoveAd.transform, "Remove ads");
		menu.dialogRemoveAd = make ("dialogRemoveAd", null, false);
		menu.btSound = settingButton ("btSound");
		menu.btLanguage = settingButton ("btLanguage");
		menu.infoUI = make ("infoUI", null, false);
		menu.congratMessage = make ("congratMessage", null, false);
		menu.congratMessageLbl = label ("congratMessageLbl", menu.congratMessage.transform);
		menu.zombie = zombie ("zombie");
		// Reached only through its tag, menusaw; it sits at x 2 with a collider that is not a
		// trigger.
		collider (make ("saw", null, true, "menusaw")).transform.position = new Vector3 (2, 0, 0);
		menu.toastMessage = make ("toast");
		menu.toastMessage.AddComponent<ToastMessage> ().msg = label ("msg", menu.toastMessage.transform);
		// close only zeroes the scale, so the toast stays active and Find still sees its msg
		// label.
		menu.toastMessage.AddComponent<UIScaleAnimation> ().close ();
	}

	static void mapScene ()
	{
		var map = make ("MapScript").AddComponent<MapScript> ();
		map.scrollView = make ("scrollView");
		map.scrollView.AddComponent<UIScrollView> ();
		map.scrollView.AddComponent<UICenterOnChild> ();
		map.levelButtonArray = new GameObject[90];
		for (int i = 0; i < 90; i++) {
			map.levelButtonArray [i] = make ("level" + (i + 1), map.scrollView.transform);
			// Integer division lays the buttons out in pages of thirty: six columns 0.5 apart,
			// five rows 1 apart, pages 3 apart. For example, i = 7 gives (-0.75, 1) and i = 35
			// gives (4.25, 2).
			map.levelButtonArray [i].transform.position = new Vector3 (i / 30 * 3 + i % 6 * 0.5f - 1.25f, 2 - i % 30 / 6, 0);
			map.levelButtonArray [i].AddComponent<UIButton> ().normalSprite = "level_lock";
			// Every button starts locked with its collider off, so command's level case refuses it
			// until a script enables the collider.
			map.levelButtonArray [i].AddComponent<BoxCollider> ().enabled = false;
		}
		map.textFacebook = label ("textFacebook");
	}

	static void gamePlay ()
	{
		var ui = make ("UIScript").AddComponent<GamePlayUIScript> ();
		ui.gameObject.AddComponent<AudioSource> ();
		ui.removeWoodSound = clip ("wood removed");
		ui.windSound = clip ("wind");
		ui.bombSound = clip ("bomb");
		ui.clickSound = clip ("click");
		ui.parentGameObject = make ("level").transform;
		ui.bgImage = make ("bgImage");
		ui.bgImage.AddComponent<SpriteRenderer> ();
		ui.bgList = new Sprite[3];
		for (int i = 0; i < 3; i++) {
			sound (ui.bgImage, "music " + (i + 1));
			ui.bgList [i] = new Sprite { name = "background " + (i + 1) };
		}
		ui.lblLevel = label ("lblLevel");
		ui.lblTime = label ("lblTime", null, "0:30");
		ui.dialogWin = make ("dialogWin", null, false);
		make ("next", ui.dialogWin.transform);
		ui.dialogLose = make ("dialogLose", null, false);
		ui.menuObject = make ("menu");
		ui.menuObject.AddComponent<TweenPosition> ();
		// Two TweenPosition components sit on one object; GetComponent returns the one added
		// first.
		ui.menuObject.AddComponent<TweenPosition> ();
		ui.tutorial1 = tutorial ("tutorial1");
		ui.tutorial2 = tutorial ("tutorial2");
		ui.tutorial3 = tutorial ("tutorial3");
		label ("text", make ("tur2", ui.tutorial3.transform).transform);
		ui.tutorial4 = tutorial ("tutorial4");
	}

	static GameObject tutorial (string name)
	{
		// Inactive, so its text child is inactive in the hierarchy too, and Find, show and
		// FindGameObjectsWithTag skip both until the tutorial is shown.
		var go = make (name, null, false, "tutorial");
		label ("text", go.transform);
		return go;
	}

	// The prefabs and the level assets are not in any scene: Resources serves them.
	static void registerLevels ()
	{
		// One list instance is shared by all ninety assets: every level holds the same eight
		// objects, and a change made through one asset shows in all.
		var objects = new[] {
			place (zombie ("zombie1"), -3, 0),
			place (zombie ("zombie2"), 3, 0),
			place (collider (make ("wood")).AddComponent<Wood> ().gameObject, 0, 2),
			place (collider (make ("blade", null, true, "blade")), 0, -3.5f),
			place (magnet (), -5, 3),
			place (movingPad (), 0, -2),
			place (collider (make ("padButton")).AddComponent<MovingPadButton> ().gameObject, 5, -3),
			place (collider (make ("ball", null, true, "tennis ball")), 5, 3)
		}.ToList ();
		for (int i = 1; i <= 90; i++)
			Host.asset ("Level/level" + i, new AssetLevelData { name = "level" + i, objects = objects });
	}

	static LevelObject place (GameObject prefab, float x, float y)
	{
		// Taken out of the scene list together with its children, so scene loads don't destroy it
		// and only its Instantiate copies take part in play.
		Host.prefab (prefab);
		return new LevelObject { prefab = prefab, position = new Vector3 (x, y, 0) };
	}

	static GameObject magnet ()
	{
		// A trigger collider, so a contact with the magnet sends OnTriggerEnter2D and
		// OnTriggerStay2D rather than OnCollisionEnter2D.
		var go = collider (make ("magnet"), true);
		go.AddComponent<MagnetScript> ().activeLighting = make ("light", go.transform, false);
		return go;
	}

	static GameObject movingPad ()
	{
		var go = collider (make ("movingpad", null, true, "movingpad"), true);
		var pad = go.AddComponent<MovingPad> ();
		pad.speed = 0.05f;
		pad.maxMovingDistance = 2;
		pad.fireLeft = make ("fireLeft", go.transform, false);
		pad.fireRight = make ("fireRight", go.transform, false);
		return go;
	}
}
