/*
 * Keeps one randomly chosen stop point, activates it and moves it to the level root's parent, then
 * destroys the others. The chosen point is removed from the list before the loop, so it survives,
 * and the list needs at least one entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomStopPosition : MonoBehaviour
{
    public  List<GameObject> stopPoints = new List<GameObject>();
    void Awake()
    {
        int index=Random.Range(0, stopPoints.Count);
        GameObject temp = stopPoints[index];
        temp.transform.parent = transform.root.parent;
        temp.SetActive(true);
        stopPoints.RemoveAt(index);
        for (int i = 0; i < stopPoints.Count; i++)
        {
            Destroy(stopPoints[i]);
        }
    }
}
