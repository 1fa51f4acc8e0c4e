/*
 * Reads and updates a user's avatar items, master item rows, collection-book rows and the
 * character-to-target-set mapping through LocalDataController queries built with SqlCondition, and
 * turns equip, unequip and favorite changes into U_AVATAR_ITEM lists for server requests.
 * ChangeAvatarItems works out these rows from the active L_USER_AVATAR row and records each newly
 * worn item per type in the static costumeItemids array. ChangeAvatarItemsApi and
 * CosutumeChangeApi start requests through the WebApiController singleton and reset that array to
 * zeros. The result callbacks (ApiResult, OnResult) are copied onto each request when it is built,
 * so they must be set before the call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using BrireFen.WebApi;

public class AvatarItemModel
{

	/// <summary>
	/// Status codes compared against STATUS: GetAvatarItemsData filters out lost and sold items,
	/// newly worn items are written as ON, and items taken off are written back as HAVE.
	/// </summary>
	public static int  AVATAR_ITEM_LOSE 	= 0;
	public static int  AVATAR_ITEM_HAVE 	= 1;
	public static int  AVATAR_ITEM_ON 		= 2;
	public static int  AVATAR_ITEM_SOLD 	= 3;
	/// <summary>
	/// Values of FAVORITE; LockAvatarItems flips an item between 1 and 0.
	/// </summary>
	public static int  AVATAR_ITEM_FAVORITE_ON 		= 1;
	public static int  AVATAR_ITEM_FAVORITE_OFF 	= 0;
	/// <summary>
	/// Values of AVATARITEMTYPE, which ChangeAvatarItems also uses directly as indexes into
	/// costumeItemids, so a type must stay within 0 to 4.
	/// </summary>
	public static int  AVATAR_ITEM_TYPE_HEAD 	= 1;
	public static int  AVATAR_ITEM_TYPE_CLOTHE 	= 2;
	public static int  AVATAR_ITEM_TYPE_LEFT 	= 3;
	public static int  AVATAR_ITEM_TYPE_RIGHT 	= 4;

	/// <summary>
	/// Per-type record of the item IDs set by the last ChangeAvatarItems call, indexed by
	/// AVATARITEMTYPE; no type constant uses slot 0. It is static, so every instance shares it, and
	/// both API senders reset it to all zeros after starting a request.
	/// </summary>
	public static  int[] costumeItemids = new int[5]{
		0,0,0,0,0,
	};
	//ユーザーAVATAR_ITEMが所持しているアバターアイテムを返す（ユーザーID）
	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> GetUserAvatarItems(int user_id) {
		
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_aititem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where ("USER_ID", user_id);
		// STATUS is passed as the string "2", the same number as AVATAR_ITEM_ON, together with
		// USER_ID.
		condition.Where ("STATUS","2");
		local_aititem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		
		// A null or empty result is logged as an error but still returned as it is, so callers
		// must handle both null and an empty list.
		if(local_aititem != null && local_aititem.Count >0)
		{
			return local_aititem;
		}else
		{
			Log4u.Log("ERROR AVATAR_ITEMS NOT FOUND", LogErrorLevel.ERROR);
		}
		
		return local_aititem;
	}


	//ユーザーAVATARが装備しているアバターアイテムを返す（ユーザーID）
	public List<BrireFen.WebApi.L_USER_AVATAR> GetUserActiveAvatar(int user_id) {
		
		List<BrireFen.WebApi.L_USER_AVATAR> local_aititem = new List<BrireFen.WebApi.L_USER_AVATAR>();
		SqlCondition condition = new SqlCondition();
		condition.Where ("USER_ID", user_id);
		List<BrireFen.WebApi.L_USER_AVATAR> local_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR> (condition);
		// Unlike the other lookups this never returns null and logs nothing: a null or empty
		// result is replaced by the fresh empty list. Only USER_ID is filtered, so every avatar
		// row of the user is returned.
		if(local_avaitem != null && local_avaitem.Count>0)
		{
			local_aititem = local_avaitem;
		}
		
		return local_aititem;
	}

	//マスタAvatarItemが所持しているアバターアイテムを返す（アバターアイテムID）
	public List<BrireFen.WebApi.M_AVATAR_ITEM> GetMasterAvatarItems(int[] item_ids) {
		List<BrireFen.WebApi.M_AVATAR_ITEM> local_aititem = new List<BrireFen.WebApi.M_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ITEM_ID",item_ids);
		
		local_aititem = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR_ITEM>(condition);
		
		if(local_aititem != null && local_aititem.Count >0)
		{
			return local_aititem;
		}else
		{
			Log4u.Log("ERROR M_AVATAR_ITEMS NOT FOUND", LogErrorLevel.ERROR);
		}
		
		return local_aititem;
	}

	//AvatarItemが所持しているアバターアイテムを返す（アバターアイテムID）
	public BrireFen.WebApi.L_USER_AVATAR_ITEM GetUserAvatarItem(int itemId) {
		
		SqlCondition condition = new SqlCondition();
		condition.Where("ID", itemId);
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_aititem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		// Fallback for a missing ID: a new, unsaved row, so callers get a non-null object and must
		// spot the miss from its field values.
		BrireFen.WebApi.L_USER_AVATAR_ITEM aititem = new BrireFen.WebApi.L_USER_AVATAR_ITEM ();
		if (local_aititem != null && local_aititem.Count > 0) {
			// ID is treated as unique; only the first matching row is returned.
			return local_aititem [0];
		}else
		{
			Log4u.Log("ERROR AVATAR_ITEM NOT FOUND id = "+itemId, LogErrorLevel.ERROR);
		}
		
		return aititem;
	}

	//NEW表示をOFFにする
	public void UpdateIsNewOff(int itemIds) {
		// Wraps the single ID in a one-element array so both overloads share one query and write
		// path.
		int[] itemIdss = new int[1]{itemIds};
		UpdateIsNewOff (itemIdss);
	}
	public void UpdateIsNewOff(int[] itemIds) {
		
		SqlCondition condition = new SqlCondition();
		condition.Where("ID", itemIds);
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_aititem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> target_aititem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM> ();
		if (local_aititem == null || local_aititem.Count < 0) {
			return ;
		}
		
		// Clears ISNEW only where it is 1 and collects just those rows, so rows already cleared
		// are not written again and nothing is written when none changed.
		foreach (BrireFen.WebApi.L_USER_AVATAR_ITEM item in	local_aititem) {
			if (item.ISNEW == 1) {
				item.ISNEW = 0;
				target_aititem.Add(item);
			}
		}
		
		if (target_aititem.Count > 0) {
			LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(target_aititem);
		}

	}

	//NEW表示をOFFにする
	public void UpdateBookIsNewOff(int itemIds) {
		int[] itemIdss = new int[1]{itemIds};
		UpdateBookIsNewOff (itemIdss);
	}
	public void UpdateBookIsNewOff(int[] itemIds) {
		
		SqlCondition condition = new SqlCondition();
		// Book rows are matched by AVATAR_ITEM_ID, the master item, not by the owned-item ID used
		// in UpdateIsNewOff, so callers pass master IDs here.
		condition.Where("AVATAR_ITEM_ID", itemIds);
		List<BrireFen.WebApi.L_USER_AVATAR_BOOK> local_aititem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>(condition);
		
		List<BrireFen.WebApi.L_USER_AVATAR_BOOK> target_aititem = new List<BrireFen.WebApi.L_USER_AVATAR_BOOK> ();
		if (local_aititem == null || local_aititem.Count < 0) {
			return ;
		}
		
		foreach (BrireFen.WebApi.L_USER_AVATAR_BOOK item in	local_aititem) {
			if (item.ISNEW == 1) {
				item.ISNEW = 0;
				target_aititem.Add(item);
			}
		}
		
		if (target_aititem.Count > 0) {
			LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>(target_aititem);
		}
		
	}

	//アバター装備アイテム代を返す（アバターアイテムID）
	public int GetAvatarItemCosts(int[] item_ids) {
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		// Sums ITEMCOST over owned-item rows whose ID is in item_ids, with no user or status
		// filter; rows costing 3 and 5 give 8.
		condition.Where("ID",item_ids);

		local_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		
		int cost = 0;
		foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM a in local_avaitem)
		{
			cost += a.ITEMCOST;
		}

		return cost;
	}
	//ユーザーが所持しているアバターアイテムを返す(アバターアイテムID)
	//有効なデータ && 存在しない && 売ったものは除く

	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> GetAvatarItems(int user_id,int[] item_ids) {
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		// Always asks for the filtered form, which drops lost and sold items.
		local_avaitem = GetAvatarItemsData(user_id,item_ids,true);
		return local_avaitem;
	}
	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> GetAvatarItemsData( int user_id,int[] item_ids,bool isExist) {
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> L_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where("ID",item_ids);
		condition.Where ("USER_ID", user_id);
		
		L_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		
		// A null or empty query result leaves the empty list, so this never returns null. With
		// isExist, rows with STATUS 0 (lost) or 3 (sold) are dropped and owned or worn rows (1 and
		// 2) stay; without it every row for the user and IDs is returned.
		if(L_avaitem != null && L_avaitem.Count > 0)
		{
			if(isExist)
			{
				foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM item in L_avaitem)
				{
					if((item.STATUS != AVATAR_ITEM_LOSE) && (item.STATUS != AVATAR_ITEM_SOLD))
					{
						local_avaitem.Add(item);
					}
				}
			}else
			{
				local_avaitem = L_avaitem;
			}

		}
		
		return local_avaitem;
		
	}


	//アバターアイテムIDとランクでアイテムを取得
	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> GetAvatarItemByAvatarItemIdRank(int avatarItemId,int rank, bool isCheck ) {
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ITEM_ID",avatarItemId);
		condition.Where("RANK",rank);
		// With isCheck only worn, non-favorite copies of the master item at that rank are
		// returned; without it every copy at that rank is, for any user and status.
		if (isCheck) {
			condition.Where ("FAVORITE",0);
			condition.Where ("STATUS",AVATAR_ITEM_ON);

		}
		local_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);

		return local_avaitem;
		
	}
	//アバターアイテムIDでアイテムを取得(複数)
	public List<BrireFen.WebApi.L_USER_AVATAR_ITEM> GetAvatarItemByAvatarItemId(int[] avatarItemIds ) {
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> local_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ITEM_ID",avatarItemIds);
		local_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		
		return local_avaitem;
		
	}

	//ユーザーが所持しているアバターアイテムを EquipmentArrangementsから チェンジしたもの	
	public List<BrireFen.WebApi.U_AVATAR_ITEM> ChangeAvatarItems( int userId,int[] itemIds, int[] OffTypes) {
	
		// The first active avatar row supplies both the character, whose target sets restrict
		// which items can be equipped, and the IDs of the items now worn.
		SqlCondition sqlCon = new SqlCondition ();
		sqlCon.Where ("USER_ID", userId);
		sqlCon.Where ("IS_ACTIVE", 1);
		List<BrireFen.WebApi.L_USER_AVATAR> user_local_avatar = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR> (sqlCon);

		List<int> cids = new List<int>();
		cids.Add(user_local_avatar[0].CHARACTERID);	
		int[] setIds = GetCharactarIdToTargetSetIds(cids); 

		List<int> avatarOffIds = new List<int>(); 
		avatarOffIds.Add(user_local_avatar[0].HAIRID);
		avatarOffIds.Add(user_local_avatar[0].CLOTHEID);
		// Hair and clothes IDs are always added; left and right slots are skipped when 0.
		if (user_local_avatar[0].LEFTID != 0) {
			avatarOffIds.Add(user_local_avatar[0].LEFTID);
		}
		if (user_local_avatar[0].RIGHTID != 0) {
			avatarOffIds.Add(user_local_avatar[0].RIGHTID);
		}
		
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> L_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		//装備しようとしているのを取得 （このタイプ消す）
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> available_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition ();
		condition.Where ("USER_ID", userId);
		condition.Where ("ID", avatarOffIds.ToArray ());
		// The owned rows of the items now worn, which are the candidates to be taken off.
		available_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM> (condition);
		
		List<BrireFen.WebApi.U_AVATAR_ITEM> u_avaitem = new List<BrireFen.WebApi.U_AVATAR_ITEM>();
		List<int> offTypes = new List<int>();
		//差し替えタイプ
		if(itemIds.Length>0)
		{   
			// Equip path: the requested items must belong to the user and to a target set of the
			// avatar's character, so items for another character are not matched.
			SqlCondition condition2 = new SqlCondition();
			condition2.Where("USER_ID",userId);
			condition2.Where ("TARGET_SET_ID",setIds);
			condition2.Where("ID",itemIds);
			L_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition2);
			
			//現在装備中の、装備品のタイプを格納しておく（offtypeの処理）
			if(L_avaitem != null && L_avaitem.Count >0)
			{
				foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM item in L_avaitem)
				{
					offTypes.Add(item.AVATARITEMTYPE);
				}
			}
			
			if(L_avaitem != null && L_avaitem.Count > 0 && available_avaitem != null && available_avaitem.Count>0)
			{
				foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM item in L_avaitem)
				{
					
					// i tracks the position in available_avaitem and picks the OffTypes entry at
					// the same position; past the end of OffTypes the extra type is 0, which
					// equals no type constant.
					int i = 0;
					foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM aitem in available_avaitem)
					{
						
						int increment = 0;
						if(OffTypes.Length > i)
						{
							increment = OffTypes[i];
						}else
						{
							increment = 0;
						}
						
						// A worn item is taken off when it has the new item's type or the OffTypes
						// entry at its position names its type, but not when it is the item being
						// equipped. Example: wearing clothes 10 (type 2) and equipping clothes 20
						// adds 10 as HAVE and clears slot 2, then adds 20 as ON and sets slot 2 to
						// 20.
						if(item.AVATARITEMTYPE == aitem.AVATARITEMTYPE || increment == aitem.AVATARITEMTYPE)
						{
							if(item.ID != aitem.ID)
							{
							
								BrireFen.WebApi.U_AVATAR_ITEM uaitem = new BrireFen.WebApi.U_AVATAR_ITEM();
								uaitem.ID = aitem.ID;
								uaitem.USERID = aitem.USERID;
								uaitem.AVATARITEMID  = aitem.AVATARITEMID;
								uaitem.TARGETSETID  = aitem.TARGETSETID;
								uaitem.STATUS = AVATAR_ITEM_HAVE;
								uaitem.RANK  = aitem.RANK;
								uaitem.FAVORITE  = aitem.FAVORITE;
								uaitem.ITEMCOST  = aitem.ITEMCOST;
								uaitem.ENABLE  = aitem.ENABLE;
								uaitem.INSDATE  = aitem.INSDATE;
								uaitem.UPDDATE  = aitem.UPDDATE;
								u_avaitem.Add(uaitem);

								costumeItemids[aitem.AVATARITEMTYPE] = 0;
							}

						
						}
						i++;
					}
					
					// The requested item is always added as ON after its take-off rows, so its ID
					// is what remains in costumeItemids for its type.
					BrireFen.WebApi.U_AVATAR_ITEM u_item = new BrireFen.WebApi.U_AVATAR_ITEM();
					u_item.ID = item.ID;
					u_item.USERID = item.USERID;
					u_item.AVATARITEMID  = item.AVATARITEMID;
					u_item.TARGETSETID  = item.TARGETSETID;
					u_item.RANK  = item.RANK;
					u_item.FAVORITE  = item.FAVORITE;
					u_item.ITEMCOST  = item.ITEMCOST;
					u_item.ENABLE  = item.ENABLE;
					u_item.INSDATE  = item.INSDATE;
					u_item.UPDDATE  = item.UPDDATE;
					u_item.STATUS = AVATAR_ITEM_ON;
					u_avaitem.Add (u_item);

					
					costumeItemids[item.AVATARITEMTYPE] = item.ID;
				}
			}
		}else
		{
			//アイテムを外すだけのタイプだよ
			if(available_avaitem != null && available_avaitem.Count > 0 && OffTypes.Length>0)
			{
				// Unequip-only path: each worn item whose type appears in OffTypes is written back
				// as HAVE and its slot cleared. Example: OffTypes {3} while wearing left item 7
				// yields one row for 7 with STATUS 1.
				foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM aitem in available_avaitem)
				{
					foreach(int otypes in OffTypes)
					{
						if(otypes == aitem.AVATARITEMTYPE)
						{
							BrireFen.WebApi.U_AVATAR_ITEM uaitem = new BrireFen.WebApi.U_AVATAR_ITEM();
							uaitem.ID = aitem.ID;
							uaitem.USERID = aitem.USERID;
							uaitem.AVATARITEMID  = aitem.AVATARITEMID;
							uaitem.TARGETSETID  = aitem.TARGETSETID;
							uaitem.STATUS = AVATAR_ITEM_HAVE;
							uaitem.RANK  = aitem.RANK;
							uaitem.FAVORITE  = aitem.FAVORITE;
							uaitem.ITEMCOST  = aitem.ITEMCOST;
							uaitem.ENABLE  = aitem.ENABLE;
							uaitem.INSDATE  = aitem.INSDATE;
							uaitem.UPDDATE  = aitem.UPDDATE;
							u_avaitem.Add(uaitem);
							
							costumeItemids[aitem.AVATARITEMTYPE] = 0;
						}
					}
					
				}
			}
		}
		
		Log4u.Log("@@@@@@@@@@@@ " + u_avaitem, LogErrorLevel.DEBUG);
		
		// Local data is not written here; only the returned rows and costumeItemids reflect the
		// change.
		return u_avaitem;
	}

	//ターゲットセットIdからCharactarIdを返す Unity上でのみ有効
	public static int[] GetTargetSetIdToCharacterIds(int[] targetSetIds) {
		// Queries each target set on its own and appends every nonzero CHARACTERID, so a character
		// in several sets appears more than once, in the order of targetSetIds.
		List<int> charactarIds = new List<int>();
		foreach(int tsid in targetSetIds)
		{
			SqlCondition condition = new SqlCondition();
			condition.Where("TARGET_SET_ID",tsid);
			List<BrireFen.WebApi.M_TARGET_CHARACTER> m_tcharacter = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_CHARACTER>(condition);
			if(m_tcharacter.Count >0)
			{
				foreach(BrireFen.WebApi.M_TARGET_CHARACTER mtc in m_tcharacter)
				{
					if(mtc.CHARACTERID != 0)
					{
						// Only rows that have a character add their CHARACTERID to the result.
						charactarIds.Add(mtc.CHARACTERID);
					}
				}
			}
			
		}

		return charactarIds.ToArray ();
	}

	//charactarIdから、ターゲットセットIdを返す Unity上でのみ有効
	public static int[] GetCharactarIdToTargetSetIds(List<int> characterIds) {
		List<int> targetSetIds = new List<int>();

		SqlCondition condition = new SqlCondition();
		// One query for all characters, grouped by TARGET_SET_ID so each set appears once even
		// when several characters share it.
		condition.Where("CHARACTER_ID",characterIds.ToArray());
		condition.GroupBy ("TARGET_SET_ID");
		List<BrireFen.WebApi.M_TARGET_CHARACTER> m_tcharacter = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_CHARACTER>(condition);
		if(m_tcharacter.Count >0)
		{
			foreach(BrireFen.WebApi.M_TARGET_CHARACTER mtc in m_tcharacter)
			{
				targetSetIds.Add(mtc.TARGETSETID);
			}
		}
		
		

	
		return targetSetIds.ToArray ();
	}


	//アイテムをLOCKする・解除
	public Action OnResult;
	public BrireFen.WebApi.ChangeCostumeAPIController changeCostumeAPIController;
	public Action ApiResult;
	public void LockAvatarItems(int userId,int itemId, Action callback) {
		// Stored first because ChangeAvatarItemsApi hands ApiResult to the request; if no row
		// matches, nothing is sent and the callback is never called.
		ApiResult = callback;
		List<BrireFen.WebApi.L_USER_AVATAR_ITEM> L_avaitem = new List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();
		SqlCondition condition = new SqlCondition();
		condition.Where("USER_ID",userId);
		condition.Where ("ID",itemId);
		L_avaitem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition);
		List<BrireFen.WebApi.U_AVATAR_ITEM> u_avaitem = new List<BrireFen.WebApi.U_AVATAR_ITEM>();
		if(L_avaitem != null && L_avaitem.Count > 0)
		{
			foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM item in L_avaitem)
			{
				BrireFen.WebApi.U_AVATAR_ITEM u_item = new BrireFen.WebApi.U_AVATAR_ITEM();
				u_item.ID = item.ID;
				u_item.USERID = item.USERID;
				u_item.AVATARITEMID  = item.AVATARITEMID;
				u_item.TARGETSETID  = item.TARGETSETID;
				u_item.STATUS = item.STATUS;
				u_item.RANK  = item.RANK;
				u_item.ITEMCOST  = item.ITEMCOST;
				u_item.ENABLE  = item.ENABLE;
				u_item.INSDATE  = item.INSDATE;
				u_item.UPDDATE  = item.UPDDATE;
				// FAVORITE 1 becomes 0 and any other value becomes 1; only the copy sent to the
				// server changes, not the local row.
				if(item.FAVORITE == 1)
				{
					u_item.FAVORITE = 0;
				}else
				{
					u_item.FAVORITE = 1;
				}
				u_avaitem.Add(u_item);
			}

			//api渡し
			ChangeAvatarItemsApi(u_avaitem);
		}
		
		
	}
	public void ChangeAvatarItemsApi(List<BrireFen.WebApi.U_AVATAR_ITEM> data){
		
		BrireFen.WebApi.ChangeUserAvatarItemAPIController api = new BrireFen.WebApi.ChangeUserAvatarItemAPIController(data);
		
		// costumeItemids is cleared right after the request starts, not when its result arrives.
		api.RequestMethod = ApiResult;
		
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(api);

		costumeItemids = new int[5]{
			0,0,0,0,0,
		};
	}

	//衣装情の着せ替え
	public void CosutumeChangeApi(List<BrireFen.WebApi.U_AVATAR> uAvatar ,List<BrireFen.WebApi.U_AVATAR_ITEM> uAvatarItem){
		changeCostumeAPIController = new BrireFen.WebApi.ChangeCostumeAPIController(uAvatar,uAvatarItem);
		
		// OnResult is read at this moment, so it must be set before the call; the controller stays
		// reachable through changeCostumeAPIController.
		changeCostumeAPIController.RequestMethod = OnResult;
		
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(changeCostumeAPIController);
		
		costumeItemids = new int[5]{
			0,0,0,0,0,
		};
	}




	//ローカルデータにアバターアイテムを格納する
	public void RegistAvatarItem(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> datas) {
		// Delegates with an empty book list, so only item rows are stored.
		RegistAvatarItem (datas, new List<BrireFen.WebApi.L_USER_AVATAR_BOOK>());
	}

	//ローカルデータにアバターアイテムを格納する
	public void RegistAvatarItem(List<BrireFen.WebApi.L_USER_AVATAR_ITEM> datas,List<BrireFen.WebApi.L_USER_AVATAR_BOOK> books) {
		// Each list is written only when it has rows; neither may be null, since Count is read
		// first.
		if (datas.Count > 0) {
			LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR_ITEM> (datas);
		}
		if (books.Count > 0) {
			LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR_BOOK> (books);
		}
	}

}
