/*
 * Gathers objects under one shared root named by objectName, which is found or created on first
 * access, and destroys a newly awakened object whose name matches a child already under that root.
 */
using UnityEngine;

public class SingletonGameObject : MonoBehaviour
{
	static GameObject baseObject;
	static readonly string objectName = "SingletonManager";
	static GameObject BaseObject
	{
		get
		{
			if (baseObject == null)
			{
				baseObject = GameObject.Find(objectName);
				if (baseObject == null)
				{
					baseObject = new GameObject(objectName);
				}
			}
			return baseObject;
		}
	}

	public static GameObject GetGameObject(string objName)
	{
		// FindChild looks only at direct children; when no child matches, it returns null and the
		// .gameObject access throws.
		return BaseObject.transform.FindChild(objName).gameObject;
	}

	public static GameObject GetGameObject(System.Type type)
	{
		return BaseObject.transform.GetComponentInChildren(type).gameObject;
	}

	bool Marge()
	{
		Transform findedObj = BaseObject.transform.FindChild(name);
		if ( findedObj != null && findedObj != transform )
		{
			Destroy(gameObject);
			return true;
		}
		else
		{
			transform.parent = BaseObject.transform;
			return false;
		}
	}
	
	void Awake()
	{
		Marge();
	}
}
