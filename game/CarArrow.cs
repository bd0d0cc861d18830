/*
 * Drives the garage's arrow and navigation buttons, with the inspector value of button picking
 * what a press does. Touches on Android and mouse events elsewhere swap the highlight texture and
 * play a click. A release over the button calls ActionUp. ActionUp either steps the car preview
 * through CarSelect on the "Main Camera" object or swaps which of the garage, main menu and
 * level-select panels is active.
 */
using UnityEngine;

public class CarArrow : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public CarSelection button;
    public AudioSource buttonClick;
    public GameObject level;
    public GameObject MainMenue;
    public GameObject Gradge;
    public GameObject selectLevel;
    CarSelect carScript;

    private bool isActive;
    /// <summary>
    /// Each value is one button role, and button is set per instance, so one script serves every
    /// arrow and panel button.
    /// </summary>
    public enum CarSelection {
        Next,
        Back,
        SelctLevel,
        BackMenue,
        BackGarage
    }

    void playSound() {
        buttonClick.Play();
    }

    void Start() {
        carScript = GameObject.Find("Main Camera").GetComponent<CarSelect>();
    }

    void Update() {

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

    /// <summary>
    /// Mouse handlers are skipped only on Android, the one platform whose touches Update reads, so
    /// each press arrives once.
    /// </summary>
    void OnMouseEnter() {
        if (!IsMobile()) {
            guiTexture.texture = selectr_texture;
            playSound();
        }
    }


    void OnMouseExit() {
        if (!IsMobile()) {
            guiTexture.texture = normal_texture;
        }
    }

    void OnMouseUp() {
        if (!IsMobile()) {
            ActionUp();
        }
    }

    bool IsMobile() {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// The click plays again here, so one full press sounds twice: once on press or hover, and once
    /// on release. Next and Back stop at the ends of the car list because CarSelect clamps the
    /// index.
    /// </summary>
    void ActionUp() {
        switch (button) {
            case CarSelection.Next:
                carScript.NextCar();
                playSound();
                break;
            case CarSelection.Back:
                carScript.PreviousCar();
                playSound();
                break;
            // SelctLevel and BackGarage are opposite moves between the garage and level-select
            // panels, while BackMenue leaves the garage for the main menu.
            case CarSelection.SelctLevel:
                selectLevel.SetActive(true);
                Gradge.SetActive(false);
                playSound();
                break;
            case CarSelection.BackMenue:
                Gradge.SetActive(false);
                MainMenue.SetActive(true);
                playSound();
                break;
            case CarSelection.BackGarage:
                Gradge.SetActive(true);
                selectLevel.SetActive(false);
                playSound();
                break;
        
        }
    }

}
