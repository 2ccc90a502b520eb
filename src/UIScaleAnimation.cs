/*
 * open activates the object at full scale; close zeroes the scale but leaves it active.
 */
using UnityEngine;

public class UIScaleAnimation : MonoBehaviour {
	public void open () {
		gameObject.SetActive (true);
		transform.localScale = Vector3.one;
	}

	public void close () {
		transform.localScale = Vector3.zero;
	}
}
