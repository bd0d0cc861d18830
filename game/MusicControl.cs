/*
 * Toggles background music and keeps the choice in the "GMusic" key, where 1 (the default) means
 * on and 0 means off. The button's texture mirrors that state: normal when on, select when off.
 * Start applies the saved state, and presses arrive by touch on Android or by mouse elsewhere.
 * ActionUp flips both the AudioSource and the saved flag.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour
{

    public Texture2D normal_texture;
    public Texture2D select_texture;
    public AudioSource buttonClick;
    public AudioSource music;
    public MusicBtn musicType;
    private bool isActive;
    public enum MusicBtn
    {
        Mucic,
        SFX,
        Sound,
    }

    void Start()
    {

        int GMusic = PlayerPrefs.GetInt("GMusic", 1);
        if (GMusic == 1)
        {
            // The source is re-enabled before Play because a disabled AudioSource does not play.
            music.enabled = true;
            music.Play();

            if (guiTexture != null)
            {
                guiTexture.texture = normal_texture;
            }
        }

        if (GMusic == 0)
        {
            music.Stop();
            if (guiTexture != null)
            {
                guiTexture.texture = select_texture;
            }
        }
    }


    void playSound()
    {
        buttonClick.Play();
    }
    void Update()
    {

        if (IsMobile() && Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Update has no null check, so on Android a GUITexture is still needed.
                if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
                {
                    guiTexture.texture = select_texture;
                    playSound();
                }
                if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position))
                {
                    ActionUp();
                }
            }
        }
    }

    void OnMouseEnter()
    {
        if (!IsMobile())
        {
            guiTexture.texture = select_texture;
            playSound();
        }
    }


    void OnMouseExit()
    {
        if (!IsMobile())
        {
            guiTexture.texture = normal_texture;
        }

        // This runs on every platform. While music is off, the select texture is put back after
        // exit so the icon still shows the muted state.
        int GMusic = PlayerPrefs.GetInt("GMusic", 1);     

        if (GMusic == 0)
        {
            guiTexture.texture = select_texture;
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
        switch (musicType)
        {
            case MusicBtn.Mucic:
                // GMusic is read once, so setting the key to 0 in the first branch does not make
                // the second branch fire in the same call. A saved value other than 0 or 1 matches
                // neither branch. Example: with 1, music stops and is disabled and 0 is saved; the
                // next press plays it and saves 1.
                int GMusic = PlayerPrefs.GetInt("GMusic", 1);
                if (GMusic == 1)
                {
                    music.Stop();
                    music.enabled = false;
                    PlayerPrefs.SetInt("GMusic",0);
                    guiTexture.texture = select_texture;
                }
                if(GMusic == 0)
                {
                    music.enabled = true;
                    music.Play();
                    PlayerPrefs.SetInt("GMusic",1);
                    guiTexture.texture = normal_texture;
                }
                break;
            case MusicBtn.SFX:
                int GSFX = PlayerPrefs.GetInt("GSFX", 1);
                break;
            case MusicBtn.Sound:
                //do NOTHING
                int GSound = PlayerPrefs.GetInt("GSound", 1);
                break;
        }
    }
}
