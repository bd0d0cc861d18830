/*
 * Relocks cars 1 and 2 by zeroing their saved unlock flags whenever this object starts.
 */
using UnityEngine;

public class ResetGame : MonoBehaviour {

    void Start() {

        PlayerPrefs.SetInt("unlock1", 0);
        PlayerPrefs.SetInt("unlock2", 0);
    }
}
