/*
 * Swaps a placeholder object for a skin variant chosen at random. The prefab under Resources at
 * Skin/ plus type supplies the ItemSkinMember lists. The entry at the given index decides whether
 * the item is kept and which variant replaces it.
 */
using UnityEngine;


[System.Serializable]
public class ItemSkinMember
{
    public string skinName;
    public float density = 1.0f;
    public UnityEngine.GameObject[] skinList;
    /// <summary>
    /// Picks uniformly among the entries, because the int form of Random.Range excludes its max, so
    /// every index from 0 to Length-1 can come up.
    /// </summary>
    public UnityEngine.GameObject GetNewItem()
    {
        return skinList[UnityEngine.Random.Range(0, skinList.Length)];
    }
}

public class ItemSkin : MonoBehaviour
{
    public static ItemSkin loadSkinItem;
    public string type = "Tree";
    public ItemSkinMember[] skinList;
    public void ChangeSkin(int index)
    {

        loadSkinItem = Resources.Load<GameObject>("Skin/" + type).GetComponent<ItemSkin>();
        // density works as a keep probability. With density 0.3, a roll above 0.3 (about 70% of
        // rolls) removes the placeholder and spawns nothing, while density 1 keeps every item.
        if (Random.Range(0.0f, 1.0f) > loadSkinItem.skinList[index].density)
        {
            Destroy(this.gameObject);
            return;
        }
        var newItem = Instantiate(loadSkinItem.skinList[index].GetNewItem(), this.transform.position, this.transform.rotation) as GameObject;
        newItem.transform.parent = this.transform.parent;
        newItem.transform.localScale = this.transform.localScale;

        Destroy(this.gameObject);
    }
	// Use this for initialization
	void Start ()
    {
        // Only swaps in the Garage scene, using the skin index that SceneChanger publishes from
        // the current scene's data.
        if (Application.loadedLevelName == "Garage")
        {
            ChangeSkin(SceneChanger.index);
        }
    }
}
