/*
 * Keeps this object across scene loads and offers a context-menu command that deletes every object
 * named Tree.
 */
using UnityEngine;

public class Dontde : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        DontDestroyOnLoad(gameObject);
    }


    [ContextMenu("fgfgd")]
    void DestroyAllTrees()
    { 
        // Find returns one match at a time, so the loop runs until none are left.
        while(GameObject.Find("Tree")!=null)
        {
            DestroyImmediate(GameObject.Find("Tree"));
        }
    }
}
