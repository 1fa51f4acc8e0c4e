/*
 * Reads avatar rows from the local database through LocalDataController and turns them into
 * U_AVATAR payloads for the character-change API. User and master avatars are looked up with
 * SqlCondition filters, and single-row lookups keep the last row the query returns. Switching
 * avatars sets IS_ACTIVE on the fetched rows, converts them to U_AVATAR and starts a
 * ChangeCharacterAPIController through the WebApiController singleton. The request's callback is
 * whatever OnResult holds at that moment. SetData is called only from UpdateIsNewOff and
 * RegistAvatar; the payload builders write nothing back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;
using UnityEngine;

public class AvatarModel
{
	//status(Enable) enum
	private const int AVATAR_STATUS_NON = 0;
	private const int AVATAR_STATUS_ACTIVE = 1;
	
	/// <summary>
	/// Handed to the API controller in ChangeAvatarApi. It is read when the request is built, so
	/// assign it before calling ChangeUserAvatarSet(user_id, newId).
	/// </summary>
	public Action OnResult;
	
	private const int A_MODEL_FALSE = 0;
	private const int A_MODEL_TRUE	= 1;
	
	public AvatarModel()
	{
	
	}
	
	/// <summary>
	/// Returns the M_AVATAR with the given AVATAR_ID, or null when none is found. If several rows
	/// match, the loop leaves the last one.
	/// </summary>
	public BrireFen.WebApi.M_AVATAR GetMasterAvatarData(int avatarId)
	{
		BrireFen.WebApi.M_AVATAR avatar = null;
		
		SqlCondition condition = new SqlCondition();
		condition.Where("AVATAR_ID", avatarId);
		
		List<BrireFen.WebApi.M_AVATAR> ret = LocalDataController.GetData<BrireFen.WebApi.M_AVATAR>(condition);

		if (ret != null && ret.Count > 0)
		{
			foreach (BrireFen.WebApi.M_AVATAR _avatar in ret)
			{
				avatar = _avatar;
			}
		}
		
		return avatar;
	}


    /// <summary>
    /// Calls GetUserAvatar with status 1 and id 0, which returns the user's active row whatever its
    /// ID is.
    /// </summary>
    public BrireFen.WebApi.L_USER_AVATAR GetUserActiveAvatar(int user_id)
    {
        BrireFen.WebApi.L_USER_AVATAR result = null;

        result = GetUserAvatar(user_id, AVATAR_STATUS_ACTIVE, 0);
        return result;
    }

    /// <summary>
    /// 引数でLocalDBから条件に合うL_USER_AVATARを1件返す
    /// </summary>
    /// <param name="user_id">ユーザーID</param>
    /// <param name="status">ステータス [0=指定しない ,1=Active]</param>
    /// <param name="id">ID [id=0 指定しない]</param>
    /// <returns></returns>
    public BrireFen.WebApi.L_USER_AVATAR GetUserAvatar(int user_id, int status, int id)
    {
        BrireFen.WebApi.L_USER_AVATAR avatar = null;

        SqlCondition condition = new SqlCondition();
        condition.Where("USER_ID", user_id);

        // A status of 0 adds no IS_ACTIVE filter, so both active and inactive rows can match.
        if (status != AVATAR_STATUS_NON)
        {
            condition.Where("IS_ACTIVE", status);
        }

        // An id of 0 adds no ID filter, so any of the user's rows can match.
        if (id != 0)
        {
            condition.Where("ID", id);
        }

        List<BrireFen.WebApi.L_USER_AVATAR> ret = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
        // A null or empty result returns null. Otherwise the loop leaves the last row.
        if (ret != null && ret.Count > 0)
        {
            foreach (BrireFen.WebApi.L_USER_AVATAR _avatar in ret)
            {
                avatar = _avatar;
            }
        }

        return avatar;
    }

    /// <summary>
    /// 該当するユーザーと、アイテムのアバターをすべて返す
    /// </summary>
    /// <param name="user_id"></param>
    /// <param name="avatarItemId"></param>
    /// <param name="itemType">1=髪, 2=服, 3=左, 4=右</param>
    /// <returns></returns>
    public List<BrireFen.WebApi.L_USER_AVATAR> GetUserAvatars(int user_id, int avatarItemId, int itemType)
    {
        SqlCondition condition = new SqlCondition();
        condition.Where("USER_ID", user_id);
        // itemType picks the column that must equal avatarItemId. A value outside 1–4 adds no item
        // filter, so every avatar row of the user is returned.
        if (itemType == 1)
        {
            condition.Where("HAIR_ID", avatarItemId);
        }
        else if (itemType == 2)
        {
            condition.Where("CLOTHE_ID", avatarItemId);
        }
        else if (itemType == 3)
        {
            condition.Where("LEFT_ID", avatarItemId);
        }
        else if (itemType == 4)
        {
            condition.Where("RIGHT_ID", avatarItemId);
        }
        List<BrireFen.WebApi.L_USER_AVATAR> ret = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);

        // The GetData result is returned unchanged, so callers see whatever it yields when nothing
        // matches.
        return ret;
    }

    /// <summary>
    /// Example: with headId 0, clotheId 12, leftId 0 and the left type in OffItems, and rightId 0
    /// without the right type, each row keeps its HAIRID and RIGHTID, gets CLOTHEID 12 and gets
    /// LEFTID 0.
    /// </summary>
    public List<BrireFen.WebApi.U_AVATAR> ChangeUserAvatarSet(int userId, int headId, int clotheId, int leftId, int rightId, int[] OffItems)
    {
        //Active=1のアバターセットをAPI用に変更したものを返す (セルフでローカルDBは操作しない)
        SqlCondition condition = new SqlCondition();
        condition.Where("USER_ID", userId);
        condition.Where("IS_ACTIVE", AVATAR_STATUS_ACTIVE);
        List<BrireFen.WebApi.L_USER_AVATAR> ret = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);

        List<BrireFen.WebApi.U_AVATAR> avatarList = new List<BrireFen.WebApi.U_AVATAR>();

        bool isRemoveLeft = false;
        bool isMarkRight = false;
        // A zero slot id alone means "keep the current item". A zero id whose type is listed in
        // OffItems writes 0 into that slot instead. OffItems must not be null, or this foreach
        // throws.
        foreach (int offItem in OffItems)
        {
            if (offItem == AvatarItemModel.AVATAR_ITEM_TYPE_LEFT)
            {
                isRemoveLeft = true;
            }
            else if (offItem == AvatarItemModel.AVATAR_ITEM_TYPE_RIGHT)
            {
                isMarkRight = true;
            }
        }

        if (ret != null && ret.Count > 0)
        {
            foreach (BrireFen.WebApi.L_USER_AVATAR _avatar in ret)
            {
                BrireFen.WebApi.U_AVATAR d = new BrireFen.WebApi.U_AVATAR();
                d.ID = _avatar.ID;
                d.USERID = _avatar.USERID;
                d.AVATARID = _avatar.AVATARID;
                d.ISACTIVE = _avatar.ISACTIVE;
                d.AVATARCOSTS = _avatar.AVATARCOSTS;
                d.HAIRID = _avatar.HAIRID;
                d.CLOTHEID = _avatar.CLOTHEID;
                d.LEFTID = _avatar.LEFTID;
                d.RIGHTID = _avatar.RIGHTID;
                d.ENABLE = _avatar.ENABLE;
                d.INSDATE = _avatar.INSDATE;
                d.UPDDATE = _avatar.UPDDATE;
                
                if (headId != 0)
                {
                    d.HAIRID = headId;
                }
                if (clotheId != 0)
                {
                    d.CLOTHEID = clotheId;
                }
                if (leftId != 0 || isRemoveLeft)
                {
                    d.LEFTID = leftId;
                }
                if (rightId != 0 || isMarkRight)
                {
                    d.RIGHTID = rightId;
                }

                // The cost is recomputed from the final slot ids, so a slot cleared to 0 no longer
                // adds to it.
                int avatarCost = this.GetAvatarCost(d.HAIRID, d.CLOTHEID, d.LEFTID, d.RIGHTID);
                d.AVATARCOSTS = avatarCost;
                avatarList.Add(d);

                Log4u.Log("@@@@__AFTER AVATAR : " + d);
            }
        }

        return avatarList;
    }

    /// <summary>
    /// アバターコスト算出
    /// </summary>
    /// <param name="headId"></param>
    /// <param name="clotheId"></param>
    /// <param name="leftId"></param>
    /// <param name="rightId"></param>
    /// <returns></returns>
    private int GetAvatarCost(int headId, int clotheId, int leftId, int rightId)
    {
        // Zero ids are skipped. For example, (5, 0, 0, 9) passes [5, 9] to GetAvatarItemCosts.
        // With all four ids zero the cost is 0 and no AvatarItemModel is created.
        List<int> avatarIds = new List<int>();

        if (headId != 0)
        {
            avatarIds.Add(headId);
        }
        if (clotheId != 0)
        {
            avatarIds.Add(clotheId);
        }
        if (leftId != 0)
        {
            avatarIds.Add(leftId);
        }
        if (rightId != 0)
        {
            avatarIds.Add(rightId);
        }

        int avatarCost = 0;
        if (avatarIds.Count > 0)
        {
            AvatarItemModel AvatarItemModel = new AvatarItemModel();
            avatarCost = AvatarItemModel.GetAvatarItemCosts(avatarIds.ToArray());
        }
        return avatarCost;
    }

    /// <summary>
    /// アバターの切り替えを行う
    /// </summary>
    /// <param name="user_id">ユーザーID</param>
    /// <param name="newId">L_USER_AVATARのID</param>
    public void ChangeUserAvatarSet(int user_id, int newId)
    {
        // Collects the rows to send: first every currently active row with IS_ACTIVE set to 0,
        // then the row with newId set to 1. If newId is already active, it appears in the list
        // once from each query.
        List<BrireFen.WebApi.L_USER_AVATAR> datas = new List<BrireFen.WebApi.L_USER_AVATAR>();

        //今のアバターのIS_ACTIVEを0にする
        SqlCondition logoutAvatarCondition = new SqlCondition();
        logoutAvatarCondition.Where("USER_ID", user_id);
        logoutAvatarCondition.Where("IS_ACTIVE", AVATAR_STATUS_ACTIVE);
        List<BrireFen.WebApi.L_USER_AVATAR> logoutAvatars = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(logoutAvatarCondition);
        if (logoutAvatars != null && logoutAvatars.Count > 0)
        {
            foreach (BrireFen.WebApi.L_USER_AVATAR avatar in logoutAvatars)
            {
                Log4u.Log("@@@@__ ========== Before Avatar ========== : " + avatar);
                avatar.ISACTIVE = AVATAR_STATUS_NON;
                datas.Add(avatar);
                Log4u.Log("@@@@__ ========== After Avatar ========== : " + avatar);
            }
        }

        //IDを指定して1にする
        SqlCondition loginAvatarCondition = new SqlCondition();
        // Filtering by USER_ID as well as ID means a newId owned by another user matches nothing,
        // and only the deactivations are sent.
        loginAvatarCondition.Where("USER_ID", user_id);
        loginAvatarCondition.Where("ID", newId);
        List<BrireFen.WebApi.L_USER_AVATAR> loginAvatars = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(loginAvatarCondition);
        if (loginAvatars != null && loginAvatars.Count > 0)
        {
            foreach (BrireFen.WebApi.L_USER_AVATAR avatar in loginAvatars)
            {
                Log4u.Log("@@@@__ ========== Before Avatar ========== : " + avatar);
                avatar.ISACTIVE = AVATAR_STATUS_ACTIVE;
                datas.Add(avatar);
                Log4u.Log("@@@@__ ========== After Avatar ========== : " + avatar);
            }
        }

        List<BrireFen.WebApi.U_AVATAR> avatarList = new List<BrireFen.WebApi.U_AVATAR>();
        // The conversion copies ten fields. INSDATE and UPDDATE stay unset, unlike in the
        // item-replacing ChangeUserAvatarSet overload.
        avatarList = ConvertUserAvatarData(datas);

        // The fetched rows are changed in memory only. This method makes no SetData call; the
        // changes travel in the API request.
        ChangeAvatarApi(avatarList);
    }

    private List<BrireFen.WebApi.U_AVATAR> ConvertUserAvatarData(List<BrireFen.WebApi.L_USER_AVATAR> lAvatar)
    {
        List<BrireFen.WebApi.U_AVATAR> uAvatar = new List<BrireFen.WebApi.U_AVATAR>();
        foreach (BrireFen.WebApi.L_USER_AVATAR _d in lAvatar)
        {
            BrireFen.WebApi.U_AVATAR d = new BrireFen.WebApi.U_AVATAR();
            d.ID = _d.ID;
            d.USERID = _d.USERID;
            d.AVATARID = _d.AVATARID;
            d.HAIRID = _d.HAIRID;
            d.CLOTHEID = _d.CLOTHEID;
            d.LEFTID = _d.LEFTID;
            d.RIGHTID = _d.RIGHTID;
            d.ISACTIVE = _d.ISACTIVE;
            d.AVATARCOSTS = _d.AVATARCOSTS;
            d.ENABLE = _d.ENABLE;
            uAvatar.Add(d);
        }

        return uAvatar;
    }

    /// <summary>
    /// avatarId is matched against the L_USER_AVATAR ID column, not AVATAR_ID. Only the first
    /// matching row is checked. It is written back only when ISNEW is 1, so repeated calls cause no
    /// further writes.
    /// </summary>
    public void UpdateIsNewOff(int avatarId)
    {
        SqlCondition condition = new SqlCondition();
        condition.Where("ID", avatarId);
        List<BrireFen.WebApi.L_USER_AVATAR> ret = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);

        if (ret != null && ret.Count > 0)
        {
            if (ret[0].ISNEW == 1)
            {
                ret[0].ISNEW = 0;

                LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR>(ret);
            }
        }
    }

    private void ChangeAvatarApi(List<BrireFen.WebApi.U_AVATAR> avatarList)
    {
        // RequestMethod receives the delegate OnResult holds now. Reassigning OnResult later does
        // not change this request.
        ChangeCharacterAPIController changeAvatarApi = new ChangeCharacterAPIController(avatarList);
        changeAvatarApi.RequestMethod = OnResult;

        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(changeAvatarApi);
    }

    /// <summary>
    /// L_USER_AVATARを更新
    /// ローカルDB用
    /// </summary>
    /// <param name="datas"></param>
    public void RegistAvatar(List<BrireFen.WebApi.L_USER_AVATAR> datas)
    {
        // An empty list is skipped without touching the database. A null list throws on Count.
        if (datas.Count > 0)
        {
            LocalDataController.SetData<BrireFen.WebApi.L_USER_AVATAR>(datas);
        }
    }
}
