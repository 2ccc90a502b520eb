/*
 * Zombie given one of four Spine skins at random on Start. A hit from a blade, dart or menusaw
 * kills it once: it plays "die 2" at double speed, swaps the polygon collider for the first box
 * collider, shows blood and plays a sound chosen by skin. A menusaw kill also loads the map scene
 * after half a second. Staying inside a movingpad trigger makes the body kinematic and parents it
 * to the pad, so it rides along.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;

public class Zombie : MonoBehaviour {
	#region: member variables
	public GameObject zombieDie;
	public GameObject blood;
	/// <summary>
	/// Guards both death branches, so the death effects run only on the first killing hit.
	/// </summary>
	public bool isDead;

	private int randomZombieSkin;
	private SkeletonAnimation animation;

	#endregion

	#region: Public API

	// Use this for initialization
	void Start () {
		isDead = false;
		randomZombieSkin = Random.Range(0, 4);
		animation = GetComponent <SkeletonAnimation> ();
		switch (randomZombieSkin) {
		case 0:
			animation.skeleton.SetSkin ("da xam");break;
		case 1:
			animation.skeleton.SetSkin ("da xanh");break;
		case 2:
			animation.skeleton.SetSkin ("toc do");break;
		case 3:
			animation.skeleton.SetSkin ("toc vang");break;
		}
		animation.skeleton.SetSlotsToSetupPose ();
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "blade" || coll.gameObject.tag == "dart") {
			if (!isDead) {
                isDead = true;
                gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "die 2", false);
                gameObject.GetComponent<SkeletonAnimation>().timeScale = 2;
                gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                // Index 0 requires at least one BoxCollider2D on this object.
                gameObject.GetComponents<BoxCollider2D>()[0].enabled = true;
                blood.SetActive(true);
                playDeadSound();
            }
        } else if (coll.gameObject.tag != "movingpad") {
			if (coll.gameObject.tag == "menusaw") {
				if (!isDead) {
					isDead = true;
					gameObject.GetComponent <SkeletonAnimation> ().state.SetAnimation (0, "die 2", false);
					gameObject.GetComponent <SkeletonAnimation> ().timeScale = 2;
					gameObject.GetComponent <PolygonCollider2D> ().enabled = false;
					gameObject.GetComponents <BoxCollider2D> () [0].enabled = true;
					blood.SetActive (true);
					Invoke("playGame", 0.5f);
					playDeadSound ();
				}
			}
		}
	}

	/// <summary>
	/// Skins 0 and 1 use the first AudioSource and skins 2 and 3 the second, so this object needs
	/// two sources.
	/// </summary>
	void playDeadSound () {
		switch (randomZombieSkin) {
		case 0:
			gameObject.GetComponents <AudioSource> ()[0].Play (); break;
		case 1:
			gameObject.GetComponents <AudioSource> ()[0].Play (); break;
		case 2:
			gameObject.GetComponents <AudioSource> ()[1].Play (); break;
		case 3:
			gameObject.GetComponents <AudioSource> ()[1].Play (); break;
		}
	}

	/// <summary>
	/// Runs every physics step while the zombie is inside the trigger; a kinematic body ignores
	/// gravity and forces, so the zombie moves only with its new parent.
	/// </summary>
	void OnTriggerStay2D(Collider2D other) {
		if (other.gameObject.tag == "movingpad") {
			GetComponent<Rigidbody2D>().isKinematic = true;
			transform.parent = other.transform;
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void playGame () {
		SceneManager.LoadScene ("MapScene");
	}

	#endregion
	#region: Help functions

	#endregion
}
