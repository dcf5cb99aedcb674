/*
 * Replaces itself in Awake with an instance of replaceObj that has the same position, rotation and
 * parent.
 */
using UnityEngine;

public class Replace : MonoBehaviour {

    public GameObject replaceObj;
    void Awake()
    {
        Debug.Log("xdcfds");
        GameObject go = (GameObject)Instantiate(replaceObj, transform.position, transform.rotation);
        go.transform.parent = transform.parent;
        Destroy(gameObject);
    }
}
