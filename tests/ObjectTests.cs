/*
 * Checks single game objects, in levels 1 and 2 or built by hand: zombies, the moving pad and its
 * button, wood, the magnet light, traps, ads, toasts, trap creation, touch selection and the move
 * button. Hand-built tests start a scene, add colliders so contact commands reach the objects, and
 * fill private fields with Play's set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;
using GoogleMobileAds.Api;
using Xunit;

public class ObjectTests : Play
{
	/// <summary>
	/// Records the effect passed to Dead, the message the traps send, so a test can read which one
	/// arrived.
	/// </summary>
	class Victim : MonoBehaviour
	{
		public Trap.Effect effect;

		void Dead (Trap.Effect effect) => this.effect = effect;
	}

	[Fact]
	public void aDartOrBladeKillsAZombieOnlyOnce ()
	{
		open (1);
		var dart = new GameObject ("dart") { tag = "dart" };
		dart.AddComponent<BoxCollider2D> ();
		// The dart kills; the later blade contact must not kill again, so the death sound plays
		// once.
		run ("contact zombie1(Clone) dart", "contact zombie1(Clone) blade(Clone)");
		var zombie = find ("zombie1(Clone)");
		var animation = zombie.GetComponent<SkeletonAnimation> ();
		Assert.True (zombie.GetComponent<Zombie> ().isDead);
		Assert.Equal (("die 2", 2f), (animation.animationName, animation.timeScale));
		Assert.False (zombie.GetComponent<PolygonCollider2D> ().enabled);
		Assert.True (zombie.GetComponent<BoxCollider2D> ().enabled);
		Assert.True (zombie.transform.FindChild ("blood").gameObject.activeSelf);
		Assert.Equal (1, count ("play zombie death"));
	}

	[Fact]
	public void aZombieOnTheMovingPadRidesWithIt ()
	{
		open (1);
		// After half a second of pad travel the zombie is kinematic, its parent has passed x = 1,
		// and it stays 3 units left of that parent.
		run ("contact zombie1(Clone) movingpad(Clone)", "contact ball(Clone) padButton(Clone)", "wait 0.5");
		var zombie = find ("zombie1(Clone)").transform;
		Assert.True (zombie.GetComponent<Rigidbody2D> ().isKinematic);
		Assert.True (zombie.parent.position.x > 1);
		Assert.Equal (-3f, zombie.position.x - zombie.parent.position.x, 3);
	}

	[Fact]
	public void tappingTheWoodRemovesItAndTheLevel2Tutorial ()
	{
		var game = open (2);
		// The first tap misses the wood; the second removes the wood and the level 2 tutorial.
		run ("tap 3 3");
		Assert.NotNull (find ("wood(Clone)"));
		Assert.True (game.tutorial2.activeSelf);
		run ("tap 0.3 1.7");
		Assert.Null (find ("wood(Clone)"));
		Assert.False (game.tutorial2.activeSelf);
		Assert.Equal (1, count ("play wood removed"));
	}

	[Fact]
	public void aBladeLightsTheMagnetUntilItLeaves ()
	{
		open (1);
		var light = find ("magnet(Clone)").GetComponent<MagnetScript> ().activeLighting;
		Assert.Same (find ("magnet(Clone)").transform, light.transform.parent);
		// A ball leaves the light off; only a blade turns it on, until they part.
		run ("contact magnet(Clone) ball(Clone)");
		Assert.False (light.activeSelf);
		run ("contact magnet(Clone) blade(Clone)");
		Assert.True (light.activeSelf);
		run ("part magnet(Clone) blade(Clone)");
		Assert.False (light.activeSelf);
	}

	[Fact]
	public void theBallOnTheButtonStartsThePadOnce ()
	{
		open (1);
		// A zombie on the button does not start the pad; the ball does, lighting the left fire,
		// and the button ends at y = -3.05.
		run ("contact padButton(Clone) zombie1(Clone)");
		var pad = find ("movingpad(Clone)").GetComponent<MovingPad> ();
		Assert.False (pad.canMove);
		run ("contact ball(Clone) padButton(Clone)", "contact ball(Clone) padButton(Clone)");
		Assert.True (pad.canMove && pad.fireLeft.activeSelf);
		Assert.Equal (-3.05f, find ("padButton(Clone)").transform.position.y, 3);
	}

	[Fact]
	public void theMovingPadGoesBackAndForth ()
	{
		open (1);
		var pad = find ("movingpad(Clone)").GetComponent<MovingPad> ();
		// After 0.7 s the pad is near x = 1.9 with only the right fire on; after another 0.7 s it
		// is back near 0 with only the left fire on.
		run ("contact ball(Clone) padButton(Clone)", "wait 0.7");
		Assert.True (pad.fireRight.activeSelf && !pad.fireLeft.activeSelf);
		Assert.InRange (pad.transform.position.x, 1.8f, 2f);
		run ("wait 0.7");
		Assert.True (pad.fireLeft.activeSelf && !pad.fireRight.activeSelf);
		Assert.InRange (pad.transform.position.x, -0.01f, 0.2f);
	}

	[Fact]
	public void trapsSendDeadWithTheirEffectToWhatEntersThem ()
	{
		Scenes.start ();
		var trap = new GameObject ("trap").AddComponent<Trap> ();
		var spikes = new GameObject ("spikes").AddComponent<TrapComponent> ();
		var victim = new GameObject ("victim").AddComponent<Victim> ();
		victim.gameObject.AddComponent<BoxCollider2D> ();
		trap.gameObject.AddComponent<BoxCollider2D> ().isTrigger = true;
		spikes.gameObject.AddComponent<BoxCollider2D> ().isTrigger = true;
		// Before any effect is set, no contact delivers Dead: the victim stays at NONE and nothing
		// warns of a missing receiver.
		run ("contact trap victim", "contact spikes victim", "contact trap zombie", "contact spikes zombie");
		Assert.Equal (Trap.Effect.NONE, victim.effect);
		Assert.Equal (0, count ("has no receiver"));
		set (trap, "effect", Trap.Effect.BURN);
		run ("contact trap victim", "contact trap zombie");
		Assert.Equal (Trap.Effect.BURN, victim.effect);
		set (spikes, "effect", Trap.Effect.DEAD);
		// The victim receives DEAD from the spikes, and only the spikes' message to the menu
		// zombie prints a missing-receiver warning; the trap's BURN to it printed none.
		run ("contact spikes victim", "contact spikes zombie");
		Assert.Equal (Trap.Effect.DEAD, victim.effect);
		Assert.Equal (1, count ("SendMessage Dead has no receiver on zombie!"));
	}

	[Fact]
	public void theBannerShowsAtEachGameOverAndAnInterstitialEveryThird ()
	{
		open (1);
		Assert.Equal (0, count ("banner shown"));
		win ();
		run ("resetGame");
		win ();
		// Two wins, then a third game left to time out: after 29 s only the wins' two banners have
		// shown; the loss at 30 s adds a third banner and the first interstitial, and the counter
		// is back at 0.
		run ("resetGame", "wait 29");
		Assert.Equal ((2, 0), (count ("banner shown"), count ("interstitial-unit shown")));
		run ("wait 1.1");
		Assert.Equal ((3, 1), (count ("banner shown"), count ("interstitial-unit shown")));
		Assert.Equal (0, ads.gameoverCounter);
		// The shown ad stays until the player closes it; then a fresh one is loaded.
		Assert.Equal ((0, 1), (count ("interstitial-unit destroyed"), count ("interstitial-unit loaded")));
		InterstitialAd.close ();
		Assert.Equal (2, count ("interstitial-unit loaded"));
	}

	[Fact]
	public void aToastClosesThreeSecondsAfterItsLastMessage ()
	{
		Scenes.start ();
		var toast = script<ToastMessage> ();
		// Shown at 0 s and again at 2 s, the toast still reads 'second' at full size at 4.9 s and
		// closes at 5 s, three seconds after the second message.
		toast.show ("first");
		run ("wait 2");
		toast.show ("second");
		run ("wait 2.9");
		Assert.Equal ((1f, "second"), (toast.transform.localScale.x, text (toast.msg)));
		run ("wait 0.1");
		Assert.Equal (0f, toast.transform.localScale.x);
	}

	[Fact]
	public void aTrapEntryCreatesItsTrapWithATriggerBoxOnlyWhenSized ()
	{
		Scenes.start ();
		var prefab = new GameObject ("spikes");
		Host.prefab (prefab);
		var entry = new GameObject ("entry").AddComponent<TrapEntry> ();
		set (entry, "prefab", prefab);
		// A 0.1 by 0.1 size makes a trap with no box; 1 by 0.5 makes one with a trigger box 0.5
		// high, and both take the prefab's name and a Traps/ path.
		set (entry, "size", new Vector2 (0.1f, 0.1f));
		entry.CreateTrap ();
		set (entry, "size", new Vector2 (1, 0.5f));
		entry.CreateTrap ();
		var traps = System.Array.ConvertAll (UnityEngine.Object.FindObjectsOfType (typeof(LevelObjectController)), c => (LevelObjectController)c);
		Assert.Equal (2, traps.Length);
		Assert.All (traps, trap => Assert.Equal (("spikes(Clone)", "Traps/spikes"), (trap.gameObject.name, trap.path)));
		Assert.Null (traps [0].GetComponent<BoxCollider2D> ());
		var box = traps [1].GetComponent<BoxCollider2D> ();
		Assert.True (box.isTrigger);
		Assert.Equal (0.5f, box.size.y);
	}

	[Fact]
	public void theTouchPointFollowsAPressAndThePressDestroysWhatItHits ()
	{
		Scenes.start ();
		var point = new GameObject ("point").AddComponent<TouchPoint> ();
		point.gameObject.SetActive (false);
		set (new GameObject ("selector").AddComponent<TouchSelector> (), "touchPoint", point);
		new GameObject ("box").AddComponent<BoxCollider> ().transform.position = new Vector3 (2, 1, 0);
		Host.pointer (Camera.main.WorldToScreenPoint (new Vector3 (2, 1, 0)), true);
		Assert.True (point.gameObject.activeSelf);
		Assert.Null (find ("box"));
		Host.pointer (Camera.main.WorldToScreenPoint (new Vector3 (-3, 1.5f, 0)), true);
		Assert.Equal ((-3f, 1.5f), (point.transform.position.x, point.transform.position.y));
		Host.pointer (Camera.main.WorldToScreenPoint (new Vector3 (-3, 1.5f, 0)), false);
		Assert.False (point.gameObject.activeSelf);
	}

	[Fact]
	public void theMoveButtonDragsItsPanelFromWhereItWasGrabbed ()
	{
		Scenes.start ();
		var panel = new GameObject ("panel").AddComponent<RectTransform> ();
		panel.anchoredPosition = new Vector2 (100, 50);
		var scaler = new GameObject ("canvas").AddComponent<CanvasScaler> ();
		scaler.referenceResolution = new Vector2 (640, 360);
		var button = new GameObject ("move").AddComponent<MoveButton> ();
		set (button, "panel", panel);
		set (button, "canvasScaler", scaler);
		// Grabbed at (240, 120) and dragged to (440, 320), the panel goes from (100, 50) to (200,
		// 150); after the button is released, moving the pointer leaves it there.
		Host.pointer (new Vector3 (240, 120, 0), true);
		button.OnPointerDown (new PointerEventData ());
		Host.pointer (new Vector3 (440, 320, 0), true);
		Assert.Equal ((200f, 150f), (panel.anchoredPosition.x, panel.anchoredPosition.y));
		button.OnPointerUp (new PointerEventData ());
		Host.pointer (new Vector3 (600, 600, 0), false);
		Assert.Equal ((200f, 150f), (panel.anchoredPosition.x, panel.anchoredPosition.y));
	}
}
