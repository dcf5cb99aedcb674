/*
 * Editor menu action that randomizes a level layout in place. It removes number random entries
 * from missionlist and sets startpoint 2.5 units above one remaining mission. It removes one entry
 * from finallist, then destroys every object still listed, so the removed entries are the ones
 * kept.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelCreator : MonoBehaviour {
	public List<GameObject> missionlist;
	public List<GameObject> finallist;
	public Transform startpoint;
	public int number=4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	[ContextMenu("CreatLevel")]
	void CreartLevel()
	{
		for(int i=0;i<number;i++)
		{
			// missionlist must hold more than number entries, or the start point pick has nothing
			// to index.
			missionlist.RemoveAt(Random.Range(0,missionlist.Count));
		}
		int point=Random.Range(0,missionlist.Count);
		startpoint.position=missionlist[point].transform.position;
		startpoint.rotation=missionlist[point].transform.rotation;
		finallist.RemoveAt(Random.Range(0,finallist.Count));
		startpoint.Translate(0,2.5f,0);
		foreach(GameObject mis in missionlist)
		{	
			DestroyImmediate(mis);
		}
		foreach(GameObject mis in finallist)
		{	
			DestroyImmediate(mis);
		}
	}
}
