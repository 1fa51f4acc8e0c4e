/*
 * Picks friend candidates from the local L_FRIEND and L_TEMP_FRIEND tables, starts the friend web
 * API calls, and formats elapsed times for display. Each API method creates a controller, hands it
 * the current OnResult callback, and starts it through the WebApiController singleton, so OnResult
 * must be set before the call. The UI helpers find a child object by name and silently do nothing
 * when the child or its component is missing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BrireFen.WebApi;

/// <summary>
/// フレンドのモデル
/// </summary>
public class FriendModel
{
    // API
    public GetUserFriendAPIController UserFriend;
    public SearchUserFriendAPIController SearchUserFriend;
    public ApplyUserFriendAPIController ApplyUserFriend;

    // APIから所得した時のアクション
    public Action OnResult = null;

    /// <summary>
    /// ステージselect用のフレンドリストの取得
    /// </summary>
    /// <returns></returns>
    public List<BrireFen.WebApi.L_FRIEND> getStageSelectFriend()
    {
        List<BrireFen.WebApi.L_FRIEND> applySelectList = new List<BrireFen.WebApi.L_FRIEND>();

        // 依頼から取得
        SqlCondition condition = new SqlCondition();
        condition.Where("STATE_ID", (int)FriendStateID.ApplyFriend);
        applySelectList = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(condition);

        if (applySelectList == null)
        {
            applySelectList = new List<BrireFen.WebApi.L_FRIEND>();
        }
        else
        {
            // Apply-state rows cheered within the last 4 hours of local time are dropped, while
            // rows with no cheer date are kept; a non-empty date that DateTime.Parse rejects
            // throws. The rest are sorted with the newest LASTACCESSDATE first, because the
            // comparison is negated.
            applySelectList.RemoveAll(data => !string.IsNullOrEmpty(data.LASTCHEERDATE) && (System.DateTime.Now - DateTime.Parse(data.LASTCHEERDATE)).TotalHours < 4);
            applySelectList.Sort((x, y) => x.LASTACCESSDATE.CompareTo(y.LASTACCESSDATE) * -1);
        }

        // フレンドから 出撃時 Cheerをしてない人から参照
        List<BrireFen.WebApi.L_FRIEND> FriendSelectlist = new List<BrireFen.WebApi.L_FRIEND>();
        condition = new SqlCondition();

        var target = new List<int>();
        target.Add((int)FriendStateID.Friend);
        target.Add((int)FriendStateID.Request);
        target.Add((int)FriendStateID.ThxCheer);

        // The second pool holds rows in the Friend, Request or ThxCheer state, also sorted newest
        // access first.
        condition.Where("STATE_ID", target.ToArray());
        FriendSelectlist = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(condition);

        if (FriendSelectlist == null)
        {
            FriendSelectlist = new List<BrireFen.WebApi.L_FRIEND>();
        }
        else
        {
            FriendSelectlist.Sort((x, y) => x.LASTACCESSDATE.CompareTo(y.LASTACCESSDATE) * -1);
        }

        // リターンするリスト
        var retList = new List<BrireFen.WebApi.L_FRIEND>();

        int totalMax = 5;
        // At most totalMax rows are taken from the apply pool.
        int applyNum = applySelectList.Count >= totalMax ? totalMax : applySelectList.Count;

        for (int i = 0; i < applyNum; i++)
        {
            retList.Add(applySelectList[i]);
        }

        // The friend rows fill what remains of 2 * totalMax. Two apply rows leave 5 + 3 = 8 friend
        // slots, zero leave 10, and five or more leave 5. The count is capped at the pool size, so
        // the result holds at most 10 rows, with apply rows first.
        int friendNum = applyNum >= totalMax ? totalMax : (totalMax + (totalMax - applyNum));
        if (friendNum > FriendSelectlist.Count)
        {
            friendNum = FriendSelectlist.Count;
        }

        for (int i = 0; i < friendNum; i++)
        {
            retList.Add(FriendSelectlist[i]);
        }

        return retList;
    }

    /// <summary>
    /// フレンドのリーダーカード情報を取得.
    /// </summary>
    /// <returns>The friend card data.</returns>
    public UserCard GetFriendCardData(int friendId)
    {
        // Returns null when the friend row or the master row of its leader card is missing; only
        // the first matching row of each is used.
        UserCard friendCard = null;

        List<BrireFen.WebApi.L_FRIEND> friend = new List<BrireFen.WebApi.L_FRIEND>();

        SqlCondition condition = new SqlCondition();
        condition.Where("USER_ID", friendId);
        friend = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(condition);

        if (friend != null && friend.Count > 0)
        {
            condition = new SqlCondition();
            condition.Where("CARD_ID", friend[0].LEADERCARDID);
            List<BrireFen.WebApi.M_CARD> card = LocalDataController.GetData<BrireFen.WebApi.M_CARD>(condition);

            if (card != null && card.Count > 0)
            {
                friendCard = new UserCard(friend[0], card[0]);
            }
        }

		return friendCard;
	}

    /// <summary>
    /// フレンド情報を取得.
    /// </summary>
    public void GetUserFriend()
    {
        UserFriend = new GetUserFriendAPIController();
        // The current OnResult delegate is copied into the controller here, so assigning OnResult
        // later does not affect a request already started.
        UserFriend.RequestMethod = OnResult;

        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<GetUserFriendAPIResponse>(UserFriend, true, false);
    }

    /// <summary>
    /// フレンド検索を行う.
    /// </summary>
    /// <param name="friendID">検索するフレンドのID</param>
    public void GetSearchUserFriend(int friendID)
    {
        SearchUserFriend = new SearchUserFriendAPIController(friendID);
        SearchUserFriend.RequestMethod = OnResult;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<SearchUserFriendAPIResponse>(SearchUserFriend);
    }

    /// <summary>
    /// フレンド申請を行う.
    /// </summary>
    /// <param name="friendID">申請するフレンド先のユーザーID</param>
    public void SetApplyUserFriend(int friendID)
    {
        // Applyの後はrequestを取る.
        ApplyUserFriend = new ApplyUserFriendAPIController(friendID, 2);
        ApplyUserFriend.RequestMethod = OnResult;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<ApplyUserFriendAPIResponse>(ApplyUserFriend);
    }

    /// <summary>
    /// ローカルユーザー情報を取得.
    /// </summary>
    public List<BrireFen.WebApi.L_FRIEND> GetLocalUserFriend(List<FriendStateID> stateID)
    {
        List<BrireFen.WebApi.L_FRIEND> res = new List<BrireFen.WebApi.L_FRIEND>();
        SqlCondition condition = new SqlCondition();

        // The enum values are turned into ints for a STATE_ID condition that takes several values.
        // The result is returned as GetData gives it, without the null-to-empty replacement the
        // other queries here perform.
        int[] intarray = new int[stateID.Count];
        for (int i = 0; i < stateID.Count; i++)
        {
            intarray[i] = (int)stateID[i];
        }

        condition.Where("STATE_ID", intarray);
		res = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(condition);
        return res;
    }

    /// <summary>
    /// クエストで共闘クリアしたフレンドを数件取得。
    /// 一件も無い場合はLengthが0のリストを返す。
    /// </summary>
    /// <returns>The quest clear friend.</returns>
    /// <param name="max">取得件数。</param>
    public List<BrireFen.WebApi.L_FRIEND> GetQuestClearFriend(int max)
    {
        // 取得情報をL_TEMP_FRIENDから取得する。
        List<BrireFen.WebApi.L_TEMP_FRIEND> res_friends_temp = new List<BrireFen.WebApi.L_TEMP_FRIEND>();
        SqlCondition condition = new SqlCondition();
        // Only players met in quests who are not yet friends qualify.
        condition.Where("IS_FRIEND", 0);
        condition.Where("IS_MEET", 1);
		res_friends_temp = LocalDataController.GetData<BrireFen.WebApi.L_TEMP_FRIEND>(condition);

        List<BrireFen.WebApi.L_FRIEND> resFriends = new List<BrireFen.WebApi.L_FRIEND>();

        // The returned list is never null; it is empty when nothing matches.
        if (res_friends_temp == null || res_friends_temp.Count < 1)
        {
            return resFriends;
        }

		int i, j;
        // At most max rows are copied, in the order GetData returned them; a max of 0 or less
        // gives an empty list.
        for (i = 0, j = res_friends_temp.Count >= max ? max : res_friends_temp.Count; i < j; i++)
        {
            if (max < i) { break; }

            // Fields that L_TEMP_FRIEND lacks are filled with 0 or empty strings.
            resFriends.Add(new BrireFen.WebApi.L_FRIEND(
                res_friends_temp[i].FRIENDID,
                res_friends_temp[i].CHARACTERID,
                2,
                res_friends_temp[i].FRIENDNAME,
                string.Empty,
                res_friends_temp[i].LV,
                res_friends_temp[i].LEADERCARDID,
                0, 0, 0,
                res_friends_temp[i].HP,
                res_friends_temp[i].ATT,
                res_friends_temp[i].DEF,
                0, string.Empty,
                string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty,
                0, 0,
                1));
        }
        return resFriends;
    }

    /// <summary>
    /// ボタンのイベントをセットする
    /// </summary>
    public void SetButtonEvent(GameObject targetObj, string targetButtonName, EventDelegate buttonEvent)
    {
        GameObject target = targetObj.SearchChild(targetButtonName);
        if (target != null)
        {
            ButtonScaleComponent button = target.GetComponentInChildren<ButtonScaleComponent>();

            if (button != null)
            {
                // The event is appended, so calling this twice for the same button registers it
                // twice.
                button.onClick.Add(buttonEvent);
            }
        }
    }

    /// <summary>
    /// テキストをセットする
    /// </summary>
    public void SetLabelText(GameObject targetObj, string name, string text)
    {
        GameObject target = targetObj.SearchChild(name);

        if (target != null)
        {
            UILabel label = target.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = text;
            }
        }
    }

    /// <summary>
    /// 時間を計算する
    /// </summary>
    /// <returns>The date.</returns>
    /// <param name="targetData">Target data.</param>
    public string CalDate(string targetData)
    {
        // The input must look like year-month-day hour:minute:second, with '-' between the date
        // parts and a space before the time. Other shapes make the splitting or int.Parse throw.
        if (string.IsNullOrEmpty(targetData))
        {
            return string.Empty;
        }
        // 時間を分を秒
        string[] _date = targetData.Split('-');

        string _time = _date[2].ToString();
        string[] _timeList = _time.Split (' ');

        // 日の差分
		string day = CommonText.Get("BeforeDay");

        // The first comparison uses the calendar date only, with the time dropped.
        DateTime clearTime = new DateTime(int.Parse(_date[0]), int.Parse(_date[1]), int.Parse(_timeList[0]));
        System.DateTime nowTime = DateTime.Now;

		// A time in the future is shown as 0 minutes ago.
		if (clearTime > nowTime) {
			return CommonText.Get ("Minutes_Before", "0");
		}

		TimeSpan ts = nowTime - clearTime;
		
		int _diff = ts.Days;

		// A whole day or more counted from midnight of that date gives the day text. A time three
		// calendar days ago, at any hour, gives 3.
		if (_diff > 0 || ts.Hours > 23)
        {
            return string.Format(day, _diff.ToString());
        }

        // 時間分秒
        string[] tt = _timeList[1].Split(':');
        // Same calendar day: the full timestamp is rebuilt to measure hours and minutes.
        clearTime = new DateTime(int.Parse(_date[0]), int.Parse(_date[1]), int.Parse(_timeList[0]), int.Parse(tt[0]), int.Parse(tt[1]), int.Parse(tt[2]));

		if (clearTime > nowTime) {
			return CommonText.Get("Minutes_Before", "0");
		}
		
		ts = nowTime - clearTime;
		
		// Under a day, TimeSpan.ToString gives hh:mm:ss, with an optional fraction, so list[0]
		// holds hours and list[1] minutes. A clear at 10:15:00 seen at 12:40:30 gives 02:25:30,
		// which shows Hour_Ago with 2; 00:25:30 shows Minutes_Before with 25.
		string[] list = ts.ToString ().Split (':');

        if (list.Length > 2)
        {
            if (int.Parse(list[0]) == 0)
            {
                int minute;
				int.TryParse(list[1], out minute);
                return CommonText.Get("Minutes_Before", minute.ToString());
            }
            int hour;
			int.TryParse(list[0], out hour);
			return CommonText.Get ("Hour_Ago", hour.ToString());
        }
        else
        {
            return _timeList[1].ToString().Substring(0, 5);
        }
    }
}
