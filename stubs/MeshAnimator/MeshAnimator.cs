// Stands in for the Mesh Animator package: plays a baked mesh animation by its index.
using UnityEngine;

public class MeshAnimator : MonoBehaviour
{
    // -1 until an animation is played.
    public int currentAnimIndex = -1;

    public void Play(int index)
    {
        currentAnimIndex = index;
    }
}
