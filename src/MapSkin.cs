/*
 * At start, spawns the skin variant of this map section chosen by the current scene's itemSkin,
 * loading View/ plus this object's name, Map and the itemSkin number, and parents it here. The
 * editor command wraps each object in maps under a new empty object named with the same pattern,
 * numbered from 1.
 */
using UnityEngine;
using GameDataEditor;
public class MapSkin : MonoBehaviour
{
    public GameObject[] maps;
    private void Start()
    {
        GDESceneDataData sceneData;
        (Main.Sington().GetGameDate())
            .TryGetCustom(Main.Sington().GetUserData().nowScene, out sceneData);
        // For example, an object named Road with itemSkin 2 loads View/RoadMap2.
        var temp=Instantiate(Resources.Load("View/" +this.gameObject.name+"Map" + sceneData.itemSkin)) as GameObject;
        temp.transform.position = this.transform.position;
        temp.transform.parent = this.transform;
    }
    [ContextMenu("CreatMap")]
    void SetMapName()
    {
        for (int i = 0; i < maps.Length; i++)
        {
            GameObject map = new GameObject();
            map.name = this.gameObject.name + "Map"+(i+1);
            map.transform.position = this.transform.position;
           
            maps[i].transform.SetParent(map.transform);
            
        }
    }
}
