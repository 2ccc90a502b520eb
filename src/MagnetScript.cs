/*
 * Switches activeLighting on when a collider tagged "dart" or "blade" enters this object's 2D
 * trigger, and off when one leaves.
 */
using UnityEngine;

public class MagnetScript : MonoBehaviour {
	#region: member variables
	
	public GameObject activeLighting;
	
	#endregion

	#region: Public API

	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "dart" || other.gameObject.tag == "blade") {
			activeLighting.SetActive(true);
		}
	}

	/// <summary>
	/// Any one tagged collider leaving turns the light off, even if another tagged collider is
	/// still inside.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if (other.gameObject.tag == "dart" || other.gameObject.tag == "blade") {
			activeLighting.SetActive(false);
		}
	}

	#endregion
	#region: Help functions

	#endregion
}
