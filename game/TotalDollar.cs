using UnityEngine;

public class TotalDollar : MonoBehaviour {
    public GUIText totalDollar;
	// Use this for initialization
	void Start () {
        // Read once at start. Shows 0 when "total_doller" was never saved.
        totalDollar.text = PlayerPrefs.GetInt("total_doller") + string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
