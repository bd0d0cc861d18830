using UnityEngine;

public class GUIFollow : MonoBehaviour
{
	public GameObject CameraGame;
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		// z is held at -1 while x and y track the camera.
		transform.position = new Vector3(CameraGame.transform.position.x,CameraGame.transform.position.y,-1);
	
	}
}
