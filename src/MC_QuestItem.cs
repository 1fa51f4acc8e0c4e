/*
 * Keeps the item objects placed on map tiles, gives each one an integer id, and plays the
 * animation when an item is collected. Each add method instantiates a prefab from an asset bundle,
 * fills an ItemInfo, and appends it to listItem while _createId appends its id to listEntry; it
 * then places the item through setPos. Every id-based method finds the list position with
 * listEntry.IndexOf, so both lists must grow in step. Items wait in WAIT until playGetAnim
 * switches them to GET, after which update flies them along a curve and destroys their object;
 * unlock keys can start in HIDE until drawUnlockKey reveals them.
 */
using System.Collections.Generic;
using UnityEngine;

//================================================
//================================================
public class MC_QuestItem {

	//	
	public enum E_QUESTITEM{
		NONE,							//
		COIN,							//コイン
		TREASURE,						//宝箱
		NOTE,							//音符メダル
		EVENT_POINT,					//イベントポイント
		UNLOCK_KEY,						//解放鍵
	}

	//
	public enum E_STATE{
		/// <summary>
		/// isActive returns true, and setActive acts, only in this state.
		/// </summary>
		WAIT,							//待機中
		GET,							//獲得していく演出中
		/// <summary>
		/// Only addItem_unlockKey starts an item in this state.
		/// </summary>
		HIDE,							//見えてない状態
	}

	//
	private class ItemInfo {
		public 	int						nId;				//
		public	int						nDbIdx;				//DBで参照するインデックス
		public	E_STATE					eState;				//
		public	E_QUESTITEM				eItem;				//
		public	GameObject				goItem;				//
		/// <summary>
		/// Tile coordinates; setPos truncates them to int.
		/// </summary>
		public	Vector3					vecTilePos;			//
		public	Vector3					vecWorldPos;		//
		/// <summary>
		/// Holds the Time.time when playGetAnim ran; the wait and the flight in update are measured
		/// from it.
		/// </summary>
		public	float					fAnimTime;			//
	}

	//
	private	List< ItemInfo >			listItem;			//
	/// <summary>
	/// Ids are kept in the same order as listItem, so an id's index here is its index in listItem.
	/// </summary>
	private	List< int >					listEntry;			//
	/// <summary>
	/// _createId hands out freed ids from here before making new ones.
	/// </summary>
	private	List< int >					listEnpty;			//

	/// <summary>
	/// Seconds the item stays at its raised position before it flies off.
	/// </summary>
	private	const	float				GET_ANIM_WAIT_TIME		= 0.7f;

	/// <summary>
	/// Indexed by E_QUESTITEM. addItem uses the entry as a sprite name and addItem_unlockKey as a
	/// prefab name; the NONE and EVENT_POINT entries are empty.
	/// </summary>
	private string[]	ITEM_FILE_NAME	= new string[]{
		"",							//None

		"Tex_Item_Gp",				//Coin
		"Tex_Item_Treasure",		//Treasure
		"Tex_Item_Note",			//Note
		"",							//E_Point
		"Tex_Item_UnlockKey"		//UnLock_Key
	};

	//------------------------------------------------
	//
	//------------------------------------------------
	public MC_QuestItem(){
		listItem	= new List< ItemInfo >();
		listEntry	= new List<int>();
		listEnpty	= new List<int>();
	}
	//------------------------------------------------
	//
	//------------------------------------------------
	~MC_QuestItem(){
		listItem		= null;
		listEntry		= null;
		listEnpty		= null;
	}

	//
	private int _createId(){
		int nId;

		// For example, with no freed ids and three live ones the new id is 4; if id 2 was freed, 2
		// is reused.
		if( 0 == listEnpty.Count ){
			nId	= listEntry.Count + 1;
		}else{
			nId	= listEnpty[ 0 ];
			listEnpty.RemoveAt( 0 );
		}

		listEntry.Add( nId );

		return nId;
	}

	//
	private void _removeId( int nId ){
		listEntry.Remove( nId );
		listEnpty.Add( nId );
	}

