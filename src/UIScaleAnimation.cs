using UnityEngine;

public class UIScaleAnimation : MonoBehaviour {
	public void open () {
		gameObject.SetActive (true);
		transform.localScale = new Vector3 (1, 1, 1);
	}

	public void close () {
		transform.localScale = Vector3.zero;
	}
}
