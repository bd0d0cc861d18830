/*
 * Each frame, keeps this object level with the player's y, holding its own x and the fixed depth
 * Cz.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	Transform player;
	public int Cz;

	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		
	}
	void Update ()
	{
		transform.position = new Vector3(transform.position.x,player.position.y,Cz);

	}
}
