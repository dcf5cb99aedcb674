/*
 * Counts the objects named good inside this trigger and posts GoodChange on each entry and exit,
 * so listeners can read totleGoods.
 */
using UnityEngine;

public class GoodTriger : MonoBehaviour {

    public int totleGoods;
    public Transform[] goods;
	// Use this for initialization
	void Start () {
        for (int i = 0; i < goods.Length; i++)
        {
            // Reparents each item to the parent of this object's root, so the items no longer move
            // with this hierarchy.
            goods[i].parent = transform.root.parent;
        }
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            totleGoods--;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "good")
        {
            totleGoods++;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }
}
