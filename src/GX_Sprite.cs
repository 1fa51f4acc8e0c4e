/*
 * Keeps a registry of sprite arrays keyed by string, each tagged SYS or GAME. Arrays come either
 * from add, or from loadSprite, which loads them through ResourceMng. Lookups find a sprite by
 * name inside the array stored under a key. unload leaves SYS entries alone unless forced, and it
 * releases the key in ResourceMng as well. init must run before any other call, because the
 * dictionary is created there.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GX_Sprite : Singleton<GX_Sprite>
{
	//==================================================
	/**
	 * Enum
	 */
	public enum E_LOAD_TYPE
	{
		SYS,
		GAME
	}

	//==================================================
	private class SpriteInfo
	{
		public Sprite[]									sp; 		//< UnityEngine.Sprite
		public E_LOAD_TYPE 								eLoadType;	// Load Type
	}

	//==================================================
	/**
	 * Value
	 */
	//< UnityEngine.Sprite reference
	private Dictionary<string, SpriteInfo>				dicSprite;

	//==================================================
	/**
	 * Public Method
	 */
	// init
	public void init()
	{
		dicSprite = new Dictionary<string, SpriteInfo> ();
	}

	// remove
	public void remove()
	{
	}

	// add sprite
	public void add( string sKey, Sprite sp, E_LOAD_TYPE eLoadType = E_LOAD_TYPE.GAME )
	{
		// Wraps a single sprite in a one-element array so both overloads share the same storage.
		this.add (sKey, new Sprite[] {sp}, eLoadType);
	}
	public void add( string sKey, Sprite[] sp, E_LOAD_TYPE eLoadType = E_LOAD_TYPE.GAME )
	{
		if (false == dicSprite.ContainsKey (sKey)) {
			SpriteInfo spInfo = new SpriteInfo ();
			spInfo.sp = sp;
			spInfo.eLoadType = eLoadType;
			dicSprite.Add (sKey, spInfo);
		} else {
			// Re-adding a key swaps the array but keeps the load type from the first add.
			dicSprite [sKey].sp = sp;
		}
	}

	// get sprite
	public void loadSprite( string sKey, string sPath, E_LOAD_TYPE eLoadType = E_LOAD_TYPE.GAME )
	{
		// An existing key returns early, so a second call with a different path or load type
		// changes nothing.
		if (dicSprite.ContainsKey (sKey)) {
			return;
		}
		SpriteInfo spInfo = new SpriteInfo ();
		// Loads everything at sPath + sKey, so "UI/" with "icon" gives "UI/icon". The as cast
		// yields null if the result is not a Sprite[], and isLoadSprite then reports the key as
		// not loaded.
		spInfo.sp = SingletonMono<ResourceMng>.getInstance.loadAll<Sprite> ( sKey, sPath + sKey ) as Sprite[];
		spInfo.eLoadType = eLoadType;
		dicSprite.Add (sKey, spInfo);
	}

	// Get Sprite map
	public UnityEngine.Object[] getSprites (string sKey)
	{
		if( false == dicSprite.ContainsKey(sKey) || null == dicSprite[sKey] ) {
			return null;
		}
		return dicSprite[sKey].sp;
	}

	// Get Sprite
	public Sprite getSprite (string sKey, string sSpName = "")
	{
		if (false == dicSprite.ContainsKey (sKey) || null == dicSprite [sKey].sp) {
			return null;
		}
		// An empty name defaults to the key. For example, getSprite("icon") looks for a sprite
		// named "icon" in the array stored under "icon", and Array.Find returns null when none
		// matches.
		string _sSpName = ( sSpName == string.Empty ) ? sKey : sSpName;
		return Array.Find( dicSprite[sKey].sp, ( Sprite sprite ) => { return sprite.name.Equals( _sSpName ); } );
	}

	// Load Sprite?
	public bool isLoadSprite( string sKey )
	{
		if (false == dicSprite.ContainsKey (sKey) || null == dicSprite [sKey].sp) {
			return false;
		}
		return true;
	}

	// unload sprite
	public void unload( string sKey, bool bForcing = false )
	{
		if (dicSprite.ContainsKey (sKey) == false) {
			return;
		}
		// SYS型はここでは破棄しない
		if (bForcing == false && dicSprite[sKey].eLoadType == E_LOAD_TYPE.SYS) {
			return;
		}
		dicSprite [sKey] = null;
		dicSprite.Remove (sKey);
		// Also asks ResourceMng to unload the same key, so a later loadSprite loads the sprites
		// again.
		SingletonMono<ResourceMng>.getInstance.unload (sKey);
	}

	// Static GetSprite
	public static Sprite getSprite(Sprite[] atlas, string sName) {
		return Array.Find( atlas, (Sprite Sprite) => { return Sprite.name.Equals(sName); } );
	}
}
