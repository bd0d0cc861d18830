/*
 * Recycles "Pipe" panels as the player falls. This object stays 11 units above the player, and
 * each pipe that touches its trigger moves ten panel heights down with a new random x. After the
 * move, an enemy or a pickup may spawn near the pipe. Spawn odds rise with the score held by the
 * player's Score component.
 */
using UnityEngine;

public class BGLooper : MonoBehaviour
{	
	int numBGPanels = 10;
	float pipeMax = 2f;
	float pipeMin = -2f;
	Score sco;
	int scoreSteps;
	Transform player;
	public GameObject[] enemy;
	public GameObject[] Props;	
	/// <summary>
	/// Upper bound for the enemy rolls; Update lowers it from 25 to as little as 10.
	/// </summary>
	int Randomnum=25;
	void Start ()
	{
		sco = GameObject.FindGameObjectWithTag ("Player").GetComponent<Score> ();
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		GameObject[] gos = GameObject.FindGameObjectsWithTag ("Pipe");
		foreach (GameObject go in gos) {
			Vector3 pos = go.transform.position;
			pos.x = Random.Range (pipeMin, pipeMax);
			go.transform.position=pos;
		}		
	}
	void Update ()
	{
		transform.position = new Vector3(transform.position.x,player.position.y+11,0);		
		// Integer division runs first, so score 120 gives 2 and Randomnum becomes 23; from score
		// 800 on, the cap of 15 holds.
		scoreSteps = Mathf.RoundToInt (sco.score / 50);
		if (scoreSteps > 15) {
			scoreSteps = 15;
		}
		Randomnum = 25 - scoreSteps;
		
	}
	
	void OnTriggerEnter2D (Collider2D collider)
	{
		if (collider.tag == "Pipe") {
			Debug.Log("Triggered: " + collider.name);
			float heightOfBGObject = ((BoxCollider2D) collider).size.y;
			
			Vector3 pos = collider.transform.position;
			// Moves the panel below the whole stack of numBGPanels panels, so a height of 2 moves
			// it 20 units down.
			pos.y -= heightOfBGObject * numBGPanels; 
			if (collider.tag == "Pipe") {
				pos.x = Random.Range (pipeMin, pipeMax);
			} 
			collider.transform.position=pos;
			// Each enemy index has its own roll, so one recycle can spawn several enemies. With
			// int bounds the upper bound is excluded, so each roll is about one in Randomnum.
			if (Random.Range(0,Randomnum)==1&&enemy[0]) {		
				print("enemy");
				// Places the enemy two and a half panel heights above the recycled pipe.
				Instantiate(enemy[0],new Vector3(transform.position.x+Random.Range(3,-3),pos.y+heightOfBGObject*2+heightOfBGObject/2,0f),Quaternion.identity);
			}
			if (Random.Range(0,Randomnum)==2&&enemy[1]) {		
				print("enemy");
				Instantiate(enemy[1],new Vector3(transform.position.x+Random.Range(3,-3),pos.y+heightOfBGObject*2+heightOfBGObject/2,0f),Quaternion.identity);
			}
			if (Random.Range(0,Randomnum)==3&&enemy[2]) {		
				print("enemy");
				Instantiate(enemy[2],new Vector3(transform.position.x+Random.Range(3,-3),pos.y+heightOfBGObject*2+heightOfBGObject/2,0f),Quaternion.identity);
			}
			if (Random.Range(0,Randomnum)==4&&enemy[3]) {		
				print("enemy");
				Instantiate(enemy[3],new Vector3(transform.position.x+Random.Range(3,-3),pos.y+heightOfBGObject*2+heightOfBGObject/2,0f),Quaternion.identity);
			}
			// The pickup uses a fixed one-in-30 roll that does not change with score.
			if (Random.Range(0,30)==15&&Props[0]) {		
				print("Props");
				Instantiate(Props[0],new Vector3(transform.position.x+Random.Range(3,-3),pos.y+heightOfBGObject/3,0f),Quaternion.identity);
			}
		}
		
		
	}
}
