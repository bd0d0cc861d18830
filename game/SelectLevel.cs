/*
 * Works as a next or back arrow for picking a car. Start finds the CarSelect component on the
 * object named "Main Camera". On release, ActionUp calls NextCar or PreviousCar there, depending
 * on the button field. On Android, input comes from touches; elsewhere it comes from mouse
 * callbacks. Each path shows the highlight texture on press and restores the idle one on release
 * or exit.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {
    public GUITexture backGround;
    public Texture2D normal_texture;
    public Texture2D selectr_texture;

    public CarSelection button;
    public AudioSource buttonClick;

    CarSelect carScript;

    public enum CarSelection
    {
        Next,
        Back
    };
    public GUITexture[] level;
    bool isActive = false;

    void playSound()
    {
        buttonClick.Play();
    }
    void Start()
    {
        // This lookup runs once. If no object is named Main Camera, or it lacks CarSelect,
        // carScript stays null and every release throws in ActionUp.
        carScript = GameObject.Find("Main Camera").GetComponent<CarSelect>();
    }

    void Update()
    {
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
                // Only the lift position is tested, so a touch that slides onto the arrow and ends
                // there still changes the car.
                if (touch.phase == TouchPhase.Ended &&
                    guiTexture.HitTest(touch.position))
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
    private bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    private void ActionUp()
    {
        // The value set per instance picks the direction; Next moves forward and Back moves
        // backward.
        switch (button)
        {
            case CarSelection.Next:

                carScript.NextCar();
                playSound();
                break;
            case CarSelection.Back:
				carScript.PreviousCar ();
                playSound();
                break;
        }
    }
}
