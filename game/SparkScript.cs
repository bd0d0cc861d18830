/*
 * When a collider tagged Untagged enters the trigger, shows the spark object and plays nitroSound.
 * Invoke hides and stops both one second later in scaled time.
 */
using UnityEngine;

public class SparkScript : MonoBehaviour {

	public GameObject spark;
	public AudioSource nitroSound;


	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals ("Untagged")) {
			sparkel ();
		}

	}

	public void sparkel()
	{
		spark.SetActive (true);
		Invoke ("spakeldisable", 1f);
		nitroSound.audio.Play ();
	
	}
	public void spakeldisable()
	{
		spark.SetActive (false);
		nitroSound.audio.Stop ();
	}
}
