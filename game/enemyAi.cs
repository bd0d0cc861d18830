/*
 * Moves a wandering enemy: once per second it rolls a new state among standing, running left and
 * running right. On the other frames it pushes its rigidbody in the current direction, capping
 * horizontal speed at maxSpeed. Touching an object named "Protection" plays its sound, sets the
 * death animation flag and removes its collider.
 */
using UnityEngine;

public class enemyAi : MonoBehaviour {
		
	const int normal=0;
	const int Run_left=1;
	const int Run_right=2;	
	int state;
	/// <summary>
	/// Time of the last state roll; it starts at 0, so the first roll comes once Time.time reaches
	/// one second.
	/// </summary>
	float aiThankLastTime;
	Animator anim;	
	[HideInInspector]
	public bool facingRight = true;
	float maxSpeed = 3f;	
	void Start () {
		state=normal;
		anim=GetComponent<Animator>();
	}
	
	void Update () {
		updateEnemyType1();		
		if(Application.loadedLevelName=="Start"){
			return;
		}else{
			// Outside the "Start" scene the timed destroy is requested every frame; the first
			// request stands, so the enemy goes 10 seconds after its first Update.
			Destroy(gameObject,10);	
		}
	}	
	void Flip (){
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	void updateEnemyType1() {
		if (isAIthank()) {
			// On a roll frame the state may change but no force is applied; movement resumes on
			// the next frame.
			AIthankEnemyState(3);
		} else {
			UpdateEmenyState();
		}
	}
	
	int getRandom(int count) {		
		// The engine's shared generator, so enemies picking in the same tick draw apart.
		return Random.Range(0, count);		
	}
	
	bool isAIthank() {
		// The timer resets only when it fires, so rolls come at least one second apart.
		if ((Time.time-aiThankLastTime)>=1) {
			aiThankLastTime=Time.time;
			return true;
		}
		return false;
	}
	
	void  AIthankEnemyState(int count) {
		// A count of 3 gives 0, 1 or 2, one case each, so each state has a one-in-three chance.
		switch (getRandom(count)) {			
		case 0:
			setEmemyState(normal);
			break;
		case 1:        			
			setEmemyState(Run_left);
			break;
		case 2:        			
			setEmemyState(Run_right);
			break;
		}
	}
	void  setEmemyState(int newState) {
		// Picking the current state again returns early.
		if (state == newState) {
			return;
		}
		state = newState;		
		switch (state) {
				
		case Run_left:			
			
			break;
		case Run_right:			
			
			break;
		}
	}
	
	void  UpdateEmenyState() {		
		switch (state) {			
		case Run_left:
			// Run_left flips while facingRight is false and Run_right while it is true, so the
			// flag ends up true when running left.
			if(!facingRight){
				Flip();
			}
			if (rigidbody2D.velocity.x > -maxSpeed) {			
				// Pushes with a force of 100 only while slower than maxSpeed leftward; the next
				// check clamps any overshoot.
				rigidbody2D.AddForce (Vector2.right * -100);
			}
			if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed) {			
				rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			}
			
			break;
		case Run_right:
			if(facingRight){
				Flip();
			}
			if (rigidbody2D.velocity.x < maxSpeed) {			
				rigidbody2D.AddForce (Vector2.right * 100);
			}
			if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed) {			
				rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			}
			break;
			
		}
	}
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.name == "Protection") {	
			audio.Play();
			anim.SetBool("isdeal",true);
			Destroy(gameObject.collider2D);		
		}				
	}
	
}
