/*
 * Moves a line that chases the player downward. More than 30 units away and above the player, it
 * jumps to 28 units above; within 30 units it sinks at 4.6 units per second. Between 12 and 20
 * units above the player, it shows the warning object.
 */
using UnityEngine;

public class dealLine : MonoBehaviour {
	public GameObject exclamatory;
	GameObject player;
	int num;
	void Start () {
		player=GameObject.Find("player");
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.name=="dealLine"&&player){
			float dis = Vector3.Distance(player.transform.position, transform.position);                              // Pythagoras
		
			// At exactly 30 units neither branch runs, so the line holds still that frame.
			if (dis>30) {
				if (transform.position.y-player.transform.position.y>0) {
					transform.position=new Vector3(transform.position.x,player.transform.position.y+28,transform.position.z);	
				}			
			}
			if (dis<30) {
				transform.Translate(Vector3.down*4.6f*Time.deltaTime);
			}
			if (dis<20&&dis>12&&transform.position.y-player.transform.position.y>0) {
				if(exclamatory){
					exclamatory.SetActive(true);
				}
			}else{
				exclamatory.SetActive(false);
			}
		}
	}
}
