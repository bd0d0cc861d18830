/*
 * A Player-tagged collider entering the trigger sends turnOnMotiobBlur to the Player-tagged
 * object, shows nitroBtn and destroys this pickup.
 */
using UnityEngine;

public class Nitro : MonoBehaviour {

    public GameObject nitroBtn;
	
	void OnTriggerEnter(Collider other) {
	
        if (other.CompareTag("Player")) {

            GameObject.FindGameObjectWithTag("Player").SendMessage("turnOnMotiobBlur");
            nitroBtn.SetActive(true);
            Destroy(gameObject);
        }
    }
}
