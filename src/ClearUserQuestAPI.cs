/*
 * Builds the server request that reports a cleared quest, then folds the server's reply into the
 * shared game-data singletons and into saved local data. Both constructors read the user id and
 * UUID from MC_Config, get a transaction id from MC_ApiMng, add the same request parameters and
 * set the URL. The first constructor sends zero or null for every result field. The second sends
 * the caller's results. onCompleted stops with the ERROR state on a failed response. Otherwise it
 * handles each returned table in a fixed order: load the saved list, let MC_GameData parse the
 * JSON table, save that, merge the parsed rows into the loaded list and save again. It ends by
 * calling the stored callback and setting COMPLETE.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The request (wwwUnit, sTransactionId, phpName), the parsed reply dicJson, the callback slot
/// onConnected and eApiState are not declared in this class, so they come from MC_ApiBase; every
/// constructor and onCompleted works through them.
/// </summary>
public class ClearUserQuestAPI : MC_ApiBase
{
	/// <summary>
	/// Parsed from the configured string user id; it feeds both the request parameters and the
	/// transaction id.
	/// </summary>
	private int nUserId;
	/// <summary>
	/// Starts empty, but both constructors overwrite it from MC_Config before any use.
	/// </summary>
	private string sUuid = string.Empty;



	//==================================================================
	public ClearUserQuestAPI( int nAreaId, int nStageId, int nQuestId, int nQuestSubId, int nQuestMapId, OnSuccess onSuccess )
	{
		// int.Parse throws on text that is not an integer, so a bad configured user id stops the
		// constructor before any parameter is added.
		nUserId = int.Parse( Singleton<MC_Config>.getInstance.sUserId );
		sUuid = Singleton<MC_Config>.getInstance.sUuId;

		// The stored callback is invoked only at the end of onCompleted; the error path there
		// returns without calling it.
		onConnected = onSuccess;

		// Must follow the two reads above, because the transaction id is built from the user id
		// and UUID just loaded.
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID( nUserId, sUuid );

		// The identity and transaction parameters go first, followed by the quest location, then
		// the result fields.
		wwwUnit.addParam( GameMainConst.STRING_USER_ID, nUserId );
		wwwUnit.addParam( GameMainConst.STRING_UUID, sUuid );
		wwwUnit.addParam( GameMainConst.STRING_TRANSACTIONID, sTransactionId );
		
		wwwUnit.addParam( GameMainConst.STRING_AREA_ID, nAreaId );
		wwwUnit.addParam( GameMainConst.STRING_STAGE_ID, nStageId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_ID, nQuestId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_SUB_ID, nQuestSubId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_MAP_ID, nQuestMapId );
		// From here on, every numeric result is sent as 0 and every list result as null, so the
		// server gets the full key set with empty values. Unlike the other constructor, this one
		// adds no NOTE_LV key.
		wwwUnit.addParam( GameMainConst.STRING_EXP, 0 );
		wwwUnit.addParam( GameMainConst.STRING_GP, 0 );
		wwwUnit.addParam( GameMainConst.STRING_YELL, 0 );
		wwwUnit.addParam( GameMainConst.STRING_FRIEND_ID, 0 );
		wwwUnit.addParam( GameMainConst.STRING_MAP_FRIEND_ID, 0 );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GET_ITEM, null );
		wwwUnit.addParam( GameMainConst.STRING_CONTINUE_COUNT, 0 );
		// The L_TEMP_GOAL key carries a single int here (0), not a list, just as it carries
		// nGoalId in the other constructor.
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GOAL, 0 );
		wwwUnit.addParam( GameMainConst.STRING_TIMEZONE, 0 );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_TREASURE, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_ENEMY_DETAIL, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GP, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_NOTE, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_DOOR, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_SWITCH, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_NPC, null );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_TALK, null );
		wwwUnit.addParam( GameMainConst.STRING_U_TUTORIAL, null );
		// The endpoint is sApiUrl followed by "/quest" and then phpName, so the final path segment
		// depends on phpName.
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
	}



	//==================================================================
	public ClearUserQuestAPI( int nAreaId, int nStageId, int nQuestId, int nQuestSubId, int nQuestMapId, int nExp, int nGp, int nYell, int nFriendId, int nMapFriendId, List<L_TEMP_GET_ITEM> listGetItem, int nContinueCount, int nGoalId, int nTimezone, int nNoteLv, List<L_TEMP_TREASURE> listLTempTreasure, List<L_TEMP_ENEMY_DETAIL> listLTempEnemyDetail, List<L_TEMP_GP> listLTempGp, List<L_TEMP_NOTE> listLTempNote, List<L_TEMP_DOOR> listLTempDoor, List<L_TEMP_SWITCH> listLTempSwitch, List<L_TEMP_NPC> listLTempNpc, List<L_TEMP_TALK> listLTalk, List<U_TUTORIAL> listUTutorial, OnSuccess onSuccess )
	{
		// Same setup as the short constructor: parse the user id, read the UUID, store the
		// callback, then derive the transaction id from both.
		nUserId = int.Parse( Singleton<MC_Config>.getInstance.sUserId );
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		
		onConnected = onSuccess;
		
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID( nUserId, sUuid );
		
		wwwUnit.addParam( GameMainConst.STRING_USER_ID, nUserId );
		wwwUnit.addParam( GameMainConst.STRING_UUID, sUuid );
		wwwUnit.addParam( GameMainConst.STRING_TRANSACTIONID, sTransactionId );
		
		wwwUnit.addParam( GameMainConst.STRING_AREA_ID, nAreaId );
		wwwUnit.addParam( GameMainConst.STRING_STAGE_ID, nStageId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_ID, nQuestId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_SUB_ID, nQuestSubId );
		wwwUnit.addParam( GameMainConst.STRING_QUEST_MAP_ID, nQuestMapId );
		// Each result argument is passed to addParam as given. The lists are handed over as
		// references, so their contents when the request is sent depend on addParam.
		wwwUnit.addParam( GameMainConst.STRING_EXP, nExp );
		wwwUnit.addParam( GameMainConst.STRING_GP, nGp );
		wwwUnit.addParam( GameMainConst.STRING_YELL, nYell );
		// NOTE_LV is added only by this constructor.
		wwwUnit.addParam( GameMainConst.STRING_NOTE_LV, nNoteLv );
		wwwUnit.addParam( GameMainConst.STRING_FRIEND_ID, nFriendId );
		wwwUnit.addParam( GameMainConst.STRING_MAP_FRIEND_ID, nMapFriendId );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GET_ITEM, listGetItem );
		wwwUnit.addParam( GameMainConst.STRING_CONTINUE_COUNT, nContinueCount );
		// The goal is sent under the L_TEMP_GOAL key as the single id nGoalId.
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GOAL, nGoalId );
		wwwUnit.addParam( GameMainConst.STRING_TIMEZONE, nTimezone );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_TREASURE, listLTempTreasure );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_ENEMY_DETAIL, listLTempEnemyDetail );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_GP, listLTempGp );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_NOTE, listLTempNote );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_DOOR, listLTempDoor );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_SWITCH, listLTempSwitch );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_NPC, listLTempNpc );
		wwwUnit.addParam( GameMainConst.STRING_L_TEMP_TALK, listLTalk );
		wwwUnit.addParam( GameMainConst.STRING_U_TUTORIAL, listUTutorial );
		// Same URL rule as the short constructor.
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/quest" + phpName;
	}
	
	
	
	//==================================================================
	public override void onCompleted( WWW www )
	{
		// 通信エラー
		if ( true == isError( www, true ) )
		{
			// On error the method returns before any table is read or saved and without calling
			// onConnected, so the callback never fires for this path.
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
			return;
		}
		
		//LocalData(カード情報.カード図鑑)の更新
		List<L_CARD> listCL = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>( null );
		// Jsonから変換を試みる
		Singleton<MC_GameData>.getInstance.setParams<L_CARD>( ( Dictionary<string, object> )dicJson[ "L_CARD" ] );
		// LocalDataへ保存
		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>( Singleton<MC_GameData>.getInstance.listL_Card );

		// LocalData2(カード情報.カード図鑑)を更新
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count ; ++i )
		{
			// listCL holds the cards saved before setParams replaced listL_Card with only the
			// returned cards. Each returned card is appended to it whatever its ID. Only dicL_Card
			// is keyed, by ID.ToString(), and the ContainsKey check keeps Dictionary.Add from
			// throwing on an ID already there, leaving the older entry in place.
			listCL.Add( Singleton<MC_GameData>.getInstance.listL_Card[ i ] );

			if( !Singleton<MC_GameData>.getInstance.dicL_Card.ContainsKey( Singleton<MC_GameData>.getInstance.listL_Card[ i ].ID.ToString() ) )
			{
				Singleton<MC_GameData>.getInstance.dicL_Card.Add( Singleton<MC_GameData>.getInstance.listL_Card[ i ].ID.ToString(), Singleton<MC_GameData>.getInstance.listL_Card[ i ] );
			}
		}
		// listL_Card now holds the saved cards plus the returned ones. The save below writes this
		// merged list after the earlier save that held only the returned cards.
		Singleton<MC_GameData>.getInstance.listL_Card = listCL;
		// LocalDataへ保存
		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>( listCL );

		// 図鑑の所有箇所更新
		List<L_BOOK> listLBook = Singleton<MC_LocalData>.getInstance.loadData<L_BOOK>( null );
		// Runs over the merged card list. Every book row whose CARD_ID matches any card gets
		// OWN_TYPE 1, and rows without a match keep their saved value. For example, with cards of
		// CARD_ID 5 and 9, the book rows for 5 and 9 become owned.
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_Card.Count; i++ )
		{
			for( int j = 0; j < listLBook.Count; j++ )
			{
				if( Singleton<MC_GameData>.getInstance.listL_Card[ i ].CARD_ID == listLBook[ j ].CARD_ID )
				{
					listLBook[ j ].OWN_TYPE = 1;
				}
			}
		}
		
		// The updated book list replaces the in-memory one and is saved.
		Singleton<MC_GameData>.getInstance.listL_Book = listLBook;
		Singleton<MC_LocalData>.getInstance.saveData<L_BOOK>( listLBook );
		
		// PHPから取得したデータの保存
		Singleton< MC_GameMaster >.getInstance.listU_Avatar = MC_Master.convartClass_fromDics<L_USER_AVATAR>( ( Dictionary< string, object > )dicJson[ GameMainConst.STRING_L_USER_AVATAR ] );
		// Returned avatars are appended straight onto the in-memory listL_UserAvatar rather than
		// onto a list loaded from local data, and nothing is saved when the reply has none.
		if( 0 < Singleton<MC_GameMaster>.getInstance.listU_Avatar.Count )
		{
			Singleton<MC_GameData>.getInstance.listL_UserAvatar.AddRange( Singleton<MC_GameMaster>.getInstance.listU_Avatar );
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>( Singleton<MC_GameData>.getInstance.listL_UserAvatar );
		}
		// Avatar items follow the card pattern: load the saved list, parse the reply, save it,
		// append each returned row, then register unseen IDs in dicL_UserAvatarItem.
		List<L_USER_AVATAR_ITEM> listLUserAvatarItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>( null );
		// (ローカルの情報を更新)
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_ITEM>((Dictionary<string, object>) dicJson[ GameMainConst.STRING_L_USER_AVATAR_ITEM ] );
		// (LocalDataへ保存)
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>( Singleton<MC_GameData>.getInstance.listL_UserAvatarItem );
		// The ContainsKey guard keeps dicL_UserAvatarItem.Add from throwing on an ID already
		// present.
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count ; ++i )
		{
			listLUserAvatarItem.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[ i ] );
			
			if( !Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.ContainsKey( Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[ i ].ID.ToString() ) )
			{
				Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[ i ].ID.ToString(), Singleton<MC_GameData>.getInstance.listL_UserAvatarItem[ i ] );
			}
		}
		// The merged avatar-item list replaces the in-memory one.
		Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = listLUserAvatarItem;
		// (LocalDataへ保存)
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>( listLUserAvatarItem );

		// (アバター図鑑を更新)
		List<L_USER_AVATAR_BOOK> listLUserAvatarBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>( null );
		// The avatar book follows the same pattern as avatar items.
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_BOOK>((Dictionary<string, object>) dicJson[ GameMainConst.STRING_L_USER_AVATAR_BOOK ] );
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>( Singleton<MC_GameData>.getInstance.listL_UserAvatarBook );
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarBook.Count ; ++i )
		{
			listLUserAvatarBook.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[ i ] );
			
			// Unlike cards and avatar items, the avatar book dictionary is keyed by
			// AVATAR_ITEM_ID, not ID.
			if( !Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.ContainsKey( Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[ i ].AVATAR_ITEM_ID.ToString() ) )
			{
				Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[ i ].AVATAR_ITEM_ID.ToString(), Singleton<MC_GameData>.getInstance.listL_UserAvatarBook[ i ] );
			}
		}
		// The merged avatar book list replaces the in-memory one.
		Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = listLUserAvatarBook;
		// (LocalDataへ保存)
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>( listLUserAvatarBook );

		// (アバター素材保持のテーブル取得)
		List<L_USER_AVATAR_MATERIAL> listLUserAvatarMaterial = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>( null );
		// Materials are merged by MATERIAL_ID instead of being appended.
		Singleton<MC_GameData>.getInstance.setParams<L_USER_AVATAR_MATERIAL>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_USER_AVATAR_MATERIAL ] );
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>( Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial );
		// This flag is reused by each later merge block and is reset at the start of each outer
		// iteration.
		bool isAdded = false;
		// For each returned material, the first saved row with the same MATERIAL_ID is replaced by
		// the returned object; otherwise the row is appended. Example: saved [M1, M2] and returned
		// [M2', M3] give [M1, M2', M3].
		for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial.Count ; ++i )
		{
			isAdded = false;
			for( int j = 0; j < listLUserAvatarMaterial.Count; j++ )
			{
				if( Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[ i ].MATERIAL_ID == listLUserAvatarMaterial[ j ].MATERIAL_ID )
				{
					listLUserAvatarMaterial[ j ] = Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[ i ];
					isAdded = true;
					break;
				}
			}
			
			if( isAdded == false )
			{
				listLUserAvatarMaterial.Add( Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial[ i ] );
			}
		}
		// As with cards and avatar items, the merged material list goes to game data and is saved.
		Singleton<MC_GameData>.getInstance.listL_UserAvatarMaterial = listLUserAvatarMaterial;
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_MATERIAL>( listLUserAvatarMaterial );

		// (クリア報酬アイテム)
		Singleton< MC_GameMaster >.getInstance.cUserEventQuestResultItem = MC_Master.convartClass_fromDics<L_TEMP_RESULT_ITEM>( ( Dictionary< string, object > )dicJson[ GameMainConst.STRING_L_TEMP_RESULT_ITEM ] );
		for( int i = 0; i < Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem.Count; i++ )
		{
			// Writes each reward's type and icon and item asset names and paths to the Unity log;
			// nothing here changes state.
			Debug.Log( Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[ i ].ITEM_TYPE + " : " + Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[ i ].ICON_ASSET_NAME + " : " + Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[ i ].ICON_ASSET_PATH + " : " + Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[ i ].ITEM_ASSET_NAME + " : " + Singleton<MC_GameMaster>.getInstance.cUserEventQuestResultItem[ i ].ITEM_ASSET_PATH );
		}
		// (クリア後の会話テーブル情報)
		Singleton< MC_GameMaster >.getInstance.cClearUserLDialog = MC_Master.convartClass_fromDics<L_DIALOG>( ( Dictionary< string, object > )dicJson[ GameMainConst.STRING_L_DIALOG ] );

		// (クリア時EX効果)
		Singleton< MC_GameMaster >.getInstance.sClearUserExResult = dicJson[ GameMainConst.STRING_EX_RESULT ].ToString();

		// (クリアクエストテーブル情報)
		Singleton<MC_GameMaster>.getInstance.cUserEventQuestUQuest = MC_Master.convartClass_fromDic<U_QUEST>( ( Dictionary < string, object > )dicJson[ GameMainConst.STRING_U_QUEST ] );
		// The U_QUEST table is converted twice: once into MC_GameMaster's clear result above, and
		// once into MC_GameData's cU_Quest, which is then saved.
		Singleton<MC_GameData>.getInstance.setParam<U_QUEST>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_U_QUEST ] );
		Singleton<MC_LocalData>.getInstance.saveData<U_QUEST>( Singleton<MC_GameData>.getInstance.cU_Quest );
		// This block tests the value for null, while the later optional tables test for the key
		// with ContainsKey.
		if ( dicJson[ GameMainConst.STRING_U_QUEST_DETAIL ] != null )
		{
			//LocalData(クエスト詳細状態)の更新
			List<U_QUEST_DETAIL> listLocalUQuestDetail = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<U_QUEST_DETAIL>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_U_QUEST_DETAIL ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<U_QUEST_DETAIL>( Singleton<MC_GameData>.getInstance.listU_QuestDetail );
			// Redundant with the reset inside the loop; the flag only matters per returned row.
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listU_QuestDetail.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalUQuestDetail.Count; j++ )
				{
					// A row matches only when AREA_ID, STAGE_ID, QUEST_ID and QUEST_SUB_ID are all
					// equal.
					if( Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].AREA_ID == listLocalUQuestDetail[ j ].AREA_ID && Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].STAGE_ID == listLocalUQuestDetail[ j ].STAGE_ID && Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].QUEST_ID == listLocalUQuestDetail[ j ].QUEST_ID && Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].QUEST_SUB_ID == listLocalUQuestDetail[ j ].QUEST_SUB_ID )
					{
						// On a match only the four counters are copied into the saved row, and its
						// other fields keep their saved values. A returned row with no match is
						// appended whole.
						listLocalUQuestDetail[ j ].CHALLENGE_COUNT = Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].CHALLENGE_COUNT;
						listLocalUQuestDetail[ j ].CLEAR_COUNT = Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].CLEAR_COUNT;
						listLocalUQuestDetail[ j ].NOTE_COUNT = Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].NOTE_COUNT;
						listLocalUQuestDetail[ j ].TREASURE_COUNT = Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ].TREASURE_COUNT;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalUQuestDetail.Add( Singleton<MC_GameData>.getInstance.listU_QuestDetail[ i ] );
				}
			}
			// The merged list is saved but not assigned back, so listU_QuestDetail in game data
			// keeps only the returned rows. The later status and talk blocks behave the same way.
			Singleton<MC_LocalData>.getInstance.saveData<U_QUEST_DETAIL>( listLocalUQuestDetail );
		}
		if ( dicJson.ContainsKey( GameMainConst.STRING_L_QUEST_START_DETAIL_DATE ) )
		{
			//LocalData(クエスト開始情報)の更新
			List<L_QUEST_START_DETAIL_DATE> listLocalLQuestStartDetailData = Singleton<MC_LocalData>.getInstance.loadData<L_QUEST_START_DETAIL_DATE>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_QUEST_START_DETAIL_DATE>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_QUEST_START_DETAIL_DATE ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_QUEST_START_DETAIL_DATE>( Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate );
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalLQuestStartDetailData.Count; j++ )
				{
					// Matched on area, stage and quest only. QUEST_SUB_ID is copied rather than
					// compared, so a saved row for a quest takes the returned sub id.
					if( Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].AREA_ID == listLocalLQuestStartDetailData[ j ].AREA_ID && Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].STAGE_ID == listLocalLQuestStartDetailData[ j ].STAGE_ID && Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_ID == listLocalLQuestStartDetailData[ j ].QUEST_ID )
					{
						// The copied fields are the sub id, name, enemy attribute, enemy and drop
						// icon asset names and paths, and CHARA_ICON.
						listLocalLQuestStartDetailData[ j ].QUEST_SUB_ID = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_SUB_ID;
						listLocalLQuestStartDetailData[ j ].NAME = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].NAME;
						listLocalLQuestStartDetailData[ j ].ENEMY_ATTRIBUTE = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].ENEMY_ATTRIBUTE;
						listLocalLQuestStartDetailData[ j ].QUEST_DETAIL_ENEMY_ICON_ASSET_NAME = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_DETAIL_ENEMY_ICON_ASSET_NAME;
						listLocalLQuestStartDetailData[ j ].QUEST_DETAIL_ENEMY_ICON_ASSET_PATH = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_DETAIL_ENEMY_ICON_ASSET_PATH;
						listLocalLQuestStartDetailData[ j ].QUEST_DETAIL_DROP_ICON_ASSET_NAME = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_DETAIL_DROP_ICON_ASSET_NAME;
						listLocalLQuestStartDetailData[ j ].QUEST_DETAIL_DROP_ICON_ASSET_PATH = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].QUEST_DETAIL_DROP_ICON_ASSET_PATH;
						listLocalLQuestStartDetailData[ j ].CHARA_ICON = Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ].CHARA_ICON;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalLQuestStartDetailData.Add( Singleton<MC_GameData>.getInstance.listL_QuestStartDetailDate[ i ] );
				}
			}
			Singleton<MC_LocalData>.getInstance.saveData<L_QUEST_START_DETAIL_DATE>( listLocalLQuestStartDetailData );
		}
		// Melopy text is not merged. The returned rows are parsed and saved as they are.
		if ( dicJson.ContainsKey( GameMainConst.STRING_L_STAGE_MAP_MELOPY_TEXT ) )
		{
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_STAGE_MAP_MELOPY_TEXT>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_STAGE_MAP_MELOPY_TEXT ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_MAP_MELOPY_TEXT>( Singleton<MC_GameData>.getInstance.listL_StageMapMelopyText );
		}
		if ( dicJson.ContainsKey( GameMainConst.STRING_L_STAGE_MAP_STATUS ) )
		{
			//LocalData(ステージマップ状態)の更新
			List<L_STAGE_MAP_STATUS> listLocalLStageMapStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_MAP_STATUS>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_STAGE_MAP_STATUS>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_STAGE_MAP_STATUS ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_MAP_STATUS>( Singleton<MC_GameData>.getInstance.listL_StageMapStatus );
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_StageMapStatus.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalLStageMapStatus.Count; j++ )
				{
					// Matched on AREA_ID alone, so the first saved row for an area takes the
					// returned STAGE_CLEAR_STATUS.
					if( Singleton<MC_GameData>.getInstance.listL_StageMapStatus[ i ].AREA_ID == listLocalLStageMapStatus[ j ].AREA_ID )
					{
						listLocalLStageMapStatus[ j ].STAGE_CLEAR_STATUS = Singleton<MC_GameData>.getInstance.listL_StageMapStatus[ i ].STAGE_CLEAR_STATUS;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalLStageMapStatus.Add( Singleton<MC_GameData>.getInstance.listL_StageMapStatus[ i ] );
				}
			}
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_MAP_STATUS>( listLocalLStageMapStatus );
		}
		if( dicJson.ContainsKey( GameMainConst.STRING_L_STAGE_PICTURE_STATUS ) )
		{
			//LocalData(ステージ画像状態)の更新
			List<L_STAGE_PICTURE_STATUS> listLocalStagePictureStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_PICTURE_STATUS>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_STAGE_PICTURE_STATUS>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_STAGE_PICTURE_STATUS ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_PICTURE_STATUS>( Singleton<MC_GameData>.getInstance.listL_StagePictureStatus );
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_StagePictureStatus.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalStagePictureStatus.Count; j++ )
				{
					// Matched on area and stage; only TIMEZONE is copied.
					if( Singleton<MC_GameData>.getInstance.listL_StagePictureStatus[ i ].AREA_ID == listLocalStagePictureStatus[ j ].AREA_ID && Singleton<MC_GameData>.getInstance.listL_StagePictureStatus[ i ].STAGE_ID == listLocalStagePictureStatus[ j ].STAGE_ID )
					{
						listLocalStagePictureStatus[ j ].TIMEZONE = Singleton<MC_GameData>.getInstance.listL_StagePictureStatus[ i ].TIMEZONE;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalStagePictureStatus.Add( Singleton<MC_GameData>.getInstance.listL_StagePictureStatus[ i ] );
				}
			}
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_PICTURE_STATUS>( listLocalStagePictureStatus );
		}

		if ( dicJson.ContainsKey( GameMainConst.STRING_L_STAGE_STATUS ) )
		{
			//LocalData(ステージ状態)の更新
			List<L_STAGE_STATUS> listLocalLStageStatus = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_STATUS>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_STAGE_STATUS>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_STAGE_STATUS ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_STATUS>( Singleton<MC_GameData>.getInstance.listL_StageStatus );
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_StageStatus.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalLStageStatus.Count; j++ )
				{
					// Matched on area, stage and quest. The sub id, clear flag, collected-note
					// count and note total are copied.
					if( Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].AREA_ID == listLocalLStageStatus[ j ].AREA_ID && Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].STAGE_ID == listLocalLStageStatus[ j ].STAGE_ID && Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].QUEST_ID == listLocalLStageStatus[ j ].QUEST_ID )
					{
						listLocalLStageStatus[ j ].QUEST_SUB_ID = Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].QUEST_SUB_ID;
						listLocalLStageStatus[ j ].QUEST_IS_CLEAR = Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].QUEST_IS_CLEAR;
						listLocalLStageStatus[ j ].GET_NOTE_TOTAL = Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].GET_NOTE_TOTAL;
						listLocalLStageStatus[ j ].NOTE_TOTAL = Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ].NOTE_TOTAL;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalLStageStatus.Add( Singleton<MC_GameData>.getInstance.listL_StageStatus[ i ] );
				}
			}
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_STATUS>( listLocalLStageStatus );
		}
		if ( dicJson.ContainsKey( GameMainConst.STRING_L_STAGE_TALK ) )
		{
			List<L_STAGE_TALK> listLocalLStageTalk = Singleton<MC_LocalData>.getInstance.loadData<L_STAGE_TALK>( null );
			//ローカルの情報を更新
			Singleton<MC_GameData>.getInstance.setParams<L_STAGE_TALK>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_STAGE_TALK ] );
			//LocalDataへ保存
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_TALK>( Singleton<MC_GameData>.getInstance.listL_StageTalk );
			isAdded = false;
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_StageTalk.Count; i++ )
			{
				isAdded = false;
				for( int j = 0; j < listLocalLStageTalk.Count; j++ )
				{
					// Matched on AREA_ID alone; only TALK_ID is copied.
					if( Singleton<MC_GameData>.getInstance.listL_StageTalk[ i ].AREA_ID == listLocalLStageTalk[ j ].AREA_ID )
					{
						listLocalLStageTalk[ j ].TALK_ID = Singleton<MC_GameData>.getInstance.listL_StageTalk[ i ].TALK_ID;
						isAdded = true;
						break;
					}
				}
				
				if( isAdded == false )
				{
					listLocalLStageTalk.Add( Singleton<MC_GameData>.getInstance.listL_StageTalk[ i ] );
				}
			}
			Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_TALK>( listLocalLStageTalk );
		}

		// (クリア前ステータスの退避)
		if( Singleton<MC_GameMaster>.getInstance.cBeforeUStatus == null )
		{
			// The snapshot object is created on first use and then reused on later clears.
			Singleton<MC_GameMaster>.getInstance.cBeforeUStatus = new U_STATUS();
		}
		// This copy must run before MC_User.SetU_Status applies the reply. Run after it, the
		// before-clear snapshot would hold the after-clear status.
		Singleton<MC_GameMaster>.getInstance.cBeforeUStatus.copy( Singleton<MC_GameData>.getInstance.cU_Status );
		// (イベントクエストクリア後のステータス情報)
		Singleton<MC_GameMaster>.getInstance.cUserEventQuestUStatus = MC_Master.convartClass_fromDic<U_STATUS>( ( Dictionary< string, object > )dicJson[ GameMainConst.STRING_U_STATUS ] );
		// クリア時のステータスを反映
		MC_User.SetU_Status( dicJson );
		// (残りエールポイント)
		Singleton<MC_GameMaster>.getInstance.nUserEventQuestYellPoint = int.Parse( dicJson[ GameMainConst.STRING_YELL_POINT ].ToString() );
		//所持アイテム数
		Singleton<MC_GameMaster>.getInstance.nUserEventQuestItemStatus = int.Parse( dicJson[ GameMainConst.STRING_ITEM_STATUS ].ToString() );

		// L_TEMP_PREPARE is updated only when saved data holds at least one row.
		List<L_TEMP_PREPARE> listLocalLTempPrepare = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PREPARE>( null );
		if( listLocalLTempPrepare != null && listLocalLTempPrepare.Count > 0 )
		{
			L_TEMP_PREPARE cAddTempPrepare = listLocalLTempPrepare[ 0 ];
			// The count added is the number of entries in the returned card table, and the
			// avatar-item count is added the same way below. For example, USER_CARD_CNT 10 with 3
			// returned cards becomes 13.
			cAddTempPrepare.USER_CARD_CNT += ( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_CARD ] ).Count;
			cAddTempPrepare.USER_COSTUME_CNT += ( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_USER_AVATAR_ITEM ] ).Count;
			// The list is cut down to the single updated first row, so any later saved rows are
			// dropped before copyParams and the save.
			listLocalLTempPrepare.Clear();
			listLocalLTempPrepare.Add( cAddTempPrepare );
			// Game data receives the one-row list, and that game-data list is what gets saved.
			Singleton<MC_GameData>.getInstance.copyParams<L_TEMP_PREPARE>( listLocalLTempPrepare );
			Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_PREPARE>( Singleton<MC_GameData>.getInstance.listL_TempPrepare );
		}

		// (エリア毎のBGMマスタ)
		if( dicJson.ContainsKey( GameMainConst.STRING_L_AREA_BGM ) )
		{
			// BGM per area is replaced from the reply without merging, and only when the key is
			// present.
			Singleton<MC_GameData>.getInstance.setParams<L_AREA_BGM>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_AREA_BGM ] );
			Singleton<MC_LocalData>.getInstance.saveData<L_AREA_BGM>( Singleton<MC_GameData>.getInstance.listL_AreaBgm );
		}

		//BOSSアニメフラグ
		if( dicJson.ContainsKey( GameMainConst.STRING_BOSS_ANIMATION_FLAG ) )
		{
			// The flag keeps its previous value when the key is missing. int.Parse throws on
			// non-integer text.
			Singleton<MC_GameMaster>.getInstance.nBossAnimationFlag = int.Parse( dicJson[ GameMainConst.STRING_BOSS_ANIMATION_FLAG ].ToString() );
		}

		//EX効果：EXP
		if( dicJson.ContainsKey( GameMainConst.STRING_EXP_DOUBLE ) )
		{
			// A missing key resets the multiplier to 1, so a value from an earlier clear does not
			// carry over. For example, "2" gives 2, and no key gives 1.
			Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble = int.Parse( dicJson[ GameMainConst.STRING_EXP_DOUBLE ].ToString() );
		}
		else
		{
			Singleton<MC_GameMaster>.getInstance.nUserEventExpDouble = 1;
		}

		//EX効果：ドロップ確率
		if( dicJson.ContainsKey( GameMainConst.STRING_DROP_DOUBLE ) )
		{
			// Same rule as the EXP multiplier: the parsed value when present, otherwise 1.
			Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble = int.Parse( dicJson[ GameMainConst.STRING_DROP_DOUBLE ].ToString() );
		}
		else
		{
			Singleton<MC_GameMaster>.getInstance.nUserEventDropDouble = 1;
		}

		//EX効果：GP増量
		if( dicJson.ContainsKey( GameMainConst.STRING_GP_DOUBLE ) )
		{
			// Same rule again, for GP.
			Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble = int.Parse( dicJson[ GameMainConst.STRING_GP_DOUBLE ].ToString() );
		}
		else
		{
			Singleton<MC_GameMaster>.getInstance.nUserEventGpDouble = 1;
		}

		//アイテム情報更新
		if( dicJson.ContainsKey( GameMainConst.STRING_L_ITEM_LIST ) )
		{
			// The saved item list is loaded before setParams replaces listL_ItemList with only the
			// returned items.
			List<L_ITEM_LIST> listLItemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>( null );
			Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>( ( Dictionary<string, object> )dicJson[ GameMainConst.STRING_L_ITEM_LIST ] );
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>( Singleton<MC_GameData>.getInstance.listL_ItemList );
			for( int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++ )
			{
				bool bFound = false;
				for( int j = 0; j < listLItemList.Count; j++ )
				{
					// Items already in local data are replaced, and returned items with a new
					// ITEM_ID are appended. The loop has no break, so every local row with that
					// ID is replaced.
					if( listLItemList[ j ].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[ i ].ITEM_ID )
					{
						listLItemList[ j ] = Singleton<MC_GameData>.getInstance.listL_ItemList[ i ];
						bFound = true;
					}
				}
				if( !bFound )
				{
					listLItemList.Add( Singleton<MC_GameData>.getInstance.listL_ItemList[ i ] );
				}
			}
			// Unlike the optional status blocks, the merged item list is assigned back to game
			// data as well as saved.
			Singleton<MC_GameData>.getInstance.listL_ItemList = listLItemList;
			Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>( listLItemList );
		}
		
		
		// Even after a reply that passed isError and was fully processed, the callback gets false
		// unless wwwUnit.state is DONE.
		if( wwwUnit.state == Net_wwwMng.E_WWW_STATE.DONE )
		{
			onConnected( true );
		}
		else
		{
			onConnected( false );
		}
		
		// Set after the callback returns, so a callback that reads eApiState sees the earlier
		// state.
		eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
	}
}
