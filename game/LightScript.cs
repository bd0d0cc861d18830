using UnityEngine;

public class LightScript : MonoBehaviour {

    Transform tr;
	// Use this for initialization
	void Start () {

        tr = GameObject.Find("Cube").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {

        Vector3 angles = transform.eulerAngles;
        angles.y = tr.eulerAngles.x;
        transform.eulerAngles = angles;
	}
}
