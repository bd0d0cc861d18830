/*
 * Handles a level-screen arrow button with the same input pattern as the garage buttons. On
 * Android, a touch that begins over the GUITexture highlights it and clicks, and a touch that ends
 * over it restores the texture and calls ActionUp. Other platforms use the mouse handlers.
 * ActionUp switches on the inspector value of button, and no shown case changes any state.
 */
using UnityEngine;

public class LevelArrow : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public CarSelection button;
    public AudioSource buttonClick;
    public GUITexture[] laps;
    [HideInInspector]
    public int index;

    private bool isActive;

    public enum CarSelection
    {
        Next,
        Back,
        Race
    }

    void playSound()
    {
        buttonClick.Play();
    }

    void Start()
    {

    }

    void Update()
    {

        if (IsMobile() && Input.touchCount > 0)
        {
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

    /// <summary>
    /// Android is the only platform treated as touch, and every other platform goes through the
    /// mouse handlers.
    /// </summary>
    bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    void ActionUp()
    {

        switch (button)
        {
            case CarSelection.Next:
                
                break;
        }
    }
}
