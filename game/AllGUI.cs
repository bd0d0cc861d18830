/*
 * Shared click handler for menu and in-game buttons: each button object carries this script, and
 * OnMouseDown branches on the object's own name, so each name picks one action. Start writes
 * default preferences on first run, activates the Play Games platform and tries a sign-in, tracked
 * in the static isSignedIn that PlayerControl also reads before reporting scores. Choices are kept
 * in PlayerPrefs ("level", "isGravity", "score"), which the start button, TextColor and
 * PlayerControl read back. Pause and resume work by setting Time.timeScale.
 */
using UnityEngine;
using System.Collections;
public class AllGUI : MonoBehaviour
{
	public GameObject StartButton;
	public GameObject PauseButton;
	public GameObject box;
	public GameObject startbutton;
	public GameObject GUI_text;
	public GameObject settingbutton;
	/// <summary>
	/// Static, so it survives scene loads; only a successful authentication callback sets it.
	/// </summary>
	public static bool isSignedIn = false;
	void Start ()
	{
		// "Init" marks that defaults were written; after PlayerPrefs.DeleteAll it is missing, so
		// the next Start writes them again.
		if(PlayerPrefs.GetString("Init")!="true"){
			PlayerPrefs.SetString("isGravity","false");
			PlayerPrefs.SetInt ("level",1);
			PlayerPrefs.SetString("Init","true");
		}
		GooglePlayGames.PlayGamesPlatform.Activate();
		// Skips authentication once any instance has succeeded; a failed attempt leaves it false,
		// so the next Start tries again.
		if(!isSignedIn){
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					isSignedIn=true;
				}
			});
		}
		if (gameObject.name == "StartGame") {
			StartCoroutine(ShowAds());
		}
	}
	IEnumerator ShowAds(){
			// The banner appears 1.5 seconds after Start; the second wait has nothing after it.
			yield return new WaitForSeconds (1.5f);
			GameObject.Find ("admobPrefab").SendMessage ("show_banner");
			yield return new WaitForSeconds (1.5f);
	}
	void Update ()
	{
		if(Input.GetKey(KeyCode.C)){
			PlayerPrefs.DeleteAll();
		}
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
	}
	
	void OnMouseDown ()
	{
		
		// 开始
		if (gameObject.name == "StartGame") {
			GameObject.Find ("admobPrefab").SendMessage ("hide_banner");
			// The scene name is built from the stored level, so level 2 loads "Level2".
			Application.LoadLevel ("Level" + PlayerPrefs.GetInt ("level"));
		}
		if (gameObject.name == "setting") {
			GUI_text.gameObject.SetActive (false);
			GameObject.Find ("adbuddizPrefab").SendMessage ("Show_ads");
			// The settings panel is swapped in by moving objects along x: the box to 0 and both
			// buttons to 10; the "back" branch reverses this.
			box.transform.position = new Vector3 (0, box.transform.position.y, 0);
			startbutton.transform.position = new Vector3 (10, startbutton.transform.position.y, 0);
			settingbutton.transform.position = new Vector3 (10, settingbutton.transform.position.y, 0);
		}
		if (gameObject.name == "back") {
			
			box.transform.position = new Vector3 (10, box.transform.position.y, 0);
			settingbutton.transform.position = new Vector3 (0.3587029f, settingbutton.transform.position.y, 0);
			startbutton.transform.position = new Vector3 (0.3733687f, startbutton.transform.position.y, 0);
			print ("ddd");
			GUI_text.gameObject.SetActive (true);
		}
		if(gameObject.name=="Level1"){
			PlayerPrefs.SetInt ("level",1);
		}
		if(gameObject.name=="Level2"){
			PlayerPrefs.SetInt ("level",2);
		}
		if (gameObject.name == "tilt") {			
			// PlayerControl compares against this exact string to choose tilt control, so the two
			// strings must match.
			PlayerPrefs.SetString ("isGravity", "ture");
		}
		if (gameObject.name == "touch") {			
			PlayerPrefs.SetString ("isGravity", "false");
			
		}
		
		//GamePlay
		
		if (gameObject.name == "Start") {
			print("sStarts");
			PauseButton.SetActive (true);
			StartButton.SetActive (false);
			// Undoes the timeScale of 0 set by the Pause branch.
			Time.timeScale = 1;
			GameObject.Find ("admobPrefab").SendMessage ("hide_banner");
		}
		if (gameObject.name == "Pause") {
			PauseButton.SetActive (false);
			StartButton.SetActive (true);
			Time.timeScale = 0;
			GameObject.Find ("admobPrefab").SendMessage ("show_banner");
		}
		if (gameObject.name == "Back") {
			
			Application.LoadLevel("Start");
			GameObject.Find ("admobPrefab").SendMessage ("interstitial_show");
			GameObject.Find ("admobPrefab").SendMessage ("show_banner");

		}
		if (gameObject.name == "Restart") {			
			// Reloads the current scene by index, which starts the run over.
			Application.LoadLevel(Application.loadedLevel);
		}

		// 排行榜
		if (gameObject.name == "GameCenter" || gameObject.name == "Paihang") {		
			// When not signed in, it authenticates first, then reports the stored best score and
			// shows the leaderboard from inside the report callback.
			if(isSignedIn){			
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}else{
				Social.localUser.Authenticate((bool success) => {
					if (success) {
						Social.ReportScore(PlayerPrefs.GetInt("score"),"YOUR_LEADERBOARD_ID",(bool _success) => {								
							((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
						});
					}
				});
			}
		}
		if (gameObject.name == "More") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Valdanex");
		}
		if (gameObject.name == "Website") {
			Application.OpenURL ("http://www.valdanex.example/");
		}
		if (gameObject.name == "Reviews") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valdanex.falldown");
		}
	}
}
