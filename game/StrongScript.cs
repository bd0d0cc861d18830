using UnityEngine;

public class StrongScript : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		// Calling this every frame keeps pushing the timed destroy back, so the object lasts 10
		// seconds from its last Update.
		Destroy(gameObject,10);
		transform.Rotate(0,0,2);
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.collider.name == "player") {
			Destroy(gameObject);
		}
	}
}
