/*
 * Opens the level map from the menu and checks its unlocked buttons, saved language, scroll
 * position, back button and the Facebook button's timing around pauses sent with Host.pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MapTests : Play
{
	[Fact]
	public void startOpensTheUnlockedLevelsInTheSavedLanguageAndScrollsPastLevel30 ()
	{
		PlayerPrefs.SetInt (Constant.LAST_UNLOCKED_LEVEL, 31);
		PlayerPrefs.SetString (Constant.LANGUAGE, "vie");
		Scenes.start ();
		run ("play");
		var map = script<MapScript> ();
		// With 31 unlocked, index 30 (level 31) is open and clickable and index 31 is locked.
		Assert.Equal ("level_open", map.levelButtonArray [30].GetComponent<UIButton> ().normalSprite);
		Assert.True (map.levelButtonArray [30].GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("level_lock", map.levelButtonArray [31].GetComponent<UIButton> ().normalSprite);
		Assert.False (map.levelButtonArray [31].GetComponent<BoxCollider> ().enabled);
		Assert.StartsWith ("Like page", text (map.textFacebook));
		// Past level 30 the view scrolls to x = -630, that is -360 × 1.75.
		Assert.Equal (-360f * 1.75f, map.scrollView.transform.position.x);
	}

	[Fact]
	public void backReturnsToTheMenu ()
	{
		Scenes.start ();
		run ("play", "backToMenu");
		Assert.NotNull (find ("MenuScript"));
	}

	[Fact]
	public void facebookOpensTheAppLinkThenOneWebPageASecondLater ()
	{
		Scenes.start ();
		run ("play");
		// A pause and a resume before the tap do not count as the app link leaving the game.
		Host.pause (true);
		Host.pause (false);
		run ("openFacebook", "openFacebook");
		Assert.Equal (1, count ("open fb://page/"));
		run ("wait 0.9");
		Assert.Equal (0, count ("open https://www.facebook.com/"));
		run ("wait 0.1");
		Assert.Equal (1, count ("open https://www.facebook.com/"));
	}

	[Fact]
	public void facebookSkipsTheWebPageWhenTheAppLinkLeftTheGame ()
	{
		Scenes.start ();
		run ("play", "openFacebook");
		// A pause after the tap keeps the web page from opening; a later tap with no pause opens
		// it after a second.
		Host.pause (true);
		run ("wait 1");
		Assert.Equal (0, count ("open https://"));
		run ("openFacebook", "wait 1");
		Assert.Equal (1, count ("open https://"));
	}
}
