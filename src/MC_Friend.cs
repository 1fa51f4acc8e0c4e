/*
 * Reads friends saved on the device. Every query reloads L_FRIEND from MC_LocalData instead of
 * caching it, and a null load becomes an empty list. Stage selection gets up to ten people,
 * requests first and then friends, and a friend's leader card is rebuilt from master data plus the
 * saved stats. The instance is kept in a static field, set in Awake or created by GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// フレンド: 端末に保存したフレンド (L_FRIEND, L_TEMP_FRIEND) を読む
/// </summary>
public class MC_Friend : MonoBehaviour
{
	// ステージ選択で依頼から選ぶ人数 (フレンドからはその残りを足して倍まで)
	private const int SELECT_MAX = 5;
	// 応援してから依頼に出さない時間
	private const double CHEER_WAIT_HOURS = 4;

	private static MC_Friend cInstance;

	private void Awake()
	{
		cInstance = this;
	}

	/// <summary>シーンの MC_Friend (なければ作る)</summary>
	public static MC_Friend GetInstance()
	{
		if (!cInstance)
		{
			// Falls back to an existing component in the scene, then to a new GameObject.
			cInstance = FindObjectOfType<MC_Friend>() ?? new GameObject("MC_Friend").AddComponent<MC_Friend>();
		}
		return cInstance;
	}

	private static List<L_FRIEND> _loadFriend()
	{
		return Singleton<MC_LocalData>.getInstance.loadData<L_FRIEND>() ?? new List<L_FRIEND>();
	}

	/// <summary>その状態 (FriendStateID) のフレンド</summary>
	public List<L_FRIEND> GetLocalUserFriend(int nStateId)
	{
		return _loadFriend().FindAll(friend => friend.STATE_ID == nStateId);
	}

	public L_FRIEND GetFriendData(int nFriendId)
	{
		return _loadFriend().Find(friend => friend.USER_ID == nFriendId);
	}

	/// <summary>ステージ選択で応援を頼めるフレンド: 依頼から最近の順に5人まで、残りをフレンドから</summary>
	public List<L_FRIEND> getStageSelectFriend()
	{
		List<L_FRIEND> listFriend = _loadFriend();
		// A request counts only when LAST_CHEER_DATE is empty or at least CHEER_WAIT_HOURS old;
		// the newest LAST_ACCESS_DATE comes first, five at most.
		List<L_FRIEND> listSelect = listFriend
			.Where(friend => friend.STATE_ID == (int)FriendStateID.ApplyFriend
				&& (string.IsNullOrEmpty(friend.LAST_CHEER_DATE) || CHEER_WAIT_HOURS <= (DateTime.Now - DateTime.Parse(friend.LAST_CHEER_DATE)).TotalHours))
			.OrderByDescending(friend => friend.LAST_ACCESS_DATE).Take(SELECT_MAX).ToList();
		// Fills up to ten in total: three requests leave room for seven friends, while five
		// requests leave room for five.
		int nFriend = SELECT_MAX <= listSelect.Count ? SELECT_MAX : SELECT_MAX * 2 - listSelect.Count;
		listSelect.AddRange(listFriend
			.Where(friend => friend.STATE_ID == (int)FriendStateID.Friend || friend.STATE_ID == (int)FriendStateID.Request || friend.STATE_ID == (int)FriendStateID.ThxCheer)
			.OrderByDescending(friend => friend.LAST_ACCESS_DATE).Take(nFriend));
		return listSelect;
	}

	/// <summary>フレンドのリーダーカード (フレンドかカードがなければ null)</summary>
	public UserCard GetFriendCardData(int nFriendId)
	{
		L_FRIEND friend = GetFriendData(nFriendId);
		M_CARD card;
		// Master cards are keyed by the ID as a string; an unknown friend or card gives null.
		if (null == friend || !Singleton<MC_GameData>.getInstance.dicM_Card.TryGetValue(friend.LEADER_CARD_ID.ToString(), out card))
		{
			return null;
		}
		// マスターのカードに、フレンドのカードのレベルと能力を重ねる
		UserCard friendCard = new UserCard(card);
		// Only the stats set below come from the friend; everything else comes from the master
		// card.
		friendCard.Level = friend.CARD_LV;
		friendCard.LimitBreakCount = friend.LIMIT_BREAK_COUNT;
		friendCard.Exp = friend.CARD_EXP;
		friendCard.SkillLevel = friend.SKILL_LV;
		friendCard.SkillName = friend.SKILL_NAME;
		friendCard.Attack = friend.ATT;
		friendCard.Defense = friend.DEF;
		friendCard.Hp = friend.HP;
		friendCard.OwnType = CardOwnType.None;
		return friendCard;
	}

	/// <summary>クエストで一緒にクリアした、まだフレンドでない人 (max 人まで)</summary>
	public List<L_FRIEND> GetQuestClearFriend(int max)
	{
		List<L_TEMP_FRIEND> listTemp = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_FRIEND>() ?? new List<L_TEMP_FRIEND>();
		// Keeps people met who are not yet friends, in saved order, and takes the first max of
		// them; the new rows carry ENABLE 1 and leave every other L_FRIEND field at its default.
		return listTemp.Where(temp => 0 == temp.IS_FRIEND && 1 == temp.IS_MEET).Take(max).Select(temp => new L_FRIEND
		{
			USER_ID = temp.FRIEND_ID,
			FRIEND_NAME = temp.FRIEND_NAME,
			LV = temp.LV,
			LEADER_CARD_ID = temp.LEADER_CARD_ID,
			CARD_ATTRIBUTE_TYPE = temp.CARD_ATTRIBUTE_TYPE,
			CARD_LV = temp.CARD_LV,
			HP = temp.HP,
			ATT = temp.ATT,
			DEF = temp.DEF,
			AVATAR_ASSET_NAME = temp.AVATAR_ASSET_NAME,
			AVATAR_ASSET_PATH = temp.AVATAR_ASSET_PATH,
			ENABLE = 1,
		}).ToList();
	}

	/// <summary>日時 (yyyy-MM-dd HH:mm:ss) が今からどれだけ前か</summary>
	public string CalDate(string sDate)
	{
		return new FriendModel().CalDate(sDate);
	}
}
