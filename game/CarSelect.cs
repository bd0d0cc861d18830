/*
 * Keeps the index of the car shown in the garage, saved under "car", and spawns one preview of
 * cars[index] at pos. Each car's lock state comes from the "unlock"+index key, and car 0 counts as
 * unlocked without a key. CarArrow calls NextCar and PreviousCar, and BuyCar reads index and calls
 * disableLock after a purchase. checkLock keeps the lock texture, purchase button, next button and
 * price text in step.
 */
using UnityEngine;

public class CarSelect : MonoBehaviour {

    public Transform pos;
    public GameObject [] cars;
    public GUIText totalDoller;
    public GUIText[] carprice;
    public GameObject nextBtn;
    public GameObject purchaseBtn;
    public GUITexture lockTexture;
    public GUIText price;
    public BuyCar buyCar;

    [HideInInspector]
    public int index = 0;

    int money;
    /// <summary>
    /// Holds the spawned clone so the next switch can destroy it before spawning another, keeping
    /// one preview in the scene.
    /// </summary>
    Object prevCar;

	void Start () {

        totalDoller.text = PlayerPrefs.GetInt("total_doller", 0)+"";

        index = PlayerPrefs.GetInt("car", 0);

        checkLock();
        prevCar = Instantiate(cars[index] , pos.position , pos.rotation);

        price.text = "Price " + buyCar.carPrice[index];

        int isEnable = PlayerPrefs.GetInt("unlock"+index, 0);

        if (index != 0)
        {

            if (isEnable == 0)
            {
                lockTexture.enabled = true;
            }
            else
            {
                lockTexture.enabled = false;
            }
        }
	}

    /// <summary>
    /// Reapplies the lock texture when the panel is re-enabled. On the first enable this runs
    /// before Start has loaded the saved index.
    /// </summary>
    void OnEnable() {
        int isEnable = PlayerPrefs.GetInt("unlock"+index, 0);

        if (index != 0)
        {

            if (isEnable == 0)
            {
                lockTexture.enabled = true;
            }
            else
            {
                lockTexture.enabled = false;
            }
        }

    }

    public void enableLock() {
        purchaseBtn.guiTexture.enabled = true;
        lockTexture.enabled = true;
        nextBtn.SetActive(false);
    }

    public void disableLock() {

        purchaseBtn.guiTexture.enabled = false;
        lockTexture.enabled = false;
        nextBtn.SetActive(true);
    }

    /// <summary>
    /// Example: index 2 with unlock2 = 0 shows the lock and purchase button, hides next and shows
    /// the price. With unlock2 = 1, or at index 0, the reverse happens.
    /// </summary>
    void checkLock() {

        int isEnable = PlayerPrefs.GetInt("unlock" + index, 0);

        if (index == 0)
        {
            disableLock();
        }
        else {
            if(isEnable == 0)
            {
                enableLock();
            }
            else
            {
                disableLock();
            }
        }

        if(index == 0 || isEnable == 1) {
            price.enabled = false;
        }else{
            price.enabled = true;
        }
    }

    /// <summary>
    /// Stops at the last car. Each step saves the new index at once, so the selection survives a
    /// scene change.
    /// </summary>
    public void NextCar() {

        if (index < cars.Length - 1)
        {

            index++;
            PlayerPrefs.SetInt("car", index);
            Destroy(prevCar);
            prevCar = Instantiate(cars[index], pos.position, pos.rotation);
            checkLock();
            price.text = "Price " + buyCar.carPrice[index];
        }
    }

    public void PreviousCar() {

        if (index > 0)
        {
            index--;
            PlayerPrefs.SetInt("car", index);
            Destroy(prevCar);
            prevCar = Instantiate(cars[index], pos.position, pos.rotation);
            checkLock();
            price.text = "Price " + buyCar.carPrice[index];
        }    
    }

}