	//
	private E_QUESTITEM _getItemId_forTile( MC_Map.E_TYPE eTile ){
		switch( eTile ){
		case MC_Map.E_TYPE.COIN:		return E_QUESTITEM.COIN;
		case MC_Map.E_TYPE.TREASURE:	return E_QUESTITEM.TREASURE;
		case MC_Map.E_TYPE.NOTE:		return E_QUESTITEM.NOTE;
		case MC_Map.E_TYPE.EVENT_POINT:	return E_QUESTITEM.EVENT_POINT;
		case MC_Map.E_TYPE.UNLOCK_KEY:	return E_QUESTITEM.UNLOCK_KEY;
		}

		// Any other tile type gives NONE.
		return E_QUESTITEM.NONE;
	}

	//
	public int addItem( Vector3 vecPos, UnityEngine.GameObject goParent, MC_Map.E_TYPE eTile, int nDBIdx ){
		ItemInfo	itemInfo;

		itemInfo			= new ItemInfo();
		itemInfo.nId		= _createId();
		itemInfo.eItem		= _getItemId_forTile( eTile );
		itemInfo.eState		= E_STATE.WAIT;
		itemInfo.vecTilePos	= vecPos;
		itemInfo.nDbIdx		= nDBIdx;
		// All items share this prefab, and the sprite is swapped by item type.
		itemInfo.goItem		= GameObject.Instantiate( Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset( "Quest_MapItem" ) ) as UnityEngine.GameObject;
		itemInfo.goItem.GetComponent< SpriteRenderer >().sprite	= Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset< Sprite >( ITEM_FILE_NAME[ (int)(itemInfo.eItem) ] );
		itemInfo.goItem.transform.SetParent( goParent.transform );
		// The item stays hidden until setActive shows it.
		itemInfo.goItem.SetActive( false );

		listItem.Add( itemInfo );

		// This has to come after listItem.Add, because setPos finds the entry by its id.
		setPos( itemInfo.nId );

		return itemInfo.nId;
	}

	//
	public int addItem_gp( Vector3 vecPos, UnityEngine.GameObject goParent, MC_Map.E_TYPE eTile, int nDBIdx, int nType ){
		ItemInfo	itemInfo;

		itemInfo			= new ItemInfo();
		itemInfo.nId		= _createId();
		itemInfo.eItem		= _getItemId_forTile( eTile );
		itemInfo.eState		= E_STATE.WAIT;
		itemInfo.vecTilePos	= vecPos;
		itemInfo.nDbIdx		= nDBIdx;
		itemInfo.goItem		= GameObject.Instantiate( Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset( "Quest_MapItem" ) ) as UnityEngine.GameObject;
		// Values other than GOLD and SILVER keep the prefab's own sprite.
		switch( (MC_QuestDef.E_GP_TYPE)nType ){
		case MC_QuestDef.E_GP_TYPE.GOLD:
			itemInfo.goItem.GetComponent< SpriteRenderer >().sprite	= Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset< Sprite >( "Tex_Item_Gp" );
			break;
		case MC_QuestDef.E_GP_TYPE.SILVER:
			itemInfo.goItem.GetComponent< SpriteRenderer >().sprite	= Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset< Sprite >( "Quest_Coin_Silver_Texture" );
			break;
		}
		itemInfo.goItem.transform.SetParent( goParent.transform );
		itemInfo.goItem.SetActive( false );

		listItem.Add( itemInfo );

		setPos( itemInfo.nId );

		return itemInfo.nId;
	}

	//
	public int addItem_treasure( Vector3 vecPos, UnityEngine.GameObject goParent, MC_Map.E_TYPE eTile, int nDBIdx, int nItemRank ){
		ItemInfo	itemInfo;

		itemInfo			= new ItemInfo();
		itemInfo.nId		= _createId();
		itemInfo.eItem		= _getItemId_forTile( eTile );
		itemInfo.eState		= E_STATE.WAIT;
		itemInfo.vecTilePos	= vecPos;
		itemInfo.nDbIdx		= nDBIdx;
		itemInfo.goItem		= GameObject.Instantiate( Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset( "Quest_MapItem" ) ) as UnityEngine.GameObject;

		// The rank becomes part of the sprite name; for example, rank 3 gives "Chest_m_3".
		itemInfo.goItem.GetComponent< SpriteRenderer >().sprite	= Singleton< GX_Sprite >.getInstance.getSprite( "Chest_m_" + nItemRank, "" );

		itemInfo.goItem.transform.SetParent( goParent.transform );
		itemInfo.goItem.SetActive( false );

		listItem.Add( itemInfo );

		setPos( itemInfo.nId );

		return itemInfo.nId;
	}

