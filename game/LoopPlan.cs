using UnityEngine;

public class LoopPlan : MonoBehaviour {
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Entering an "InstantiatePlan" trigger currently has no effect.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag=="InstantiatePlan"){
			
		}
	}
}
