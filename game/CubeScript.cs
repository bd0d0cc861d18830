using UnityEngine;

/// <summary>
/// Spins the object around its X axis by angle degrees per second.
/// </summary>
public class CubeScript : MonoBehaviour {

    public float angle = 2;
	// Use this for initialization
	void Start () {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        Vector3 size = boxCollider.size;
        // Only the collider height is forced to 2; width and depth keep their authored values.
        size.y = 2;
        boxCollider.size = size;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(angle * Time.deltaTime, 0, 0);
	}
}