	//
	public int addItem_ep( string sAssetPath, string sAssetName, Vector3 vecPos, UnityEngine.GameObject goParent, MC_Map.E_TYPE eTile, int nDBIdx ){
		ItemInfo	itemInfo;

		itemInfo			= new ItemInfo();
		itemInfo.nId		= _createId();
		itemInfo.eItem		= _getItemId_forTile( eTile );
		itemInfo.eState		= E_STATE.WAIT;
		itemInfo.vecTilePos	= vecPos;
		itemInfo.nDbIdx		= nDBIdx;
		// The caller names the bundle and asset; there is no sprite swap, and the object is left
		// in its instantiated active state.
		itemInfo.goItem		= GameObject.Instantiate( Singleton< AssetBundleMng >.getInstance.getAssetBundle( sAssetPath ).LoadAsset( sAssetName ) ) as UnityEngine.GameObject;
		itemInfo.goItem.transform.SetParent( goParent.transform );

		listItem.Add( itemInfo );

		setPos( itemInfo.nId );

		return itemInfo.nId;
	}

	//
	public int addItem_unlockKey( Vector3 vecPos, UnityEngine.GameObject goParent, MC_Map.E_TYPE eTile, int nStatus, int nDBIdx ){
		ItemInfo	itemInfo;

		itemInfo			= new ItemInfo();
		itemInfo.nId		= _createId();
		itemInfo.eItem		= _getItemId_forTile( eTile );
		itemInfo.eState		= E_STATE.HIDE;
		itemInfo.vecTilePos	= vecPos;
		itemInfo.nDbIdx		= nDBIdx;
		// The prefab comes from the table entry for the item type instead of the shared
		// Quest_MapItem.
		itemInfo.goItem		= GameObject.Instantiate( Singleton< AssetBundleMng >.getInstance.getAssetBundle( "quest" ).LoadAsset( ITEM_FILE_NAME[ (int)(itemInfo.eItem) ] ) ) as UnityEngine.GameObject;
		itemInfo.goItem.transform.SetParent( goParent.transform );

		// nStatus 0 hides the key in HIDE; any other value puts it in WAIT and leaves it in its
		// instantiated active state.
		if( 0 == nStatus ){
			itemInfo.goItem.SetActive( false );
		}else{
			itemInfo.eState	= E_STATE.WAIT;
		}

		listItem.Add( itemInfo );

		setPos( itemInfo.nId );

		return itemInfo.nId;
	}

	//
	public void update(){
		int			i;
		ItemInfo	itemInfo;
		float		fNowTime;
		float		fBezPer;
		Vector3		vecPos;

		for( i=0; i<listItem.Count; i++ ){
			itemInfo	= listItem[ i ];

			// Entries whose object was destroyed after the get animation are skipped from then on.
			if( null == itemInfo || null == itemInfo.goItem ){
				continue;
			}

			switch( itemInfo.eState ){
			case E_STATE.WAIT:
				// WAIT and HIDE items need no work each frame.
				break;

			case E_STATE.GET:
				fNowTime	= Time.time;
				if( GET_ANIM_WAIT_TIME <= (fNowTime - itemInfo.fAnimTime) ){

					// For example, 1.0 s after playGetAnim this gives (1.0 - 0.7) × 1.5 = 0.45, so
					// the flight takes about 0.67 s after the 0.7 s wait.
					fBezPer			= ((fNowTime - itemInfo.fAnimTime) - GET_ANIM_WAIT_TIME) * 1.5f;
					vecPos			= itemInfo.vecWorldPos;

					if( 1.0f <= fBezPer ){
						fBezPer		= 1.0f;
					}

					// The x arguments are the start, +7 and +12; the y arguments are the start, -1
					// and -20, all relative to the position raised by playGetAnim.
					vecPos.x		= MC_Math.getBezPoint( itemInfo.vecWorldPos.x, itemInfo.vecWorldPos.x + 7.0f, itemInfo.vecWorldPos.x + 12.0f, fBezPer );
					vecPos.y		= MC_Math.getBezPoint( itemInfo.vecWorldPos.y, itemInfo.vecWorldPos.y - 1.0f, itemInfo.vecWorldPos.y - 20.0f, fBezPer );
					itemInfo.goItem.transform.localPosition	= vecPos;

					if( 1.0f <= fBezPer ){
						// Setting goItem to null makes later updates skip the entry, while the
						// entry and its id stay in both lists; clearing itemInfo only affects the
						// local.
						GameObject.Destroy( itemInfo.goItem );
						itemInfo.goItem	= null;
						itemInfo		= null;
					}
				}
				break;
			}
		}
	}

