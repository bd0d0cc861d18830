/*
 * Each frame turns this object toward objectToMoveTowards by a Slerp fraction of turnSpeed ×
 * deltaTime. It then moves the object along its own forward axis by speed × deltaTime. Both values
 * are clamped to [0,1], so a frame moves at most one unit.
 */
using UnityEngine;

public class MoveToObject : MonoBehaviour
{
 
    public Transform objectToMoveTowards;
    public float speed;
    public float turnSpeed;
   
    void Update()
    {
         
        //turn around slowly
		float decesionTurn = Mathf.Clamp01 (turnSpeed * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation( objectToMoveTowards.position - transform.position), decesionTurn);

        float decesionSpeed = Mathf.Clamp01(speed * Time.deltaTime);
        //move towards the player
        transform.position += transform.forward * decesionSpeed;
         
        Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
    }
}
