using UnityEngine;

public class Score : MonoBehaviour {
	[HideInInspector]
	public int score;
	public GUIText scoreUI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag=="score"){			
			// The best score is written as soon as the current run exceeds it, so it is saved even
			// if the run never reaches game over.
			score += 1;
			if(score>PlayerPrefs.GetInt("score")){
				PlayerPrefs.SetInt("score",score);
				
			}
			if(scoreUI){
				scoreUI.text="Score : "+score;
			}
		}
		
	}
}
