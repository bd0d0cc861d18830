/*
 * Places the object named "leftWall" or "rightWall" at the player's height, at x equal to minus or
 * plus 10 times the camera aspect; an aspect of 0.5625 gives ±5.625. Objects with any other name
 * are not moved.
 */
using UnityEngine;

public class leftWall : MonoBehaviour
{
	Transform player;
	Transform cameraO;

	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		cameraO = GameObject.FindGameObjectWithTag ("MainCamera").transform;
	}
	void Update ()
	{		
		if(gameObject.name=="leftWall"){
			transform.position = new Vector3(cameraO.camera.aspect*-10f,player.position.y,-1f);
		}else if(gameObject.name=="rightWall"){
			transform.position = new Vector3(cameraO.camera.aspect*10f,player.position.y,-1f);
		}		
		
	}
}
