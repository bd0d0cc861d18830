/*
 * Every frame, colours the chosen options red from the stored preferences: text[0] and text[1] for
 * the control mode, text[2] and text[3] for the level. The array needs at least four entries.
 */
using UnityEngine;

public class TextColor : MonoBehaviour {
	public GUIText[] text;
	void Start () {
	
	}
	void Update () {
		if (PlayerPrefs.GetString("isGravity")=="false") {
			text[0].guiText.color=Color.black;
			text[1].guiText.color=Color.red;
		}else{
			text[0].guiText.color=Color.red;
			text[1].guiText.color=Color.black;
		}
		
		if (PlayerPrefs.GetInt("level")==1) {
			text[3].guiText.color=Color.black;
			text[2].guiText.color=Color.red;
		}else{
			text[3].guiText.color=Color.red;
			text[2].guiText.color=Color.black;
		}
	}
}
