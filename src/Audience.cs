/*
 * Shortly after start, sets a random texture from list on this object's material and plays a
 * random mesh animation, index 0 to 4.
 */
using UnityEngine;

public class Audience : MonoBehaviour
{
    public MeshAnimator animator;
    public Texture[] list;

    // Use this for initialization
    void Start()
    {
        Invoke("ChangePose", Random.Range(0.1f, 0.2f));
    }

    void ChangePose()
    {
        GetComponent<MeshRenderer>().material.SetTexture("_MainTex", list[Random.Range(0, list.Length)]);
        animator = animator.GetComponent<MeshAnimator>();
        animator.Play(Random.Range(0, 5));
    }
}