	//指定されたIDのものに位置を再設定する
	public void setPos( int nId ){
		int 		nIndex;
		Vector3			vecPos;

		// The id must come from an add method; an unknown id makes IndexOf return -1, and indexing
		// listItem with it throws ArgumentOutOfRangeException.
		nIndex							= listEntry.IndexOf( nId );
		// The tile coordinates are truncated; for example, 2.7 becomes 2.
		listItem[ nIndex ].vecWorldPos	= MC_Map.getWorldPos_fromTilePos( (int)(listItem[ nIndex ].vecTilePos.x), (int)(listItem[ nIndex ].vecTilePos.y) );
		vecPos							= listItem[ nIndex ].vecWorldPos;
		// The object is placed 0.2 lower in z than the computed position.
		vecPos.z						= listItem[ nIndex ].vecWorldPos.z - 0.2f;

		listItem[ nIndex ].goItem.transform.localPosition		= vecPos;
	}

	//位置取得
	public Vector3 getTilePos( int nId ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );

		return listItem[ nIndex ].vecTilePos;
	}

	//位置取得
	public Vector3 getWorldPos( int nId ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );

		return listItem[ nIndex ].vecWorldPos;
	}

	//タイプ取得
	public	E_QUESTITEM getQuestItemType( int nId ){
		int 		nIndex;
		nIndex		= listEntry.IndexOf( nId );

		return listItem[ nIndex ].eItem;
	}

	//DBインデックス取得
	public	int getDbIdx( int nId ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );

		return listItem[ nIndex ].nDbIdx;
	}

	//獲得時の演出アニメスタート
	public void playGetAnim( int nId ){
		int 		nIndex;

		nIndex										= listEntry.IndexOf( nId );
		listItem[ nIndex ].eState					= E_STATE.GET;

		// ItemInfo is a class, so writes through the list indexer persist; afterwards getWorldPos
		// returns this raised position.
		listItem[ nIndex ].vecWorldPos.y	+= 3.0f;
		listItem[ nIndex ].vecWorldPos.z	= -10.0f;

		listItem[ nIndex ].goItem.transform.localPosition	= listItem[ nIndex ].vecWorldPos;

		listItem[ nIndex ].fAnimTime				= Time.time;
	}

	//取得判定
	public bool isActive( int nId ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );

		// Items in GET or HIDE both report false.
		if( E_STATE.WAIT != listItem[ nIndex ].eState ){
			return false;		//待機継続してない場合
		}

		return true;
	}

	//表示オンオフ
	public void setActive( int nId, bool bActive ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );

		// Calls outside WAIT are ignored, so this cannot reveal hidden keys or interrupt an item's
		// get animation.
		if( E_STATE.WAIT != listItem[ nIndex ].eState ){
			return;		//待機継続してない場合
		}

		listItem[ nIndex ].goItem.SetActive( bActive );
	}

	//表示状態にする(解放鍵アイテム)
	public void drawUnlockKey( int nId ){
		int 		nIndex;

		nIndex		= listEntry.IndexOf( nId );
		// Only an item still in HIDE is switched to WAIT and shown.
		if( E_STATE.HIDE != listItem[ nIndex ].eState ){
			return;
		}

		listItem[ nIndex ].eState	= E_STATE.WAIT;
		listItem[ nIndex ].goItem.SetActive( true );
	}
}
