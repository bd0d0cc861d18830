using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{
	[HideInInspector]
	public bool facingRight = true;			// For determining which way the player is currently facing.
	public float moveForce = 365f;			// Amount of force added to move the player left and right.
	public float maxSpeed = 5f;				// The fastest the player can travel in the x axis.
	public float jumpForce = 1000f;			// Amount of force added when the player jumps.
	public AudioClip[] taunts;				// Array of clips for when the player taunts.
	public float tauntProbability = 50f;	// Chance of a taunt happening.
	public float tauntDelay = 1f;			// Delay for when the taunt should happen.
	[HideInInspector]
	public bool jump = false;				// Condition for whether the player should jump.
	int tauntIndex;						// The index of the taunts array indicating the most recent taunt.
	float touchAxis;
	public GameObject BoxGUI;
	public GameObject PauseButton;
	Transform groundCheck;
	bool grounded = false;
	Animator anim;
	TrailRenderer trailrender;
	[HideInInspector]
	public bool isDeal=false;
	public AudioClip[] audioClip;
	public GameObject Protection;
	bool isProtection=false;
	void Awake ()
	{
		anim = GetComponent<Animator> ();
		trailrender=GetComponent<TrailRenderer>();
		Protection.SetActive(false);
		trailrender.enabled=false;
	}
	
	void Update ()
	{			
		// grounded is never set true here, so jump stays false.
		if (Input.GetButtonDown ("Jump") && grounded) {		
			jump = true;
		}	
	}
	
	void FixedUpdate ()
	{		
		// After death the collider and body are removed so nothing else hits the player; the early
		// return skips all movement.
		if (isDeal) {
			Destroy(gameObject.collider2D);
			Destroy(gameObject.rigidbody2D);
			Protection.SetActive(false);
			return;
		}
		// The editor and web player read the keyboard axis; every other platform uses tilt or
		// touch.
		if (Application.isEditor || Application.isWebPlayer) {						
			float h = Input.GetAxis ("Horizontal");		
			anim.SetFloat ("Speed", Mathf.Abs (h));
			if(isProtection){				
				print("isProtection");
				// The force limit only checks movement along the input, so reversing direction is
				// never blocked.
				if (h * rigidbody2D.velocity.x < maxSpeed) {					
					// The shield triples sideways force, while maxSpeed still caps the speed.
					rigidbody2D.AddForce (Vector2.right * h * moveForce*3);
				}
			}else{
				if (h * rigidbody2D.velocity.x < maxSpeed) {		
					rigidbody2D.AddForce (Vector2.right * h * moveForce);
				}
			}
			// This clamp keeps |velocity.x| at or below maxSpeed after the force is applied.
			if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed) {			
				rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			}
			// If the input is moving the player right and the player is facing left...
			if (h > 0 && !facingRight) {
				// ... flip the player.
				Flip ();
			}  
			// Otherwise if the input is moving the player left and the player is facing right...  
			else if (h < 0 && facingRight) {
				// ... flip the player.
				Flip ();
			}
			//若是网页版，则Unity Editor 选项中 WEB Player为开启状态,直接返回	
			return;
		}
		
		// Tilt mode uses the literal "ture" that AllGUI stores; any other value, including a
		// missing one, falls through to touch control.
		if (PlayerPrefs.GetString ("isGravity") == "ture") {
			anim.SetFloat ("Speed", Mathf.Abs (Input.acceleration.x));
			if(isProtection){
				if (Input.acceleration.x * rigidbody2D.velocity.x < maxSpeed) {					
					rigidbody2D.AddForce (Vector2.right * Input.acceleration.x * moveForce*3);
				}
			}else{
				
				if (Input.acceleration.x * rigidbody2D.velocity.x < maxSpeed) {		
					rigidbody2D.AddForce (Vector2.right * Input.acceleration.x * moveForce);
				}
			}		
			if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed) {
				rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			}		
			if (Input.acceleration.x > 0 && !facingRight) {				
				Flip ();								
			} else if (Input.acceleration.x < 0 && facingRight) {			
				Flip ();
			}
		} else {
			// 若是触摸屏或手机，可用range大于Sreen.width/2来判断是否按住屏幕右侧(左侧) 
			
			if (Input.touchCount > 0) {
				
				// Holding the right half ramps touchAxis up by 0.1 per physics step toward about 1,
				// the left half toward about -1; releasing resets it to 0.
				if (Input.GetTouch (0).position.x > Screen.width / 2) {					
					if (touchAxis < 0.99f) {
						touchAxis += 0.1f;
					}
				} else {					
					if (touchAxis > -0.99f) {
						touchAxis -= 0.1f;
					}
				}
			} else {
				touchAxis = 0;
			}
			
			anim.SetFloat ("Speed", Mathf.Abs (touchAxis));
			if(isProtection){
				if (touchAxis * rigidbody2D.velocity.x < maxSpeed) {
					rigidbody2D.AddForce (Vector2.right * touchAxis * moveForce*3);
				}
			}else{

				if (touchAxis * rigidbody2D.velocity.x < maxSpeed) {
					rigidbody2D.AddForce (Vector2.right * touchAxis * moveForce);
				}
			}
			if (Mathf.Abs (rigidbody2D.velocity.x) > maxSpeed) {
				rigidbody2D.velocity = new Vector2 (Mathf.Sign (rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			}
			// If the input is moving the player right and the player is facing left...
			if (touchAxis > 0 && !facingRight) {
				// ... flip the player.
				Flip ();
			}  
			// Otherwise if the input is moving the player left and the player is facing right...  
			else if (touchAxis < 0 && facingRight) {
				// ... flip the player.
				Flip ();
			}
		}
	}
	
	void Flip ()
	{
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	
	public IEnumerator Taunt ()
	{
		float tauntChance = Random.Range (0f, 100f);
		// With tauntProbability 50, a taunt plays for about half of the calls.
		if (tauntChance > tauntProbability) {
			yield return new WaitForSeconds (tauntDelay);
			if (!audio.isPlaying) {
				tauntIndex = TauntRandom ();		
				audio.clip = taunts [tauntIndex];		
				audio.Play ();
			}
			
		}
	}
	
	int TauntRandom ()
	{		
		// Retries until a clip differs from the last one; a single clip is always chosen.
		int i = Random.Range (0, taunts.Length);	
		if (i == tauntIndex && taunts.Length > 1)
			return TauntRandom ();
		else
			return i;
	}
	void OnCollisionEnter2D(Collision2D coll){
		// While shielded, enemy collisions do nothing.
		if(isDeal||isProtection){
			return;
		}
		if (coll.collider.tag == "Enemy") {
			anim.SetBool ("Deal",true);
			isDeal = true;
			StartCoroutine ("GameOver");
		}
	}
	void OnTriggerEnter2D(Collider2D collider){
		if(isDeal){			
			return;
		}
		// The death line is matched by object name, not by tag.
		if (collider.name == "dealLine") {
			anim.SetBool ("Deal",true);
			isDeal = true;
			StartCoroutine ("GameOver");
			return;
		}
		// Matches the spawned power-up by its instantiated clone name.
		if (collider.name == "Strong(Clone)") {	
			trailrender.enabled=true;
			Destroy(collider.gameObject);		
			StartCoroutine("trailrenderFalse");
		}		
	}
	
	/// <summary>
	/// Holds the shield for 10 seconds; picking up another overlaps a second coroutine, and the
	/// earlier one ends the shield first.
	/// </summary>
	IEnumerator trailrenderFalse(){
		isProtection=true;
		audio.clip=audioClip[1];
		audio.Play();
		Protection.SetActive(true);
		yield return new WaitForSeconds(10);
		isProtection=false;
		trailrender.enabled=false;
		audio.clip=audioClip[2];
		audio.Play();
		Protection.SetActive(false);
	}
	/// <summary>
	/// The end panel appears 3 seconds after death, then the stored best score, not this run's
	/// score, is reported.
	/// </summary>
	IEnumerator GameOver(){
		audio.clip=audioClip[0];		
		audio.loop=false;
		audio.Play();
		PauseButton.SetActive(false);
		yield return new WaitForSeconds(3);
		BoxGUI.SetActive(true);
		if(AllGUI.isSignedIn){
			Social.ReportScore(PlayerPrefs.GetInt("score"),"YOUR_LEADERBOARD_ID",(bool _success) => {
				
			});
		}else{
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Social.ReportScore(PlayerPrefs.GetInt("score"),"YOUR_LEADERBOARD_ID",(bool _success) => {
						
					});
				}
			});
		}
	}
	
}
