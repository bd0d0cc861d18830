/*
 * On a left click, casts a ray from the main camera through the cursor and pushes any hit
 * rigidbody along the ray at the hit point.
 */
using UnityEngine;

public class TestRayCast : MonoBehaviour {

    public int pokeForce;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit) && hit.collider != null && hit.rigidbody != null)
            {
                // The ray direction has unit length, so a pokeForce of 10 applies a force of 10
                // along the ray.
                hit.rigidbody.AddForceAtPosition(ray.direction * pokeForce, hit.point);
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Camera.main must find a camera tagged MainCamera, or this throws while gizmos draw.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Gizmos.DrawRay(ray);

    }

    void OnGUI()
    {
        
    }
}
