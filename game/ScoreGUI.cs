using UnityEngine;
public class ScoreGUI : MonoBehaviour {	
	public GUIText scoreUI;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(scoreUI){
			// This shows the stored best score, not the current run.
			scoreUI.text="Highest score : "+PlayerPrefs.GetInt("score");
		}
	}
}
