/*
 * Turns this object's GUITexture into a menu or in-game button whose action is chosen by the btns
 * field. On Android, Update reads touches; on other platforms the mouse callbacks handle input.
 * Both paths swap between the idle and highlight textures and end in ActionUp. ActionUp loads
 * scenes, opens web pages, shows or hides the pause window through Time.timeScale, or reloads the
 * open scene. The car index saved under "car" decides which scene the play and level buttons load,
 * and Play also raises a saved counter.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
public class ButtonPlay : MonoBehaviour
{

    /// <summary>
    /// One value per button kind. SnowMountain has no case in ActionUp and Sound's case is empty,
    /// so releasing those buttons does nothing.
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

    /// <summary>
    /// Idle texture, put back when a touch ends or the mouse leaves.
    /// </summary>
    public Texture2D normal_texture;
    /// <summary>
    /// Highlight texture, set when a touch begins or the mouse enters.
    /// </summary>
    public Texture2D selectr_texture;
    public GameObject loadingWindow;
    /// <summary>
    /// Every press path calls playSound, so each button instance needs this assigned.
    /// </summary>
    public AudioSource buttonClick;
    /// <summary>
    /// Label that addScore writes to; only a Play button needs it.
    /// </summary>
    public GUIText text;
    /// <summary>
    /// Only Pause, Resume and Restart use this; other buttons can leave it empty.
    /// </summary>
    public GameObject pauseWindow;


    public HomeUIBtn btns;
    /// <summary>
    /// This field is private and nothing here changes it, so it stays true and OnMouseExit always
    /// restores the idle texture.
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
        // Touch is read only on Android, and the mouse callbacks skip Android, so one press never
        // goes through both paths.
        if (IsMobile() && Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {

                Touch touch = Input.GetTouch(i);
                // Each touch is tested on its own, so two fingers released over the button in one
                // frame call ActionUp twice.
                if (touch.phase == TouchPhase.Began &&
                    guiTexture.HitTest(touch.position))
                {
                    guiTexture.texture = selectr_texture;
                    playSound();
                }
                // Only the end position is tested, so a touch that starts elsewhere and lifts over
                // the button still fires.
                if (touch.phase == TouchPhase.Ended &&
                    guiTexture.HitTest(touch.position))
                {

                    guiTexture.texture = normal_texture;
                    ActionUp();
                }

            }
        }
        // Every instance checks this every frame. Android's back key arrives as Escape, so back
        // quits from any screen that has a button.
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
    /// Unity calls this on release after a press on this object, even if the pointer has moved off
    /// it.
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
        // Android is the only platform treated as mobile; every other platform uses the mouse
        // path.
        return Application.platform == RuntimePlatform.Android;
    }

    private void ActionUp()
    {
        switch (btns)
        {
            // The calls after LoadLevel still run within this same call, so the sound plays and
            // the counter rises.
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
              
                // timeScale persists across scene loads, so it is set back to 1 first in case the
                // game was paused.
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
				
				// The saved car index defaults to 0 when unset: 0 loads PoliceCar and 1 loads
				// RacerCar. Any other value loads nothing and plays no sound.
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
				// Same index, other scenes: 0 gives PoliceCity and 1 gives SnowMountain.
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
                // A timeScale of 0 stops physics and scaled-time updates while the window is
                // shown. Resume, Restart, BackHome and GaregeBack set it back to 1.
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
                // Either saved car reloads the scene currently loaded, so the second level
                // restarts as itself.
                int car3  = PlayerPrefs.GetInt("car", 0);
				// For a stored value other than 0 or 1 there is no reload: the game is left
				// unpaused with the window hidden in the same scene.
				if(car3 ==0 || car3 ==1)
                {
					Application.LoadLevel(Application.loadedLevel);
				}
                 break;
               
         }
       
    }
   
    /// <summary>
    /// Counts Play presses under the key "socre", and any reader must use that exact spelling. The
    /// label shows the count saved: stored 4 saves 5 and shows 5.
    /// </summary>
    public void addScore()
    {
        int score = PlayerPrefs.GetInt("socre", 0);
        PlayerPrefs.SetInt("socre",++score);
        text.text = score + string.Empty;
    }
   
}
