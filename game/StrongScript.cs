using UnityEngine;

public class StrongScript : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		// Requested every frame, but the first request stands, so the object goes 10 seconds
		// after its first Update.
		Destroy(gameObject,10);
		transform.Rotate(0,0,2);
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.collider.name == "player") {
			Destroy(gameObject);
		}
	}
}
