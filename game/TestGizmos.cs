/*
 * In the editor, draws small red and green spheres with radius-3 wire spheres at the first two
 * point entries, joined by a blue line. point needs at least two elements.
 */
using UnityEngine;

public class TestGizmos : MonoBehaviour {

    public Transform[] point;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    
    }

    void OnDrawGizmos()
    {
        
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(point[0].position, 0.2f);
        
        Gizmos.DrawWireSphere(point[0].position, 3);
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(point[1].position, 0.2f);
        Gizmos.DrawWireSphere(point[1].position, 3);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(point[0].position, point[1].position);

    }
}
