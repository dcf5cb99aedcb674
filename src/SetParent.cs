/*
 * Moves this object under targetParent in Awake or Start, depending on initInAwake, keeping its
 * world pose when worldPositionStays is true. The same move can also be run from the editor
 * context menu.
 */
using UnityEngine;

public class SetParent : MonoBehaviour{

    public Transform targetParent;
    public bool initInAwake;
    public bool worldPositionStays=true;
    void Awake()
    {
        if (initInAwake)
        {
            Init();
        }
    }
    void Start()
    {
        if (!initInAwake)
        {
            Init();
        }

    }
    [ContextMenu("SetTargetParent")]
    void Init()
    {
        this.transform.SetParent(targetParent,worldPositionStays);
    }
   
}
