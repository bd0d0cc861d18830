/*
 * Start deactivates every object in x. setColor searches this renderer's per-object material
 * instances, whose names carry the " (Instance)" suffix, for "body3 (Instance)". On the first
 * match it sets _Color and _SpecColor to r 255, g 0, b 0, keeping the old alpha.
 */
using UnityEngine;

public class OffestCubeMap : MonoBehaviour {

    Material mat;

    public GameObject[] x;
    float offset = 1;
	// Use this for initialization
	void Start () {
        for(int i = 0 ; i < x.Length ; i ++ )
            x[i].SetActive(false);
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void setColor() {

        int length = gameObject.renderer.materials.Length;

        for (int i = 0; i < length; i++)
        {
            Debug.Log(gameObject.renderer.materials[i].name);

            if (gameObject.renderer.materials[i].name.Equals("body3 (Instance)"))
            {
                mat = gameObject.renderer.materials[i];
                Color cl = mat.color;
                cl.r = 255;
                cl.g = 0;
                cl.b = 0;

                mat.SetColor("_Color", cl);
                mat.SetColor("_SpecColor", cl);
                break;
            }
        }
    
    }

}
