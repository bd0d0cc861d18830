/*
 * Each physics step, eases the camera toward a point behind and above its target and toward facing
 * the target's forward direction. Rate is the Lerp fraction per step, so 1 snaps at once and 0
 * never moves.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform target;
	public float distance;
	public float height;
	public float forward;
	public float rate;
	// Use this for initialization
	void Start () {}
	
	void FixedUpdate () {
		transform.position = Vector3.Lerp(transform.position,target.position - target.forward * distance + Vector3.up * height,rate);
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(target.forward * forward),rate);
	}
}
