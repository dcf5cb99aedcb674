/*
 * Replaces itself at start with a random prefab from itemList, placed at its own position and
 * rotation.
 */
using UnityEngine;

public class ItemCreator : MonoBehaviour {
    public GameObject[] itemList;
	// Use this for initialization
    void Start()
    {
        Instantiate(itemList[Random.Range(0, itemList.Length)], transform.position, transform.rotation);
        Destroy(gameObject);
    }
	
}
