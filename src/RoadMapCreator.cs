/*
 * Builds a road level from square tiles on a 220-unit grid. The CrearWorld editor command
 * generates a fresh layout by drawing random tile prefabs against per-difficulty quotas, chaining
 * each tile from the previous tile's exit direction, and then adding start and end tiles. It
 * records every generated tile's name, position and angle. At play time CreatLevel rebuilds the
 * level from those recorded lists by matching names against maps, and Start then static-batches
 * the children.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadMapCreator : MonoBehaviour
{
    /// <summary>
    /// Grid cell of each generated tile, counted in 220-unit steps.
    /// </summary>
    public List<Vector2> mapIndex = new List<Vector2>();
    public GameObject[] maps;
    public int easyCount;
    public int mediumCount;
    public int hardCount;

    /// <summary>
    /// Working copies of the quotas, counted down during generation so the public counts keep their
    /// set values.
    /// </summary>
    private int easyCountSave;
    private int mediumCountSave;
    private int hardCountSave;
    public GameObject startMap;
    public GameObject endMap;
    public bool autoCreat=true;
    /// <summary>
    /// Number of tiles placed so far; 0 means the next tile is the first one.
    /// </summary>
    public int nowIndex;
    public List<Map> loadmap = new List<Map>();
    public Vector2 nowVec=Vector2.zero;


    /// <summary>
    /// Parallel lists in which index i of each describes the same tile. CreatOne fills them and
    /// CreatLevel reads them back, so they must stay the same length.
    /// </summary>
    public List<string> mapsName = new List<string>();
    public List<Vector3> mapsPosition = new List<Vector3>();
    public List<Vector3> mapsAnlge = new List<Vector3>();
    public Vector3 startMapPosition ;
    public Vector3 endMapPosition;
    public Vector3 startMapAngle;
    public Vector3 endMapAngle;

    public float BestTime = 0;

    public int roadNumber = 10;

	// Use this for initialization
	void Start ()
    {
        if (autoCreat == true)
        {
            CreatLevel();
            Invoke("Batch", 0.2f);
        }
       
    }
    void Batch()
    {
        // Combine batches the renderers under this object, so it only covers tiles already
        // parented here when the delayed call runs.
        StaticBatchingUtility.Combine(this.gameObject);
    }
    [ContextMenu("InstantiateLevel")]
    public void CreatLevel()
    {
        for (int i = 0; i < mapsName.Count; i++)
        {
            for (int j = 0; j < maps.Length; j++)
            {
                // The recorded name is checked against every prefab in maps. A name with no match
                // places nothing, and two prefabs sharing a name would both be spawned.
                if (mapsName[i]==maps[j].name)
                {
                    GameObject temp = Instantiate(maps[j], mapsPosition[i], Quaternion.Euler(mapsAnlge[i])) as GameObject;
                    temp.transform.parent = this.transform;
                }
            }
        }
       GameObject start = Instantiate(startMap, startMapPosition, Quaternion.Euler(startMapAngle)) as GameObject;
       GameObject end = Instantiate(endMap, endMapPosition, Quaternion.Euler(endMapAngle)) as GameObject;
        start.transform.parent = this.transform;
        end.transform.parent = this.transform;
        start.name = "Start";
        end.name = "End";
    }

    [ContextMenu("CreatMap")]
    void CrearWorld()
    {
        Clear();
        easyCountSave = easyCount;
        mediumCountSave = mediumCount;
        hardCountSave = hardCount;
        // Attempt cap, since a draw that hits a used-up quota places nothing and the loop just
        // tries again.
        int safe = 1000;
        // Loops until every difficulty quota is used up, or at the 1000-try cap.
        while (easyCountSave > 0 || mediumCountSave > 0 || hardCountSave > 0)
        {
            CreatOne();
            safe--;
            if (safe<=0)
            {
                break;
            }
        }

        // The start tile sits at the origin and goes to the front of loadmap; the first generated
        // tile sits one cell north of it, at world (0,0,220).
        Map temp = (Instantiate(startMap, new Vector3(0,0,0), Quaternion.Euler(0, 0, 0)) as GameObject).GetComponent<Map>();
        loadmap.Insert(0, temp);
        temp.transform.parent = this.transform;
        startMapPosition = temp.transform.position;
        startMapAngle = temp.transform.eulerAngles;
        // The last list entry is still the last generated tile, so the end tile sits one step
        // along its exit. For example, a last tile at (2,3) exiting along (1,0) puts the end at
        // cell (3,3), world (660,0,660).
        nowVec += loadmap[loadmap.Count - 1].outMapVec;
        temp = (Instantiate(endMap, new Vector3(nowVec.x * 220, 0, nowVec.y * 220), Quaternion.Euler(0, 0, 0)) as GameObject).GetComponent<Map>();
        // Turns the end tile to face back along the exit: +x gives 270, -x gives 90, +y gives 180
        // and -y gives 0 degrees.
        if (loadmap[loadmap.Count-1].outMapVec.x==1)
        {
            temp.transform.localEulerAngles = new Vector3(0, 270, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.x == -1)
        {
            temp.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == 1)
        {
            temp.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        if (loadmap[loadmap.Count - 1].outMapVec.y == -1)
        {
            temp.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        loadmap.Add(temp);
        temp.transform.parent = this.transform;
        endMapPosition = temp.transform.position;
        endMapAngle = temp.transform.eulerAngles;

        // Allows 13 per recorded tile, so 8 tiles give 104; start and end are not in mapsName and
        // add nothing.
        BestTime = mapsName.Count * 13f;
    }

    void Clear()
    {
        // Resets the path to the origin. DestroyImmediate removes the old tiles at once, as this
        // runs from an editor context menu outside play mode.
        nowIndex = 0;
        nowVec = Vector2.zero;
        for (int i = 0; i < loadmap.Count; i++)
        {
            if(loadmap[i]!=null)
            {
                DestroyImmediate(loadmap[i].gameObject);
            }
        }
        mapIndex.Clear();
        loadmap.Clear();
        mapsName.Clear();
        mapsPosition.Clear();
        mapsAnlge.Clear();
    }
    void CreatOne()
    {
        // Each difficulty flag that is set needs its quota above zero and takes one from it. The
        // checks run in order, so a tile flagged easy and hard uses an easy slot before the hard
        // check can return. A tile with no flags is placed without using any quota.
        int ran = Random.Range(0, maps.Length);
        if (maps[ran].GetComponent<Map>().easy == true)
        {
            if (easyCountSave > 0)
            {
                easyCountSave--;
               
            }
            else
            {
                return;
            }
        }
        if (maps[ran].GetComponent<Map>().medium == true)
        {
            if (mediumCountSave > 0)
            {
                mediumCountSave--;
               
            }
            else
            {
                return;
            }
        }
        if (maps[ran].GetComponent<Map>().hard == true)
        {
            if (hardCountSave > 0)
            {
                hardCountSave--;
                
            }
            else
            {
                return;
            }
        }
        Vector2 inMap;
        // The first tile is entered along (0,1), from the start tile at the origin; later tiles
        // are entered along the previous tile's exit.
        if (nowIndex == 0)
        {
            inMap = new Vector2(0, 1);
        }
        else
        {
            inMap = loadmap[loadmap.Count - 1].outMapVec;
        }
        nowVec += inMap;
        // The grid cell times 220 gives the world position, so cell (1,2) lands at (220,0,440).
        Map temp = (Instantiate(maps[ran], new Vector3(nowVec.x * 220, 0, nowVec.y * 220), Quaternion.Euler(0, 0, 0)) as GameObject).GetComponent<Map>();
        // Drops the (Clone) suffix that Instantiate adds, so the recorded name matches a prefab in
        // maps when CreatLevel runs.
        temp.transform.name = maps[ran].transform.name;
        // Sets this tile's outMapVec, which the next CreatOne call reads as its entry direction.
        temp.ChooseRotateRandom(inMap);
        temp.transform.parent = this.transform;
        loadmap.Add(temp);

        mapIndex.Add(nowVec);
        mapsName.Add(temp.transform.name);
        mapsPosition.Add(temp.transform.position);
        mapsAnlge.Add(temp.transform.eulerAngles);
        nowIndex++;

    }
}
