using UnityEngine;

/// <summary>
/// Has no fields or behaviour, because both Unity callbacks are empty.
/// </summary>
public class Sound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
