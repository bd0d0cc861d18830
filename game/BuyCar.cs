/*
 * Buys the car currently shown by the CarSelect component on the "Main Camera" object, paying from
 * the saved "total_doller" balance. A press reaches ActionUp, which looks up the price with
 * CarSelect's index and saves the unlock flag and the new balance to PlayerPrefs. It then asks
 * CarSelect to hide the lock, the purchase button and the price.
 */
using UnityEngine;

public class BuyCar : MonoBehaviour {

    public Texture2D normal_texture;
    public Texture2D selectr_texture;
    public AudioSource buttonClick;
    public AudioSource buySound;
    public GUIText totalDoller;
    public int[] carPrice;

    CarSelect carScript;
    PlayerPrefs rehan;
    private bool isActive;

   void Start() {
       // ActionUp reads carScript, so an active object named "Main Camera" carrying CarSelect must
       // exist when this starts.
       carScript = GameObject.Find("Main Camera").GetComponent <CarSelect>();
       totalDoller.text = PlayerPrefs.GetInt("total_doller",0)+"";
    }

   void Update() {

       // On Android a press highlights and clicks, and release over the button buys; the mouse
       // handlers below cover the other platforms.
       if (IsMobile() && Input.touchCount > 0) {
           for (int i = 0; i < Input.touchCount; i++) {
               Touch touch = Input.GetTouch(i);
               if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
                   guiTexture.texture = selectr_texture;
                   playSound();
               }
               if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position)) {
                   guiTexture.texture = normal_texture;
                   ActionUp();
               }
           }
       }
   }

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

   void playSound() {
        buttonClick.Play();
   }

   void BuySound() { 
        buySound.Play();
   }

   /// <summary>
   /// Money is spent only when the balance covers carPrice[index], so carPrice needs an entry for
   /// every index CarSelect can reach. Example: a balance of 500 and a price of 300 unlock the car
   /// and leave 200. A balance of 299 changes nothing and plays no sound. Equal values buy the car
   /// and leave 0.
   /// </summary>
   void ActionUp()
   {
       int totalDolers = PlayerPrefs.GetInt("total_doller", 0);
       if (totalDolers >= carPrice[carScript.index])
       {
           PlayerPrefs.SetInt("unlock" + carScript.index, 1);
           carScript.disableLock();
           totalDolers = totalDolers - carPrice[carScript.index];
           PlayerPrefs.SetInt("total_doller", totalDolers);
           totalDoller.text = totalDolers + "";

           carScript.price.enabled = false;
           BuySound();
       }
   }

}
