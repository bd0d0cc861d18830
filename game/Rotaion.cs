using UnityEngine;

/// <summary>
/// Orbits this object around abc's starting position at speed degrees per second.
/// </summary>
public class Rotaion : MonoBehaviour {

    public GameObject abc;
    private Vector3 point;
    public float speed;

	// Use this for initialization
	void Start () {

        // The pivot is read once, so later movement of abc does not move the orbit centre.
        point = abc.transform.position;
        abc.transform.LookAt(point);
	}
	
    
	// Update is called once per frame
	void Update () {


        
        transform.RotateAround(point, Vector3.up, 1 * Time.deltaTime * speed);
	}
}
