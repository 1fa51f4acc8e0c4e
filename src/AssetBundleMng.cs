/*
 * Keeps a registry of loaded AssetBundles keyed by string, each tagged with a load level that
 * decides whether the unload calls may release it. The levels are ordered SYS < COMMON < GAME.
 * Plain unloads release only GAME bundles, and unload_all releases everything at or above a chosen
 * level. The load coroutine opens a bundle file asynchronously, records DONE or FAIL on the given
 * Net_wwwUnit and its listUnitSame units, and then hands the request to the unit's onDone_asset
 * callback. Registering the loaded bundle through add is a separate step. init must run first,
 * because most methods index dicAsset directly.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class AssetBundleMng : Singleton<AssetBundleMng>
{
	//==================================================
	#region Type

	//< Event Delegate
	public delegate void FinishDelegate(AssetBundleCreateRequest asset);

	//< Enum
	public enum E_LOAD_TYPE
	{
		SYS,
		COMMON,
		GAME
	}

	//==================================================
	private class AssetInfo
	{
		public AssetBundle				asset; 		//< AssetBundle
		public E_LOAD_TYPE 				eLoadType;	//< Load Type
	}

	#endregion

	//==================================================
	/**
	 * Value
	 */
	//< AssetBundle reference
	private Dictionary<string, AssetInfo>	dicAsset;

	//< Load Timeout
	public  bool						bTimeout;
	private float						fTimeout;
	private bool						bDisposed;

	//==================================================
	/**
	 * Load Timeout
	 */
	// Load Timeout
	private IEnumerator _checkTimeout( AssetBundleCreateRequest asset )
	{
		// Polls once per frame until the request finishes or bDisposed is set. With bTimeout on
		// and fTimeout 1, a request still pending after 1.2 s sets bDisposed. Only init clears
		// that flag, so any later run of this loop returns at once.
		float fStartTime = Time.time;
		while (!this.bDisposed && !asset.isDone) {
			if (this.bTimeout && 0 < this.fTimeout && this.fTimeout < (Time.time - fStartTime) ) {
				this.bDisposed = true;
				break;
			}
			yield return null;
		}
	}

	//==================================================
	/**
	 * Public Method
	 */
	// Init
	public void init() {
		// Must run before add, unload, unload_all, getAssetBundle or setLoadType, which use
		// dicAsset without a null check.
		dicAsset   = new Dictionary<string, AssetInfo> ();
		this.fTimeout = 1f;
		this.bTimeout = false;
		this.bDisposed = false;
	}

	// Remove
	public void remove() {
		dicAsset = null;
	}

	// Add
	public void add(string sKey, AssetBundle assetBundle, E_LOAD_TYPE eType = E_LOAD_TYPE.GAME) {
		// A repeated key swaps only the bundle; the load type from the first add is kept.
		if ( dicAsset.ContainsKey(sKey) == false ) {
			AssetInfo assetInfo = new AssetInfo();
			assetInfo.eLoadType = eType;
			assetInfo.asset = assetBundle;
			dicAsset.Add( sKey, assetInfo );
		} else {
			dicAsset[sKey].asset = assetBundle;
		}
	}

	// Save
	public void save( string sPath, byte[] data ) {
		File.WriteAllBytes(sPath, data);
	}

    // Load
    public IEnumerator load(string sPath, Net_wwwUnit wwwUnit)
    {
	    // If the file does not exist the request stays null, so the unit is marked FAIL and
	    // onDone_asset receives null.
	    AssetBundleCreateRequest asset = null;

        // 圧縮Data Load
        if (System.IO.File.Exists(sPath))
        {
            asset = AssetBundle.LoadFromFileAsync( sPath );
            yield return  asset;
        }

        if (asset != null && null != asset.assetBundle)
        {
            wwwUnit.state = Net_wwwMng.E_WWW_STATE.DONE;
            if (wwwUnit.listUnitSame != null)
            {
                // On success, units listed in listUnitSame are marked DONE along with the main
                // unit.
                for (int i = 0; i < wwwUnit.listUnitSame.Count; ++i)
                {
                    wwwUnit.listUnitSame[i].eState = Net_wwwMng.E_WWW_STATE.DONE;
                }
            }
        } else
        {
            wwwUnit.state = Net_wwwMng.E_WWW_STATE.FAIL;
        }

        if (wwwUnit.onDone_asset != null)
        {
            wwwUnit.onDone_asset(asset);
        }
    }

	// Delete
	public void delete( string sPath ) {
		if (System.IO.File.Exists (sPath)) {
			System.IO.File.Delete (sPath);
		}
	}

	// Unload
	public void unload( string sKey, bool unloadAllLoadedObjects = false, bool bForcing = false ) {
		if (dicAsset.ContainsKey (sKey) == false) {
			return;
		}
		if (dicAsset [sKey] != null) {
			// Because SYS and COMMON compare below GAME, those bundles stay loaded unless bForcing
			// is true.
			if (bForcing == false && dicAsset[sKey].eLoadType < E_LOAD_TYPE.GAME) {
				return;
			}
			dicAsset[sKey].asset.Unload(unloadAllLoadedObjects);
			dicAsset[sKey].asset = null;
			dicAsset[sKey] = null;
		}
		// The key is removed even when its stored entry is null.
		dicAsset.Remove (sKey);
	}

	// Unload All
	public void unload_all( E_LOAD_TYPE eUnloadLv = E_LOAD_TYPE.GAME, bool unloadAllLoadedObjects = true ) {
		// The keys are copied first, because removing from dicAsset while enumerating its Keys
		// would throw.
		List<string> list = new List<string>(dicAsset.Keys);
		for (int i = 0; i < list.Count; ++i) {
			if (dicAsset [list [i]] == null){
				continue;
			}
			// Entries below eUnloadLv are kept. With COMMON, the COMMON and GAME bundles are
			// unloaded and SYS bundles stay. Null entries are skipped and left in place.
			if (dicAsset[list[i]].eLoadType < eUnloadLv) {
				continue;
			}
			dicAsset[list[i]].asset.Unload(unloadAllLoadedObjects);
			dicAsset[list[i]].asset = null;
			dicAsset[list[i]] = null;
			dicAsset.Remove (list [i]);
		}
	}

	// Get AssetBundle
	public AssetBundle getAssetBundle(string sKey) {
		if (false == dicAsset.ContainsKey (sKey)) {
			return null;
		}
		return dicAsset[sKey].asset;
	}

	// Is AssetBundle
	public bool isAssetBundle(string sKey) {
		// A key that is present with a null entry still counts as not loaded.
		if ( dicAsset == null || false == dicAsset.ContainsKey (sKey) || (dicAsset.ContainsKey (sKey) && null == dicAsset [sKey]) ) {
			return false;
		}
		return true;
	}

	// Set LoadType 
	public void setLoadType(string sKey, E_LOAD_TYPE eType) {
		if ( dicAsset.ContainsKey (sKey) == false) {
			return;
		}
		dicAsset[sKey].eLoadType = eType;
	}

	// LOG
	public void logLoadAssetBundle(){
		if (null == dicAsset) {
			Debug.Log ("Not Instance AssetBundleMng!");
			return;
		}
		foreach (var key in dicAsset.Keys) {
			Debug.Log (key);
		}
	}
}
