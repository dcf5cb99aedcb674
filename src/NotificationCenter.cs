/*
 * Name-keyed message hub: components register under a name, and a post sends that name by
 * SendMessage to each registered component's object, passing a Notification. DefaultCenter makes
 * one center on first use and keeps it across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotificationCenter : MonoBehaviour {

	private static NotificationCenter defaultCenter;
	public static NotificationCenter DefaultCenter
	{
		get
		{
			if(defaultCenter==null)
			{
				GameObject go=new GameObject("Default Notification Center");
				DontDestroyOnLoad(go);
				defaultCenter=go.AddComponent<NotificationCenter>();
			}
			return defaultCenter;
		}
	}

	private Dictionary<string,List<Component>> observers=new Dictionary<string,List<Component>>();

	public void AddObserver(Component observer,string name)
	{
		if(!observers.ContainsKey(name))
		{
			observers[name]=new List<Component>();
		}
		// There is no duplicate check, so adding the same observer twice makes it receive each
		// post twice.
		observers[name].Add(observer);
	}
	public void PostNotification(Component sender,string name)
	{
		PostNotification(sender,name,null);
	}
	public void PostNotification(Component sender,string name,Hashtable data)
	{
		if(!observers.ContainsKey(name))
		{
			return;
		}
		// Drops observers whose objects were destroyed, using Unity's null comparison.
		observers[name].RemoveAll(o=>o==null);
		Notification note=new Notification(sender,name,data);
		// A copy, since a handler may add observers or destroy one while we post.
		foreach(Component observer in observers[name].ToArray())
		{
			if(observer!=null)
			{
				// SendMessage reaches every component on the object, so two observers on one
				// object make each matching handler run twice.
				observer.gameObject.SendMessage(name,note,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class Notification {
		public Component sender;
		public string name;
		public Hashtable data;
		public Notification(Component sender,string name,Hashtable data)
		{
			this.sender=sender;
			this.name=name;
			this.data=data;
		}
	}
}
