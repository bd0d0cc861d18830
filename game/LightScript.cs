using UnityEngine;

public class LightScript : MonoBehaviour {

    Transform tr;
	// Use this for initialization
	void Start () {

        GameObject tem = GameObject.Find("Cube");
        tr = tem.GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {

        float rotation = tr.eulerAngles.x;
        Vector3 currentTransform = transform.eulerAngles;
        currentTransform.y = rotation;
        transform.eulerAngles = currentTransform;
	}
}
