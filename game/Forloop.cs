/*
 * Spawns one copy of each prefab in abc at this object's position and rotation, tints it cloure,
 * and shrinks each later copy more. The reduction starts at 0.1 per axis and grows by 0.2 each
 * step, so unit-scale prefabs become 0.9, 0.7, 0.5 and so on.
 */
using UnityEngine;

public class Forloop : MonoBehaviour {

    public GameObject cube;
    public int box;
    public GameObject[] abc;
    public Color cloure;

	// Use this for initialization
	void Start () {

        Vector3 cubeScl = new Vector3(0.1f,0.1f,0.1f);

        for (int i = 0; i < abc.Length; i++)
        {
            GameObject copy = (GameObject)Instantiate(abc[i], gameObject.transform.position, gameObject.transform.rotation);
            Vector3 scale = copy.transform.localScale;
            scale.x= scale.x- cubeScl.x;
            scale.y = scale.y - cubeScl.y;
            scale.z = scale.z - cubeScl.z;
            cubeScl.x = cubeScl.x + 0.2f;
            cubeScl.y = cubeScl.y + 0.2f;
            cubeScl.z = cubeScl.z + 0.2f;
            copy.transform.localScale = scale;
            copy.renderer.material.color = cloure;
        }
	}
}
