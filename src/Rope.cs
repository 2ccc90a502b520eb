using UnityEngine;

public class Rope : MonoBehaviour 
{
	#region: member variables

	Ray ray;
	RaycastHit2D hit ;
	Vector2 wp ;
	Vector2 touchPos ;
	Vector2 worldTouch ;
	Vector2 phoneTouch ;

	#endregion

	#region: Public API

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D other) {
	}

	// Update is called once per frame
	void Update () {

	}

	#endregion
	#region: Help functions

	#endregion
}
