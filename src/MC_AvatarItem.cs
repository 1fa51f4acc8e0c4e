/*
 * A data-access helper for costume items, stored avatars and avatar materials. It reads and writes
 * rows through the MC_LocalData singleton using column filters combined with AND, and mirrors some
 * tables into MC_GameData. Start and the two target-set lookups fill a cache of target character
 * rows from MC_GameData when it has rows, and otherwise from local storage. ChangeAvatarItems is
 * the central routine: it takes a character's current outfit and the requested item ids, and works
 * out which worn items come off and which go on. It returns these as U_AVATAR_ITEM records with
 * STATUS set to AVATAR_ITEM_HAVE or AVATAR_ITEM_ON, and records the worn ids by item type in
 * costumeItemids. The IsNewOff methods clear new flags and save the whole table back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class MC_AvatarItem : MonoBehaviour
{
    /// <summary>
    /// 服が???た?態
    /// </summary>
    public int AVATAR_ITEM_LOSE;
    /// <summary>
    /// お?み服のお気に?り解除
    /// </summary>
    public int AVATAR_ITEM_FAVORITE_OFF;
    /// <summary>
    /// 服を持っ?いる
    /// </summary>
    public int AVATAR_ITEM_HAVE = 1;
    /// <summary>
    /// 服を装備している
    /// </summary>
    public int AVATAR_ITEM_ON = 2;
    /// <summary>
    /// 服が売却された?態
    /// </summary>
    public int AVATAR_ITEM_SOLD = 3;
    /// <summary>
    /// お?み服をお気に?り?定する
    /// </summary>
    public int AVATAR_ITEM_FAVORITE_ON = 1;

    /// <summary>
    /// Head
    /// </summary>
    public int AVATAR_ITEM_TYPE_HEAD = 1;
    /// <summary>
    /// body
    /// </summary>
    public int AVATAR_ITEM_TYPE_CLOTHE = 2;
    /// <summary>
    /// Weapon_L
    /// </summary>
    public int AVATAR_ITEM_TYPE_LEFT = 3;
    /// <summary>
    /// Weapon_R
    /// </summary>
    public int AVATAR_ITEM_TYPE_RIGHT = 4;

    /// <summary>
    /// Worn item ids indexed directly by AVATAR_ITEM_TYPE, so types 1 to 4 fit in five slots.
    /// ChangeAvatarItems rebuilds it as all zeros on every call.
    /// </summary>
    public int[] costumeItemids = new int[5];

    /// <summary>
    /// Cached target character rows linking CHARACTER_ID to TARGET_SET_ID; Start and the two
    /// target-set lookups refresh it.
    /// </summary>
    private List<M_TARGET_CHARACTER> mTargetCharacters = new List<M_TARGET_CHARACTER>();
    /// <summary>
    /// Holds the last result of GetUserAvatarItems.
    /// </summary>
    private List<L_USER_AVATAR_ITEM> activeItems = new List<L_USER_AVATAR_ITEM>();
    /// <summary>
    /// The full user item table as last loaded by Start or GetUserAvatarItem.
    /// </summary>
    private List<L_USER_AVATAR_ITEM> items = new List<L_USER_AVATAR_ITEM>();

    // Use this for initialization
    void Start()
    {
        // MC_GameData's list is used only when it is non-null and non-empty; otherwise every row
        // is loaded from local storage with no filter.
        if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter != null)
        {
            if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter.Count > 0)
                mTargetCharacters = Singleton<MC_GameData>.getInstance.listM_TargetCharacter;
            else
                mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null,MC_LocalData.E_CONDITION.AND);
        }
        else
        {
            mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null, MC_LocalData.E_CONDITION.AND);
        }
        if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem != null)
        {
            if (Singleton<MC_GameData>.getInstance.listL_UserAvatarItem.Count > 0)
                items = Singleton<MC_GameData>.getInstance.listL_UserAvatarItem;
            else
                items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        }
        else
        {
            items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        }
    }

    /// <summary>
    /// Returns this user's items whose STATUS matches the string "2", and also keeps them in
    /// activeItems. The result may be empty.
    /// </summary>
    public List<L_USER_AVATAR_ITEM> GetUserAvatarItems(int user_id)
    {
        var dicParam = new Dictionary<string, object>();
        dicParam.Add("USER_ID", user_id);
        dicParam.Add("STATUS", "2");
        activeItems = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(dicParam, MC_LocalData.E_CONDITION.AND);
        if (activeItems != null && activeItems.Count > 0)
        {
            return activeItems;
        }
        return activeItems;
    }

    /// <summary>
    /// Runs one AVATAR_ITEM_ID query per id and joins the master rows in id order. Duplicate ids
    /// give duplicate rows, and an empty array gives an empty list.
    /// </summary>
    public List<M_AVATAR_ITEM> GetMasterAvatarItems(int[] item_ids)
    {
        List<M_AVATAR_ITEM> masters = new List<M_AVATAR_ITEM>();
        List<M_AVATAR_ITEM> master = new List<M_AVATAR_ITEM>();
        for (int i = 0; i < item_ids.Length; i++)
        {
            var dicParam = new Dictionary<string, object>();
            dicParam.Add("AVATAR_ITEM_ID", item_ids[i]);
            master = Singleton<MC_LocalData>.getInstance.loadData<M_AVATAR_ITEM>(dicParam, MC_LocalData.E_CONDITION.AND);
            foreach (M_AVATAR_ITEM data in master)
            {
                masters.Add(data);
            }
        }


        return masters;
    }

    public L_USER_AVATAR_ITEM GetUserAvatarItem(int itemId)
    {
        // When no row matches, this new default item is returned instead of null, so callers get
        // an object with default fields.
        L_USER_AVATAR_ITEM item = new L_USER_AVATAR_ITEM();
        // Reloads the whole table into the items field, replacing what Start loaded, then returns
        // the first row whose ID matches.
        items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].ID == itemId)
            {
                return items[i];
            }
        }
        return item;
    }

    /// <summary>
    /// Sums ITEM_COST over every row matched by ID for each id. For example, ids {5, 5} where row 5
    /// costs 100 give 200, and unknown ids add nothing.
    /// </summary>
    public int GetAvatarItemCosts(int[] item_ids)
    {
        int total_cost = 0;
        for (int i = 0; i < item_ids.Length; i++)
        {
            List<L_USER_AVATAR_ITEM> items = new List<L_USER_AVATAR_ITEM>();
            var dicParam = new Dictionary<string, object>();
            dicParam.Add("ID", item_ids[i]);
            items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(dicParam, MC_LocalData.E_CONDITION.AND);
            foreach (L_USER_AVATAR_ITEM item in items)
            {
                total_cost += item.ITEM_COST;
            }
        }
        return total_cost;
    }

    /// <summary>
    /// Builds the status changes for swapping costume pieces on one character. itemIds are user
    /// item ids to put on and OffTypes are item types to take off. Nothing is saved here; only the
    /// returned records and costumeItemids change.
    /// </summary>
    public List<U_AVATAR_ITEM> ChangeAvatarItems(int userId, int characterId, int[] itemIds, int[] OffTypes)
    {
        var dicParam = new Dictionary<string, object>();
        dicParam.Add("USER_ID", userId);
        dicParam.Add("CHARACTER_ID", characterId);

        // Expects at least one avatar row for this user and character, since data[0] is read
        // without a check. Only that first row is used.
        List<L_USER_AVATAR> data = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(dicParam, MC_LocalData.E_CONDITION.AND);
        List<int> characterIds = new List<int>();
        characterIds.Add(data[0].CHARACTER_ID);
        // The allowed target sets come from that avatar row's own CHARACTER_ID.
        int[] targetSetIds = this.GetCharactarIdToTargetSetIds(characterIds);

        List<int> avatarItemIds = new List<int>();
        // Hair and clothes ids are always included; left and right ids are added only when
        // non-zero.
        avatarItemIds.Add(data[0].HAIR_ID);
        avatarItemIds.Add(data[0].CLOTHE_ID);
        if (data[0].LEFT_ID != 0)
        {
            avatarItemIds.Add(data[0].LEFT_ID);
        }
        if (data[0].RIGHT_ID != 0)
        {
            avatarItemIds.Add(data[0].RIGHT_ID);
        }
        List<L_USER_AVATAR_ITEM> itemsAll = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        List<L_USER_AVATAR_ITEM> changeItem = new List<L_USER_AVATAR_ITEM>();
        List<L_USER_AVATAR_ITEM> currentItems = new List<L_USER_AVATAR_ITEM>();
        // The reset means the array reflects only this call: a current item that is neither
        // changed nor taken off leaves its slot at 0.
        costumeItemids = new int[5];
        // currentItems follows the order of avatarItemIds (hair, clothes, left, right) for ids
        // found in the table. An id with no row is skipped, which shifts the positions after it.
        for (int i = 0; i < avatarItemIds.Count; i++)
        {
            for (int j = 0; j < itemsAll.Count; j++)
            {
                if (itemsAll[j].ID == avatarItemIds[i])
                {

                    currentItems.Add(itemsAll[j]);
                }
            }
        }

        List<U_AVATAR_ITEM> results = new List<U_AVATAR_ITEM>();

        List<int> itemTypes = new List<int>();

        if (itemIds.Length > 0)
        {
            // targetSetIds holds distinct values, so each matching row is added once per requested
            // id. Ids whose row lies outside the character's target sets are dropped without
            // notice.
            for (int i = 0; i < itemIds.Length; i++)
            {
                for (int j = 0; j < targetSetIds.Length; j++)
                {
                    for (int k = 0; k < itemsAll.Count; k++)
                    {
                        if (itemsAll[k].TARGET_SET_ID == targetSetIds[j] && itemsAll[k].ID == itemIds[i])
                        {
                            changeItem.Add(itemsAll[k]);
                        }
                    }
                }
            }
            if (changeItem != null && changeItem.Count > 0)
            {
                foreach (L_USER_AVATAR_ITEM item in changeItem)
                {
                    itemTypes.Add(item.AVATAR_ITEM_TYPE);
                }
            }
            // If no current items were found, the requested items produce no records at all.
            if (changeItem != null && changeItem.Count > 0 && currentItems != null && currentItems.Count > 0)
            {
                for (int i = 0; i < changeItem.Count; i++)
                {
                    int k = 0;
                    // k is the position within currentItems, and OffTypes[k] is compared only with
                    // the k-th current item, not with the whole list.
                    foreach (L_USER_AVATAR_ITEM item in currentItems)
                    {
                        int offid = 0;
                        // A position past the end of OffTypes uses 0, which matches a current item
                        // only if that item's type is 0.
                        if (OffTypes.Length > k)
                        {
                            offid = OffTypes[k];
                        }
                        else
                        {
                            offid = 0;
                        }
                        // Example: wearing hair 10 (type 1) and clothes 11 (type 2) and requesting
                        // clothes 20. Hair does not match type 2, clothes does, so clothes 11 gets
                        // an off record and slot 2 is set to 0, then 20 is put on.
                        if (changeItem[i].AVATAR_ITEM_TYPE == item.AVATAR_ITEM_TYPE || offid == item.AVATAR_ITEM_TYPE)
                        {
                            // Requesting an item that is already worn produces no off record, only
                            // the on record below.
                            if (changeItem[i].ID != item.ID)
                            {
                                U_AVATAR_ITEM itemoff = new U_AVATAR_ITEM();
                                itemoff.ID = item.ID;
                                itemoff.USER_ID = item.USER_ID;
                                itemoff.AVATAR_ITEM_ID = item.AVATAR_ITEM_ID;
                                itemoff.TARGET_SET_ID = item.TARGET_SET_ID;
                                itemoff.STATUS = AVATAR_ITEM_HAVE;
                                itemoff.RANK = item.RANK;
                                itemoff.FAVORITE = item.FAVORITE;
                                itemoff.ITEM_COST = item.ITEM_COST;
                                itemoff.ENABLE = item.ENABLE;
                                itemoff.INS_DATE = item.INS_DATE;
                                itemoff.UPD_DATE = item.UPD_DATE;
                                results.Add(itemoff);
                                // The off check runs once per requested item, so with two
                                // requested items a current item matched through OffTypes gets an
                                // off record from each pass.
                                costumeItemids[item.AVATAR_ITEM_TYPE] = 0;
                            }
                        }
                        k += 1;
                    }
                    // Each kept request yields an ON record copied field by field from its stored
                    // row, and its id is written to its type's slot.
                    U_AVATAR_ITEM itemnew = new U_AVATAR_ITEM();
                    itemnew.ID = changeItem[i].ID;
                    itemnew.USER_ID = changeItem[i].USER_ID;
                    itemnew.AVATAR_ITEM_ID = changeItem[i].AVATAR_ITEM_ID;
                    itemnew.TARGET_SET_ID = changeItem[i].TARGET_SET_ID;
                    itemnew.RANK = changeItem[i].RANK;
                    itemnew.FAVORITE = changeItem[i].FAVORITE;
                    itemnew.ITEM_COST = changeItem[i].ITEM_COST;
                    itemnew.ENABLE = changeItem[i].ENABLE;
                    itemnew.INS_DATE = changeItem[i].INS_DATE;
                    itemnew.UPD_DATE = changeItem[i].UPD_DATE;
                    itemnew.STATUS = AVATAR_ITEM_ON;
                    results.Add(itemnew);
                    costumeItemids[changeItem[i].AVATAR_ITEM_TYPE] = changeItem[i].ID;
                }
            }

        }
        else
        {
            // With no items requested, each current item whose type appears anywhere in OffTypes
            // gets an off record. Here OffTypes is matched by value, not by position.
            if (currentItems != null && currentItems.Count > 0 && OffTypes.Length > 0)
            {
                foreach (L_USER_AVATAR_ITEM item in currentItems)
                {
                    foreach (int offid in OffTypes)
                    {
                        if (offid == item.AVATAR_ITEM_TYPE)
                        {
                            U_AVATAR_ITEM itemoff = new U_AVATAR_ITEM();
                            itemoff.ID = item.ID;
                            itemoff.USER_ID = item.USER_ID;
                            itemoff.AVATAR_ITEM_ID = item.AVATAR_ITEM_ID;
                            itemoff.TARGET_SET_ID = item.TARGET_SET_ID;
                            itemoff.STATUS = AVATAR_ITEM_HAVE;
                            itemoff.RANK = item.RANK;
                            itemoff.FAVORITE = item.FAVORITE;
                            itemoff.ITEM_COST = item.ITEM_COST;
                            itemoff.ENABLE = item.ENABLE;
                            itemoff.INS_DATE = item.INS_DATE;
                            itemoff.UPD_DATE = item.UPD_DATE;
                            results.Add(itemoff);
                            costumeItemids[item.AVATAR_ITEM_TYPE] = 0;
                        }
                    }
                }
            }
        }

        // The list is empty when nothing matched or nothing needed changing.
        return results;
    }

    public void RegistAvatarItem(List<L_USER_AVATAR_ITEM> datas)
    {
        // Passes an empty book list, so only the item table is written.
        RegistAvatarItem(datas, new List<L_USER_AVATAR_BOOK>());
    }

    public void RegistAvatarItem(List<L_USER_AVATAR_ITEM> datas, List<L_USER_AVATAR_BOOK> books)
    {
        // Each table is written only when its list is non-null and non-empty, so null or empty
        // input saves nothing.
        if (datas != null && datas.Count > 0)
        {
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(datas);
        }
        if (books != null && books.Count > 0)
        {
            Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(books);
        }
    }

    /// <summary>
    /// Finds the user's avatars that wear avatarItemId in the slot picked by itemType (1 HAIR_ID, 2
    /// CLOTHE_ID, 3 LEFT_ID, 4 RIGHT_ID). Any other type adds no item filter, so all of the user's
    /// avatars are returned.
    /// </summary>
    public List<L_USER_AVATAR> GetUserAvatars(int user_id, int avatarItemId, int itemType)
    {
        var dicParam = new Dictionary<string, object>();
        dicParam.Add("USER_ID", user_id);
        if (itemType == 1)
            dicParam.Add("HAIR_ID", avatarItemId);
        else if (itemType == 2)
            dicParam.Add("CLOTHE_ID", avatarItemId);
        else if (itemType == 3)
            dicParam.Add("LEFT_ID", avatarItemId);
        else if (itemType == 4)
            dicParam.Add("RIGHT_ID", avatarItemId);
        List<L_USER_AVATAR> data = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(dicParam, MC_LocalData.E_CONDITION.AND);
        return data;
    }

    public List<L_USER_AVATAR_ITEM> GetAvatarItemByAvatarItemIdRank(int avatarItemId, int rank, bool isCheck)
    {
        List<L_USER_AVATAR_ITEM> itemDatas = new List<L_USER_AVATAR_ITEM>();
        var dicParam = new Dictionary<string, object>();
        dicParam.Add("AVATAR_ITEM_ID", avatarItemId);
        dicParam.Add("RANK", rank);
        // With isCheck, only rows with FAVORITE 0 and STATUS 2 (the AVATAR_ITEM_ON value) match;
        // without it, favorite and status are not filtered.
        if(isCheck){
            dicParam.Add("FAVORITE", 0);
            dicParam.Add("STATUS", 2);
        }
        itemDatas = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(dicParam, MC_LocalData.E_CONDITION.AND);
        return itemDatas;
    }


    /// <summary>
    /// Runs one MATERIAL_ID query per id and joins the rows in id order; an empty array yields an
    /// empty list.
    /// </summary>
    public List<L_USER_AVATAR_MATERIAL> GetUserAvatarMaterials(int[] materialIds)
    {
        List<L_USER_AVATAR_MATERIAL> datas = new List<L_USER_AVATAR_MATERIAL>();
        List<L_USER_AVATAR_MATERIAL> data = new List<L_USER_AVATAR_MATERIAL>();
        for (int i = 0; i < materialIds.Length; i++)
        {
            var dicParam = new Dictionary<string, object>();
            dicParam.Add("MATERIAL_ID", materialIds[i]);
            data = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_MATERIAL>(dicParam, MC_LocalData.E_CONDITION.AND);
            foreach (L_USER_AVATAR_MATERIAL data2 in data)
            {
                datas.Add(data2);
            }
        }
        if (datas != null && datas.Count > 0)
        {
            return datas;
        }
        return datas;
    }

    public L_USER_AVATAR GetUserActiveAvatar(int user_id)
    {
        L_USER_AVATAR avatar = null;
        // Active means IS_ACTIVE 1, and id 0 adds no ID filter.
        avatar = GetUserAvatar(user_id, 1, 0);
        return avatar;
    }

    /// <summary>
    /// Get the user's avatar, optionally filtered by active status and ID
    /// </summary>
    /// <param name="user_id">User_id</param>
    /// <param name="status">status 1 = IS_ACTIVE</param>
    public L_USER_AVATAR GetUserAvatar(int user_id, int status, int id)
    {
        L_USER_AVATAR avatar = null;
        var dicParam = new Dictionary<string, object>();
        dicParam.Add("USER_ID", user_id);
        // A zero status or id leaves that filter out, so GetUserAvatar(u, 0, 0) matches every
        // avatar of user u.
        if (status != 0)
            dicParam.Add("IS_ACTIVE", status);
        if (id != 0)
            dicParam.Add("ID", id);
        List<L_USER_AVATAR> datas = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(dicParam, MC_LocalData.E_CONDITION.AND);
        if (datas != null && datas.Count > 0)
        {
            // When several rows match, the last row from storage is kept; null is returned when
            // none match.
            foreach (L_USER_AVATAR data in datas)
            {
                avatar = data;
            }
        }
        return avatar;
    }

    /// <summary>
    /// Maps character ids to their distinct target set ids in order of first appearance. For
    /// example, rows (7→100), (7→101), (8→100) with input {7, 8} give {100, 101}.
    /// </summary>
    public int[] GetCharactarIdToTargetSetIds(List<int> characterIds)
    {
        List<int> targetSetIds = new List<int>();
        if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter != null)
        {
            // Local storage is reloaded only while the cache is empty. When MC_GameData has no
            // rows, a cache filled by an earlier call is reused as is.
            if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter.Count > 0)
                mTargetCharacters = Singleton<MC_GameData>.getInstance.listM_TargetCharacter;
            else if (mTargetCharacters != null && mTargetCharacters.Count == 0)
                mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null,MC_LocalData.E_CONDITION.AND);
        }
        else if (mTargetCharacters != null && mTargetCharacters.Count == 0)
        {
            mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null, MC_LocalData.E_CONDITION.AND);
        }

        for (int i = 0; i < characterIds.Count; i++)
        {
            for (int j = 0; j < mTargetCharacters.Count; j++)
            {
                if (characterIds[i] == mTargetCharacters[j].CHARACTER_ID && !targetSetIds.Contains(mTargetCharacters[j].TARGET_SET_ID))
                {
                    targetSetIds.Add(mTargetCharacters[j].TARGET_SET_ID);
                }
            }
        }
        return targetSetIds.ToArray();
    }


    /// <summary>
    /// The reverse of GetCharactarIdToTargetSetIds, with the same cache refresh. For example, input
    /// {100} with rows (7→100), (0→100), (8→100) gives {7, 8}.
    /// </summary>
    public int[] GetTargetSetIdToCharacterIds(int[] targetSetIds)
    {
        List<int> characterIds = new List<int>();
        if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter != null)
        {
            if (Singleton<MC_GameData>.getInstance.listM_TargetCharacter.Count > 0)
                mTargetCharacters = Singleton<MC_GameData>.getInstance.listM_TargetCharacter;
            else if (mTargetCharacters != null && mTargetCharacters.Count == 0)
                mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null,MC_LocalData.E_CONDITION.AND);
        }
        else if (mTargetCharacters != null && mTargetCharacters.Count == 0)
        {
            mTargetCharacters = Singleton<MC_LocalData>.getInstance.loadData<M_TARGET_CHARACTER>(null, MC_LocalData.E_CONDITION.AND);
        }

        for (int i = 0; i < targetSetIds.Length; i++)
        {
            for (int j = 0; j < mTargetCharacters.Count; j++)
            {
                // Rows with CHARACTER_ID 0 are skipped, and the result collects CHARACTER_ID,
                // with duplicates removed.
                if (mTargetCharacters[j].CHARACTER_ID != 0 
                    && targetSetIds[i] == mTargetCharacters[j].TARGET_SET_ID 
                    && ! characterIds.Contains(mTargetCharacters[j].CHARACTER_ID)
                    )
                {
                    characterIds.Add(mTargetCharacters[j].CHARACTER_ID);
                }
            }
        }
        return characterIds.ToArray();
    }

    public List<L_USER_AVATAR_ITEM> GetAvatarItemsData(int user_id, int[] item_ids, bool isExist)
    {
        List<L_USER_AVATAR_ITEM> results = new List<L_USER_AVATAR_ITEM>();
        List<L_USER_AVATAR_ITEM> items2 = new List<L_USER_AVATAR_ITEM>();
        // The whole item table is loaded once, then each requested id collects the rows with that
        // ID owned by user_id.
        List<L_USER_AVATAR_ITEM> items3 = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        for (int i = 0; i < item_ids.Length; i++)
        {
            items2 = new List<L_USER_AVATAR_ITEM>();
            for (int j = 0; j < items3.Count; j++)
            {
                if (items3[j].ID == item_ids[i] && items3[j].USER_ID == user_id)
                {
                    items2.Add(items3[j]);
                }
            }
            if (items2 != null && items2.Count > 0)
            {
                // With isExist, rows whose STATUS equals AVATAR_ITEM_LOSE or AVATAR_ITEM_SOLD (3)
                // are left out.
                if (isExist)
                {
                    foreach (L_USER_AVATAR_ITEM item in items2)
                    {
                        if (item.STATUS != AVATAR_ITEM_LOSE && item.STATUS != AVATAR_ITEM_SOLD)
                        {
                            results.Add(item);
                        }
                    }
                }
                else
                {
                    // Without isExist, every matching row is added and results accumulate across
                    // ids.
                    results.AddRange(items2);
                }
            }
        }
        return results;
    }

    public void UpdateIsNewOff(int itemIds)
    {
        // Wraps the single id in an array for the overload below.
        int[] itemIds2 = new int[] { itemIds };
        this.UpdateIsNewOff(itemIds2);
    }

    public void UpdateIsNewOff(int[] itemIds)
    {
        List<L_USER_AVATAR_ITEM> items = new List<L_USER_AVATAR_ITEM>();
        items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
        // Clears IS_NEW on the first row with each ID. Rows with IS_NEW values other than 1 are
        // left alone, and ids with no row change nothing.
        for (int i = 0; i < itemIds.Length; i++)
        {
            for (int j = 0; j < items.Count; j++)
            {
                if (itemIds[i] == items[j].ID)
                {
                    if (items[j].IS_NEW == 1)
                    {
                        items[j].IS_NEW = 0;
                    }
                    break;
                }
            }
        }
        // The whole table, changed or not, replaces MC_GameData's cached list and is saved back.
        Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = items;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(items);
    }

    public void UpdateBookIsNewOff(int itemIds)
    {
        int[] itemIds2 = new int[] { itemIds };
        this.UpdateBookIsNewOff(itemIds2);
    }

    public void UpdateBookIsNewOff(int[] itemIds)
    {
        // Works like UpdateIsNewOff but on book rows matched by AVATAR_ITEM_ID, and the result
        // replaces MC_GameData's book list.
        List<L_USER_AVATAR_BOOK> items = new List<L_USER_AVATAR_BOOK>();
        items = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>(null, MC_LocalData.E_CONDITION.AND);
        for (int i = 0; i < itemIds.Length; i++)
        {
            // The inner loop breaks at the first AVATAR_ITEM_ID match, so only one book row per id
            // is cleared.
            for (int j = 0; j < items.Count; j++)
            {
                if (itemIds[i] == items[j].AVATAR_ITEM_ID)
                {
                    if (items[j].IS_NEW == 1)
                    {
                        items[j].IS_NEW = 0;
                    }
                    break;
                }
            }
        }
        Singleton<MC_GameData>.getInstance.listL_UserAvatarBook = items;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_BOOK>(items);
    }

    public void AvatarUpdateIsNewOff(int avatarId)
    {
        // Clears IS_NEW only on the first avatar row with this AVATAR_ID, then writes the full
        // avatar table back to MC_GameData and local storage.
        List<L_USER_AVATAR> datas = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(null, MC_LocalData.E_CONDITION.AND);
        for (int j = 0; j < datas.Count; j++)
        {
            if (avatarId == datas[j].AVATAR_ID)
            {
                if (datas[j].IS_NEW == 1)
                {
                    datas[j].IS_NEW = 0;
                }
                break;
            }
        }
        Singleton<MC_GameData>.getInstance.listL_UserAvatar = datas;
        Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR>(datas);
    }
}
