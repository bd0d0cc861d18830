using UnityEngine;

/// <summary>
/// Holds two textures only and has no behaviour of its own.
/// </summary>
public class Lecture1 : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selecture_texture;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
