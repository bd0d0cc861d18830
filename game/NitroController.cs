/*
 * Gives the CarControllerV2 on this object a seven-second boost. turnOnNitro shows both nitro
 * effects, adds 50 to maxSpeed and 500 to EngineTorque, plays the sound, and schedules
 * disableNitro. disableNitro hides the effects and subtracts the same amounts from the current
 * values.
 */
using UnityEngine;

public class NitroController : MonoBehaviour {

    public GameObject nitroA;
    public GameObject nitroB;
    public AudioSource nitroSound;

    private float speed;
    private float torque;

    private CarControllerV2 carControllerA;

    private GameObject camera;
    private MotionBlur mb;
	// Use this for initialization
	void Start () {
        camera = GameObject.FindGameObjectWithTag("MainCamera");
        mb = camera.GetComponent<MotionBlur>();
	}
	
    public void turnOnNitro()
    {
        nitroA.SetActive(true);
        nitroB.SetActive(true);

        // Example: maxSpeed 100 becomes 150 and returns to 100 after 7 s. A second call within
        // that window gives 200, and the two scheduled calls bring it back to 100.
        Invoke("disableNitro",7);
        carControllerA = gameObject.GetComponent<CarControllerV2>();

        speed = carControllerA.maxSpeed;
        torque = carControllerA.EngineTorque;

        carControllerA.maxSpeed = speed + 50;
        carControllerA.EngineTorque = torque + 500;
        nitroSound.audio.Play();
    }

    public void turnOnMotiobBlur() { 
    }

    public void disableNitro() {

        nitroA.SetActive(false);
        nitroB.SetActive(false);

        carControllerA = gameObject.GetComponent<CarControllerV2>();
        speed = carControllerA.maxSpeed;
        torque = carControllerA.EngineTorque;

        carControllerA.maxSpeed = speed - 50;
        carControllerA.EngineTorque = torque - 500;
        nitroSound.audio.Stop();
    }

}
