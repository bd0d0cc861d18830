using UnityEngine;

/// <summary>
/// Holds only references and has no behaviour of its own.
/// </summary>
public class MenuPlay : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public GameObject loadingWindow;
    public AudioSource buttonClick;
    public GUIText text;
    public GameObject pauseWindow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
