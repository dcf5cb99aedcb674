using UnityEngine;

public class SetRootParent : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
        // Reparents to the root's parent, lifting this object out of its prefab to sit beside the
        // root.
        this.transform.parent = this.transform.root.parent;
	}
}
