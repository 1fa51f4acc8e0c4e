/*
 * Caches Resources assets under caller-chosen keys, with single objects and arrays in separate
 * dictionaries. A load returns the cached entry when the key exists; otherwise it loads
 * synchronously and caches the result. Asynchronous loads reserve the key with null, and Update
 * moves each finished request's asset into the single-object cache, one per frame. Unloading only
 * drops the reference; unload_unused asks Unity to free unreferenced assets.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// リソース管理クラス
/// </summary>
public class ResourceMng : SingletonMono<ResourceMng>
{
	/** リソース情報 */
	private Dictionary<string,Object> dicResource;
	/** リソース情報(Multi) */
	private Dictionary<string,Object[]> dicResources;

	/** リソース情報(非同期リクエストクラス) */
	private Dictionary<string,ResourceRequest>	dicResRequest;

	private void Awake()
	{
		dicResource		= new Dictionary<string,Object>();
		dicResources	= new Dictionary<string, Object[]>();
		dicResRequest	= new Dictionary<string, ResourceRequest>();
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{
		if( null == dicResRequest || 0 == dicResRequest.Count )
		{
			return;
		}
		foreach( KeyValuePair<string,ResourceRequest> info in dicResRequest )
		{
			ResourceRequest request = info.Value;
			if( request.isDone )
			{
				dicResource[info.Key] = request.asset;
				dicResRequest.Remove(info.Key);
				// The break is needed because enumeration cannot continue after the dictionary
				// changes; other finished requests are handled on later frames.
				break;
			}
		}
	}

	public void add(string sKey,Object objRes)
	{
		if( dicResource.ContainsKey(sKey) )
		{
			return;
		}
		dicResource.Add(sKey,objRes);
	}

	public void add(string sKey,Object[] objRes)
	{
		if( dicResources.ContainsKey(sKey) )
		{
			return;
		}
		dicResources.Add(sKey,objRes);
	}

	public Object load(string sKey,string sPath)
	{
		// A key reserved by loadAsync counts as present, so this returns null until the async load
		// finishes rather than loading again.
		if( dicResource.ContainsKey(sKey) )
		{
			return dicResource[sKey];
		}
		dicResource.Add(sKey,null);

		dicResource[sKey] = Resources.Load(sPath);

		return dicResource[sKey];
	}

	public Object load<T>(string sKey,string sPath) where T : Object
	{
		if( dicResource.ContainsKey(sKey) )
		{
			return dicResource[sKey];
		}
		dicResource.Add(sKey,null);

		dicResource[sKey] = Resources.Load<T>(sPath);

		return dicResource[sKey];
	}

	public Object[] loadAll(string sKey,string sPath)
	{
		if( dicResources.ContainsKey(sKey) )
		{
			return dicResources[sKey];
		}
		dicResources.Add(sKey,null);

		dicResources[sKey] = Resources.LoadAll(sPath);

		return dicResources[sKey];
	}

	public Object[] loadAll<T>(string sKey,string sPath) where T : Object
	{
		if( dicResources.ContainsKey(sKey) )
		{
			return dicResources[sKey];
		}
		dicResources.Add(sKey,null);

		dicResources[sKey] = Resources.LoadAll<T>(sPath);

		return dicResources[sKey];
	}

	/// <summary>
	/// 非同期リソースロード
	/// ロードされていなければロードリクエスト
	/// </summary>
	/// <param name="sKey"></param>
	/// <param name="sPath"></param>
	public void loadAsync(string sKey,string sPath)
	{
		// An existing key, loaded or pending, makes this do nothing; use isLoad to check for
		// completion.
		if( dicResource.ContainsKey(sKey) )
		{
			return;
		}
		dicResource.Add(sKey,null);
		dicResRequest.Add(sKey,null);
		dicResRequest[sKey] = Resources.LoadAsync(sPath);
	}

	public bool isLoad(string sKey)
	{
		// False for an unknown key, a pending async load, or a load that returned null.
		if( (false == dicResource.ContainsKey(sKey)) ||
			(null == dicResource[sKey]) )
		{
			return false;
		}
		return true;
	}

	public Object getResource(string sKey)
	{
		if( false == dicResource.ContainsKey(sKey) )
		{
			return null;
		}
		return dicResource[sKey];
	}

	public Object[] getResources(string sKey)
	{
		if( false == dicResources.ContainsKey(sKey) )
		{
			return null;
		}
		return dicResources[sKey];
	}

	public void unload(string sKey)
	{
		if( false == dicResource.ContainsKey(sKey) )
		{
			return;
		}
		// Only the cache entry goes; the asset stays in memory until unload_unused or other code
		// frees it.
		dicResource[sKey] = null;
		dicResource.Remove(sKey);
	}

	public void unloads(string sKey)
	{
		if( false == dicResources.ContainsKey(sKey) )
		{
			return;
		}
		dicResources[sKey] = null;
		dicResources.Remove(sKey);
	}

	public void unload_unused()
	{
		Resources.UnloadUnusedAssets();
	}
}
