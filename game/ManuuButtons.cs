/*
 * Makes a GUITexture act as a button whose action is set per instance through btns. Android
 * presses come from touches in Update; other platforms use Unity's mouse callbacks. Each press
 * shows the highlight texture, and each release calls ActionUp. ActionUp switches scenes, opens
 * web pages, pauses or resumes through Time.timeScale and pauseWindow, or reloads the current
 * scene. It reads the saved "car" index to pick the play and level scenes and writes a press count
 * for Play.
 */
using UnityEngine;

public class ManuuButtons : MonoBehaviour
{

    /// <summary>
    /// SnowMountain has no branch in ActionUp and Sound's branch is empty, so releasing either does
    /// nothing.
    /// </summary>
    public enum HomeUIBtn
    {
        Play,
        More,
        Like,
        Sound,
        BackHome,
        SelectLevel,
        Resume,
        Pause,
        PlayGame,
        GaregeBack,
		Level1,		Level2,		SnowMountain,
        Restart
    }

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public GameObject loadingWindow;
    /// <summary>
    /// playSound uses this on every press, so it must be set on each instance.
    /// </summary>
    public AudioSource buttonClick;
    /// <summary>
    /// addScore writes here, so a Play button needs it assigned.
    /// </summary>
    public GUIText text;
    /// <summary>
    /// Shown or hidden by Pause, Resume and Restart only.
    /// </summary>
    public GameObject pauseWindow;


    public HomeUIBtn btns;
    /// <summary>
    /// It starts true and nothing in the class changes it, so mouse exit always shows
    /// normal_texture.
    /// </summary>
    bool is_sound_enabled = true;
    bool isActive = false;

    #region My codes
    public void Start()
    {
    }
    #endregion


    void playSound()
    {
        buttonClick.Play();
    }


    void Update()
    {
        // Only Android reads touches here, and the mouse handlers return early there, which keeps
        // a press from firing twice.
        if (IsMobile() && Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {

                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began &&
                    guiTexture.HitTest(touch.position))
                {
                    guiTexture.texture = selectr_texture;
                    playSound();
                }
                // Only the lift position counts, so a finger that slides onto the button and lifts
                // there triggers the action.
                if (touch.phase == TouchPhase.Ended &&
                    guiTexture.HitTest(touch.position))
                {

                    guiTexture.texture = normal_texture;
                    ActionUp();
                }

            }
        }
        // Every button instance quits on Escape, which is also what Android's back key sends.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = selectr_texture;
            playSound();
        }
    }

    void OnMouseExit()
    {

        if (!IsMobile())
        {
            if (!is_sound_enabled)
            {
                guiTexture.texture = selectr_texture;
            }
            else
            {

                guiTexture.texture = normal_texture;
            }
        }
    }

    /// <summary>
    /// Fires when a press that began on this object is released, whether or not the pointer is
    /// still over it.
    /// </summary>
    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }
    private bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    private void ActionUp()
    {
        switch (btns)
        {
            // LoadLevel does not end this method, so playSound and addScore still run.
            case HomeUIBtn.Play:
				Application.LoadLevel("garage");
                playSound();
                addScore();
                break;
            case HomeUIBtn.More:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Games&hl=en");
                break;

            case HomeUIBtn.Like:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
                break;

            case HomeUIBtn.Sound:
               
                break;
                
          case HomeUIBtn.GaregeBack:
              
                // Time.timeScale is not reset by a scene load, so it goes back to 1 before leaving
                // a paused game.
                Time.timeScale = 1;
                Application.LoadLevel ("Garage");
                playSound();
                break;
            case HomeUIBtn.BackHome:
                Time.timeScale = 1;
                Application.LoadLevel("mainmenue");
                playSound();
                break;
            case HomeUIBtn.PlayGame:
				
				// "car" reads as 0 when never saved. 0 opens PoliceCar and 1 opens RacerCar; other
				// values open nothing and stay silent.
				int  car = PlayerPrefs.GetInt ("car", 0);
				if(car==0)
				{
					Application.LoadLevel("PoliceCar");
					playSound();
				}
				if(car==1)
				{
					Application.LoadLevel("RacerCar");
					playSound();
				}
            	break; 
			case HomeUIBtn.Level1:
				int  car1 = PlayerPrefs.GetInt ("car", 0);
				if(car1==0)
				{
					Application.LoadLevel("PoliceCar");
					playSound();
				}
				if(car1==1)
				{
					Application.LoadLevel("RacerCar");
					playSound();
				}
				break;
			case HomeUIBtn.Level2:
				// Level2 sends car 0 to PoliceCity and car 1 to SnowMountain.
				int  car2 = PlayerPrefs.GetInt ("car", 0);
				if(car2==0)
				{
					Application.LoadLevel("PoliceCity");
					playSound();
				}
				if(car2==1)
				{
					Application.LoadLevel("SnowMountain");
					playSound();
				}
				break;
			
            case HomeUIBtn.SelectLevel:
                Application.LoadLevel("level");
                playSound();
                break;
            case HomeUIBtn.Pause:
                pauseWindow.SetActive(true);
                // Freezing timeScale at 0 halts physics and scaled time until a button sets it
                // back to 1.
                Time.timeScale = 0;
                playSound();
                break;
             case HomeUIBtn.Resume:
                 pauseWindow.SetActive(false);
                Time.timeScale = 1;
                playSound();
                break;
             case HomeUIBtn.Restart:

                 pauseWindow.SetActive(false);
                 Time.timeScale = 1;
                 playSound();
                // Either saved car reloads the scene that is open, so the second level restarts as
                // itself.
                int car3  = PlayerPrefs.GetInt("car", 0);
				// Any other stored value skips the reload, leaving play resumed with the pause
				// window hidden.
				if(car3 ==0 || car3 ==1)
                {
					Application.LoadLevel(Application.loadedLevel);
				}
                 break;
               
         }
       
    }
   
    /// <summary>
    /// Stored 4 saves 5 and shows 5. The label shows the saved count.
    /// </summary>
    public void addScore()
    {
        // The key is spelled "socre", and anything reading this count must use that exact
        // spelling.
        int score = PlayerPrefs.GetInt("socre", 0);
        PlayerPrefs.SetInt("socre",++score);
        text.text = score + string.Empty;
    }
   
}
