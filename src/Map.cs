/*
 * Tile component for a generated road. It holds the difficulty flags the generator checks and
 * detaches any BusStop child to the level root's parent on wake. ChooseRotateRandom turns the tile
 * to fit the direction the road enters it and records in outMapVec where the road leaves.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
   
    public bool easy;
    public bool medium;
    public bool hard;


    Renderer[] list;
    public  MapData[] mapDatas;
    public bool is90;
    public Vector2 outMapVec;
    Transform busStop;
    void Awake ()
    {
        // Caches every child renderer for the visibility toggles below.
        list = transform.GetComponentsInChildren<Renderer>();
        Invoke("BatchObj", 0.1f);
        if (transform.FindChild("BusStop"))
        {
            busStop = transform.FindChild("BusStop");
            // After this move the stop is outside this tile's hierarchy, so busStop keeps the
            // reference DestoryBusStop needs to remove it.
            transform.FindChild("BusStop").transform.parent = this.transform.root.parent;
        }
        
    }

    public void DestoryBusStop()
    {
        if (busStop)
        {
            Destroy(busStop.gameObject);
        }
        
    }
	void Start ()
    {
        
      
    }

    void BatchObj()
    {
    }

    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = false;
        }
    }
    

    public void ChooseRotateRandom(Vector2 mapVec)
    {
        if (this.is90==false)//寻找map
        {
            // The table comes from a shared prefab, not this instance: tiles flagged is90 read the
            // 90Road data and all others read 0Road.
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        }
        
        for (int i = 0; i < mapDatas.Length; i++)
        {
            // Takes the first entry whose inMap equals the entry direction; with no match,
            // rotation and outMapVec stay as they were.
            if (mapDatas[i].inMap==mapVec)
            {
                // One random index selects from both outRotate and outMap, so those arrays need
                // equal lengths. For example, with rotations {0, 90} and exits {(0,1),(1,0)},
                // picking 1 turns the tile 90 degrees and makes it exit along +x.
                int ran = Random.Range(0, mapDatas[i].outMap.Length);
                this.transform.eulerAngles = new Vector3(0, mapDatas[i].outRotate[ran], 0);
                outMapVec = mapDatas[i].outMap[ran];
                return;
            }
        }
    }

    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }
    }

}

[System.Serializable]
public class MapData
{
    /// <summary>
    /// Direction the road enters a tile, in grid cells.
    /// </summary>
    public Vector2 inMap;
    public float[] outRotate;
    public Vector2[] outMap;

}
