/*
 * Scrolls the material's main texture sideways at speed units per second and wraps the offset back
 * to 0 once it passes 1.
 */
using UnityEngine;

public class Cartest : MonoBehaviour
{

    public Material material;

    public float speed = 1;

    public Vector2 nowoffset = Vector2.zero;
	// Use this for initialization
	void Start () {
	
	}

    void Update()
    {
        nowoffset.x += speed*Time.deltaTime;
        if (nowoffset.x > 1)
        {
            nowoffset.x = 0;
        }

        material.SetTextureOffset("_MainTex",nowoffset);
    }

    void FixedUpdate()
    { 

    }
}
