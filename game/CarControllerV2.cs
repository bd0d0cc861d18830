using UnityEngine;

/// <summary>
/// The car's controller settings that NitroController raises and lowers.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

    public float maxSpeed;
    public float EngineTorque;
}
