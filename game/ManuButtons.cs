/*
 * Runs every main-menu, level and pause button, with the inspector value of btns picking what a
 * release does. Presses reach ActionUp through touches on Android or through mouse events
 * elsewhere. ActionUp swaps panels, loads a scene, opens a store page, or pauses through
 * Time.timeScale. The saved "car" index written in the garage chooses which scene the play and
 * level buttons load, and Escape quits from any instance.
 */
using UnityEngine;

public class ManuButtons : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public GameObject loadingWindow;
    public AudioSource buttonClick;
    public GameObject Gradge;
    public GameObject MainMenue;
    public GUIText text;
    public GameObject pauseWindow;

    public HomeUIBtn btns;
    private bool is_sound_enabled = true;
    private bool isActive;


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
        Level1,
        Level2,
        SnowMountain,
        Restart
    }
    // Use this for initialization
    public void Start()
    {
    }

    /// <summary>
    /// Clicks are muted by disabling the AudioSource component, not just by stopping it.
    /// </summary>
    void playSound()
    {
        if (buttonClick.enabled)
        {
            buttonClick.Play();
        }
    }

    void Update()
    {

        if (IsMobile() && Input.touchCount > 0) {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                {
                    guiTexture.texture = selectr_texture;
                    playSound();
                }
                if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
                {
                    guiTexture.texture = normal_texture;
                    ActionUp();
                }
            }
        }

        // Every instance of this script checks Escape, and on Android the back key reports as
        // Escape, so back quits from any menu.
        if(Input.GetKeyDown(KeyCode.Escape)){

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
            // is_sound_enabled is only set at its declaration in the shown code, so this always
            // restores the normal texture.
            if (!is_sound_enabled)
                guiTexture.texture = selectr_texture;
            else
                guiTexture.texture = normal_texture;
        }
    }

    void OnMouseUp()
    {
        if (!IsMobile())
        {
            ActionUp();
        }
    }

    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    void ActionUp()
    {

        switch (btns)
        {
            case HomeUIBtn.Play:
                Gradge.SetActive(true);
                MainMenue.SetActive(false);
                playSound(); 
                break;
            case HomeUIBtn.More:
                // More and Like open store pages through Application.OpenURL, play no click and
                // leave the menu as it is.
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
                break;
            case HomeUIBtn.Like:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargame");
                break;
            case HomeUIBtn.Sound:
                break;
            // Time.timeScale carries across scene loads, so it is set back to 1 first. Otherwise,
            // leaving a paused game would open the next scene frozen.
            case HomeUIBtn.GaregeBack:
                Time.timeScale = 1;
                Application.LoadLevel("Garage");
                playSound();       
                break;
            case HomeUIBtn.BackHome:
                Time.timeScale = 1;
                Application.LoadLevel("mainmenu1");
                playSound();               
                break;
            // Car 0 loads "PoliceCar" and car 1 loads "RacerCar". Any other saved value loads
            // nothing and plays no click, and Level1 behaves the same way.
            case HomeUIBtn.PlayGame:
                int car = PlayerPrefs.GetInt("car", 0);
                if (car == 0)
                {
                    Application.LoadLevel("PoliceCar");
                    playSound();  
                }
                if (car == 1)
                {
                    Application.LoadLevel("RacerCar");
                    playSound();              
                }
                break;
            case HomeUIBtn.Level1:
                int car1 = PlayerPrefs.GetInt("car", 0);
                if (car1 == 0)
                {
                    Application.LoadLevel("PoliceCar");                    
                    playSound();  
                }
                if (car1 == 1)
                {                   
                    Application.LoadLevel("RacerCar");                    
                    playSound();         
                }
                break;
            // Level2 picks a different scene per car: 0 loads "PoliceCity" and 1 loads
            // "SnowMountain".
            case HomeUIBtn.Level2:
                int car2 = PlayerPrefs.GetInt("car", 0);
                if (car2 == 0)
                {
                    Application.LoadLevel("PoliceCity");                    
                    playSound();      
                }
                if (car2 == 1)
                {
                    Application.LoadLevel("SnowMountain");                    
                    playSound();          
                }
                break;
            case HomeUIBtn.SelectLevel:
                Application.LoadLevel("level");
                playSound();            
                break;
            // A time scale of 0 stops time-scaled updates and physics while the pause window
            // shows. Resume and Restart set it back to 1.
            case HomeUIBtn.Pause:
                pauseWindow.SetActive(true);
                Time.timeScale =0;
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
                // Either saved car reloads the scene being played, so the second level restarts
                // as itself.
                int car3 = PlayerPrefs.GetInt("car", 0);
                // With any other saved car, the window still closes and time resumes, but no
                // reload happens.
                if (car3 == 0 || car3 == 1)
                {
                    // Application.loadedLevel is the index of the current scene, so this reloads
                    // it from the start.
                    Application.LoadLevel(Application.loadedLevel);
                    
                }
                break;
        }
    }

    public void addScore()
    {     
        // Adds one to the saved value and shows the value saved.
        int score = PlayerPrefs.GetInt("socre",0);     
        PlayerPrefs.SetInt("socre", ++score);
        text.text = score + "";
    }
}
