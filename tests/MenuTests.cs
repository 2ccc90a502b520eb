/*
 * Starts the menu scene and checks how it applies saved sound, purchase and completion settings,
 * and what its buttons do: info, settings, sound, language, sharing, closing the congratulation
 * and the saw that kills the menu zombie. Each test calls Scenes.start and reaches the menu
 * through Play's script helper, which takes the first MenuScript found.
 */
using System;
using UnityEngine;
using Spine.Unity;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void startAppliesSavedSettingsAndShowsTheCongratulationOnce ()
	{
		// Sound off, ads removed and game completed are saved before start, so the menu applies
		// all three while opening.
		PlayerPrefs.SetInt ("soundOn", 0);
		PlayerPrefs.SetInt (Constant.PURCHASE_REMOVE_AD, 1);
		PlayerPrefs.SetInt (Constant.GAME_COMPLETED, 1);
		Scenes.start ();
		var menu = script<MenuScript> ();
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal (Color.gray, menu.btSound.GetComponent<UIButton> ().defaultColor);
		Assert.Equal (1, MenuScript.alreadyPurchaseRemoveAd);
		// Any of the four skins is accepted.
		Assert.Contains (menu.zombie.GetComponent<SkeletonAnimation> ().shownSkin, new[] { "da xam", "da xanh", "toc do", "toc vang" });
		Assert.True (menu.congratMessage.activeSelf);
		Assert.StartsWith ("Congratulation!", text (menu.congratMessageLbl));
		// Starting again no longer shows the congratulation, so it is shown only once.
		Scenes.start ();
		Assert.False (script<MenuScript> ().congratMessage.activeSelf);
	}

	[Fact]
	public void closingTheCongratulationHidesIt ()
	{
		PlayerPrefs.SetInt (Constant.GAME_COMPLETED, 1);
		Scenes.start ();
		run ("closeCongratMessage");
		Assert.False (script<MenuScript> ().congratMessage.activeSelf);
		Assert.Equal (1, count ("play click"));
	}

	[Fact]
	public void playOpensTheMap ()
	{
		Scenes.start ();
		run ("play");
		Assert.NotNull (find ("MapScript"));
	}

	[Fact]
	public void infoReplacesTheMainButtonsUntilHidden ()
	{
		Scenes.start ();
		var menu = script<MenuScript> ();
		run ("showInfo");
		Assert.True (menu.infoUI.activeSelf);
		Assert.False (menu.mainUI1.activeSelf || menu.mainUI2.activeSelf);
		run ("hideInfo");
		Assert.False (menu.infoUI.activeSelf);
		Assert.True (menu.mainUI1.activeSelf && menu.mainUI2.activeSelf);
	}

	[Fact]
	public void settingsOpenWithTheSavedFlagAndCloseRewound ()
	{
		PlayerPrefs.SetString (Constant.LANGUAGE, "vie");
		Scenes.start ();
		var menu = script<MenuScript> ();
		run ("openSetting");
		// The first openSetting shows the sound button sliding in and the Vietnamese flag; the
		// second hides the language button with its rotation tween rewound.
		Assert.True (menu.btSound.activeSelf && menu.btSound.GetComponent<TweenPosition> ().playedForward);
		Assert.Equal ("bt-flag-2", menu.btLanguage.GetComponent<UIButton> ().normalSprite);
		run ("openSetting");
		Assert.False (menu.btLanguage.activeSelf || menu.btLanguage.GetComponent<TweenRotation> ().playedForward);
	}

	[Fact]
	public void theSoundButtonTogglesTheVolumeAndItsColour ()
	{
		Scenes.start ();
		var button = script<MenuScript> ().btSound.GetComponent<UIButton> ();
		run ("changeSoundState");
		// From the default on state, changeSoundState gives volume 0, saved 0 and a grey pressed
		// colour; changeSound then gives 1, 1 and a white hover colour.
		Assert.Equal ((0f, 0, Color.gray), (AudioListener.volume, PlayerPrefs.GetInt ("soundOn", 1), button.pressed));
		run ("changeSound");
		Assert.Equal ((1f, 1, Color.white), (AudioListener.volume, PlayerPrefs.GetInt ("soundOn", 1), button.hover));
	}

	[Fact]
	public void theLanguageButtonSavesTheOtherLanguage ()
	{
		Scenes.start ();
		var button = script<MenuScript> ().btLanguage.GetComponent<UIButton> ();
		run ("changeLanguage");
		// With nothing saved the language is eng, so the first press saves vie with flag 2 and the
		// second returns to eng with flag 1.
		Assert.Equal (("vie", "bt-flag-2"), (PlayerPrefs.GetString (Constant.LANGUAGE, "eng"), button.normalSprite));
		run ("changeLanguage");
		Assert.Equal (("eng", "bt-flag-1"), (PlayerPrefs.GetString (Constant.LANGUAGE, "eng"), button.normalSprite));
	}

	[Fact]
	public void shareSendsTheScreenshotInAnIntent ()
	{
		Scenes.start ();
		run ("shareScreenShot");
		Assert.Equal (1, count ("screenshot share.png"));
		// The intent goes out once the screenshot has been written, at the frame's end.
		Assert.Equal (1, count ("screenshot share.png" + Environment.NewLine + "image path"));
		// Unlike the level's share, this intent also sets the image/png type.
		Assert.Equal (1, count ("currentActivity.startActivity android.content.Intent setAction(android.content.Intent.ACTION_SEND) putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + Application.persistentDataPath + "/share.png)) setType(image/png)"));
	}

	[Fact]
	public void theSawKillsTheMenuZombieAndOpensTheMap ()
	{
		Scenes.start ();
		// The zombie bleeds at once, but the map loads only half a second later, with one death
		// sound.
		run ("contact zombie saw");
		Assert.True (find ("zombie").transform.FindChild ("blood").gameObject.activeSelf);
		Assert.Null (find ("MapScript"));
		run ("wait 0.5");
		Assert.NotNull (find ("MapScript"));
		Assert.Equal (1, count ("play zombie death"));
	}
}
