/*
 * Plays levels through Play's helpers and checks the level's labels, tutorials, background and
 * music, countdown, menu tween, scene changes and sharing. open raises the saved unlock to the
 * level when needed and goes from the menu through the map into it. run sends commands one by one,
 * and count tells how often a line appears in the captured console output.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void aLevelStartsWithItsObjectsLabelMusicAndTutorialInTheSavedLanguage ()
	{
		// Saved before open, so the tutorial texts below come out in Vietnamese.
		PlayerPrefs.SetString (Constant.LANGUAGE, "vie");
		var game = open (31);
		Assert.Equal ("Level 31", text (game.lblLevel));
		Assert.Same (game.parentGameObject, find ("zombie2(Clone)").transform.parent);
		Assert.Equal ("Vuốt để cắt sợi dây", text (game.tutorial3.transform.FindChild ("text").gameObject));
		Assert.StartsWith ("Công tắc", text (game.tutorial3.transform.FindChild ("tur2").FindChild ("text").gameObject));
		Assert.False (game.tutorial1.activeSelf || game.tutorial2.activeSelf || game.tutorial4.activeSelf);
	}

	/// <summary>
	/// Levels up to 30 use background 0, 31 to 60 background 1, and higher levels background 2; the
	/// music number is one more, so level 61 expects one 'play music 3'.
	/// </summary>
	[Theory]
	[InlineData (30, 0)]
	[InlineData (31, 1)]
	[InlineData (60, 1)]
	[InlineData (61, 2)]
	public void theBackgroundAndMusicChangeAfterLevels30And60 (int level, int background)
	{
		var game = open (level);
		Assert.Same (game.bgList [background], game.bgImage.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (1, count ("play music " + (background + 1)));
	}

	[Fact]
	public void killingBothZombiesWinsAndUnlocksTheNextLevel ()
	{
		var game = open (5);
		run ("contact zombie1(Clone) blade(Clone)");
		Assert.False (game.dialogWin.activeSelf);
		run ("contact zombie2(Clone) blade(Clone)");
		Assert.True (game.dialogWin.activeSelf);
		Assert.Equal (6, PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1));
		// Thirty-one seconds outlast a 30-second countdown like level 1's, so no loss may follow a
		// win.
		run ("wait 31");
		Assert.False (game.dialogLose.activeSelf);
	}

	[Fact]
	public void progressNeverMovesBackAndLevel90CompletesTheGame ()
	{
		// With 90 already saved, winning level 3 must keep 90 rather than lower it to 4.
		PlayerPrefs.SetInt (Constant.LAST_UNLOCKED_LEVEL, 90);
		open (3);
		win ();
		Assert.Equal (90, PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1));
		var game = open (90);
		win ();
		Assert.Equal (90, PlayerPrefs.GetInt (Constant.LAST_UNLOCKED_LEVEL, 1));
		Assert.Equal (1, PlayerPrefs.GetInt (Constant.GAME_COMPLETED, 0));
		Assert.False (game.dialogWin.transform.FindChild ("next").gameObject.activeSelf);
		run ("nextLevel");
		Assert.NotNull (find ("MapScript"));
	}

	[Fact]
	public void theCountdownShowsTheTimeLeftAndLosesOnceAtZero ()
	{
		var game = open (1);
		// Level 1 counts down from 30: 0:29 after 1 s, 0:09 after 21 s, no loss at 29.9 s, and the
		// loss at exactly 30 s.
		run ("wait 1");
		Assert.Equal ("0:29", text (game.lblTime));
		run ("wait 20");
		Assert.Equal ("0:09", text (game.lblTime));
		run ("wait 8.9");
		Assert.False (game.dialogLose.activeSelf);
		run ("wait 0.1");
		Assert.Equal ("0:00", text (game.lblTime));
		Assert.True (game.dialogLose.activeSelf);
		// Five more seconds leave the label and the game-over count unchanged, so the loss happens
		// once.
		run ("wait 5");
		Assert.Equal ("0:00", text (game.lblTime));
		Assert.Equal (1, ads.gameoverCounter);
	}

	[Fact]
	public void theMenuButtonSlidesTheMenuOpenThenClosed ()
	{
		var tweens = open (1).menuObject.GetComponents<TweenPosition> ();
		run ("menuHandle");
		Assert.True (tweens [0].playedForward);
		Assert.False (tweens [1].playedForward);
		run ("menuHandle");
		Assert.True (tweens [1].playedForward);
	}

	[Fact]
	public void nextLevelRestartHomeAndMapLoadTheirScenes ()
	{
		open (4);
		run ("nextLevel");
		Assert.Equal ("Level 5", text (find ("lblLevel")));
		Assert.Equal (5, PlayerPrefs.GetInt (Constant.SELECTED_LEVEL, 1));
		run ("resetGame");
		// Three GamePlay loads: open, nextLevel and resetGame; restarting keeps level 5.
		Assert.Equal (3, count ("scene GamePlay"));
		Assert.Equal ("Level 5", text (find ("lblLevel")));
		run ("toMap");
		Assert.NotNull (find ("MapScript"));
		run ("level 4", "toHome");
		Assert.NotNull (find ("MenuScript"));
	}

	[Fact]
	public void shareSendsTheScreenshotInAnIntent ()
	{
		open (1);
		run ("share");
		Assert.Equal (1, count ("screenshot share.png" + Environment.NewLine + "image path"));
		Assert.Equal (1, count ("currentActivity.startActivity android.content.Intent setAction(android.content.Intent.ACTION_SEND) putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + Application.persistentDataPath + "/share.png))"));
	}
}
