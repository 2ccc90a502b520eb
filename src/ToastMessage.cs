using UnityEngine;

public class ToastMessage : MonoBehaviour {
	#region: member variables
	public GameObject msg;

	#endregion

	#region: Public API
	public void show (string text) {
		msg.GetComponent <UILabel>().text = text;
		GetComponent <UIScaleAnimation>().open();

		// Cancelling first restarts the three second timer, so a new message gets its full time
		// instead of closing early.
		CancelInvoke ("closeToast");
		Invoke ("closeToast", 3);
	}

	// Use this for initialization
	void Start () {
	}

	public void closeToast () {
		GetComponent <UIScaleAnimation>().close();
	}
		
	// Update is called once per frame
	void Update () {
	}
	#endregion
}
