/*
 * Holds the players of a card PvP battle, each with three deck groups built from deck rows, and
 * runs both the simulated fight and its animated replay. setupDeck registers a player under a
 * reusable id and must run before createDeckArea and the order methods, which find a player by
 * looking that id up in listEntry, so listPlayer and listEntry must stay in the same order. A
 * simulation step runs createActOrder, then for each actor createDamageOrder, setActGroup and
 * output_actGroup, which returns a log entry. Replay passes such entries to setupPlaylog, then
 * calls playLog every frame until isWait reports that all groups are idle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MC_PvpPlayer
{
	/// <summary>
	/// Per-player state: the deck rows owned by the player, the three groups summed from them, and
	/// the opposing groups sorted for target choice.
	/// </summary>
	private class PlayerInfo
	{
		public int nId;

		public L_TEMP_PVP_USER cLPvpUser;

		public List<L_TEMP_PVP_DECK> listPvpDeck;

		public List<MC_PvpDeckGroup> listGroup;

		public List<ActOrderInfo> listDamageOrder;

		public GameObject goDeckArea;

		public PlayerInfo()
		{
			this.cLPvpUser = new L_TEMP_PVP_USER();
			this.listPvpDeck = new List<L_TEMP_PVP_DECK>();
			this.listGroup = new List<MC_PvpDeckGroup>();
		}
	}

	/// <summary>
	/// Points at one group: nId is the group's encoded id, nPlayerId the owner's id, and nDeckIdx
	/// the group's slot in the owner's listGroup.
	/// </summary>
	public class ActOrderInfo
	{
		public int nId;

		public int nPlayerId;

		public int nDeckIdx;
	}

	private PvpCardBattle cCardBattle;

	/// <summary>
	/// Kept in the same order as listEntry, so listEntry.IndexOf(playerId) gives a player's
	/// position in this list.
	/// </summary>
	private List<PlayerInfo> listPlayer;

	private List<int> listEntry;

	/// <summary>
	/// Ids released by _removeId, handed out again first-in first-out by _createId.
	/// </summary>
	private List<int> listEnpty;

	private Vector3 vecBuf;

	private List<ActOrderInfo> listActOrder;

	public MC_PvpPlayer()
	{
		this.listPlayer = new List<PlayerInfo>();
		this.listEntry = new List<int>();
		this.listEnpty = new List<int>();
		this.listActOrder = new List<ActOrderInfo>();
	}

	~MC_PvpPlayer()
	{
		this.listPlayer = null;
		this.listEntry = null;
		this.listEnpty = null;
	}

	/// <summary>
	/// Takes the oldest released id if there is one, otherwise the entry count plus one, so a fresh
	/// instance hands out 1, 2, 3 in turn; either way the id is appended to listEntry.
	/// </summary>
	private int _createId()
	{
		int id;
		if (this.listEnpty.Count == 0)
		{
			id = this.listEntry.Count + 1;
		}
		else
		{
			id = this.listEnpty[0];
			this.listEnpty.RemoveAt(0);
		}
		this.listEntry.Add(id);
		return id;
	}

	private void _removeId(int nId)
	{
		this.listEntry.Remove(nId);
		this.listEnpty.Add(nId);
	}

	/// <summary>
	/// Effect callback that applies a stored attack to its target, shows the damage text and starts
	/// the attacker's return move.
	/// </summary>
	private void _charaAction(MC_PvpDeckGroup group)
	{
		// nLogInfo[1] holds the target's encoded id, (player id minus one) times three plus slot;
		// for 4 this gives player 2, slot 1.
		int index = this.listEntry.IndexOf(group.nLogInfo[1] / 3 + 1);
		this.listPlayer[index].listGroup[group.nLogInfo[1] % 3].damage(group.nLogInfo[2]);
		float attributeRatio = 1f;
		attributeRatio = Singleton<MC_GameMaster>.getInstance.getAttribute_Ratio(group.nAttribute, this.listPlayer[index].listGroup[group.nLogInfo[1] % 3].nAttribute);
		int fontSize;
		// Font size grows with damage: 12000 falls in the 10000 band and gets 38, and anything
		// below 1000 gets 24.
		if (20000 <= group.nLogInfo[2])
		{
			fontSize = 48;
		}
		else if (10000 <= group.nLogInfo[2])
		{
			fontSize = 38;
		}
		else if (5000 <= group.nLogInfo[2])
		{
			fontSize = 32;
		}
		else if (1000 <= group.nLogInfo[2])
		{
			fontSize = 28;
		}
		else
		{
			fontSize = 24;
		}
		string text = string.Empty;
		MC_PvpFryMess.E_FONT_COLOR color = MC_PvpFryMess.E_FONT_COLOR.DAMAGE;
		// The critical label is checked last, so it replaces a weak or resist label; a ratio of
		// exactly 1 leaves the label empty.
		if (1f < attributeRatio)
		{
			text = "WEAK\n";
			color = MC_PvpFryMess.E_FONT_COLOR.DAMAGE_WEAK;
		}
		if (attributeRatio < 1f)
		{
			text = "RESIST\n";
			color = MC_PvpFryMess.E_FONT_COLOR.DAMAGE_RESIST;
		}
		if (group.nLogType == 3)
		{
			text = "CRITICAL!\n";
			color = MC_PvpFryMess.E_FONT_COLOR.DAMAGE_CRITICAL;
		}
		this.cCardBattle.cFryMess.create(string.Format("{0}{1}", text, group.nLogInfo[2].ToString()), this.listPlayer[index].listGroup[group.nLogInfo[1] % 3].goCard.transform.position, MC_PvpFryMess.E_DRAW_PATTERN.RANDOM_MOVE, this.cCardBattle.fTimeDrawText, fontSize, 0.5f, color, 0f);
		// Restarting the move timer together with ATTACK_BACK makes playLog carry the card back to
		// its start position.
		group.fMoveStartTime = Time.time;
		group.eAct = MC_PvPDef.E_ACT.ATTACK_BACK;
	}

	public void init(PvpCardBattle cCardBattle)
	{
		this.cCardBattle = cCardBattle;
	}

	/// <summary>
	/// Builds a player's three groups from the rows in listPvpDeck that carry this user's PLAYER_ID
	/// and returns the new player's id.
	/// </summary>
	public int setupDeck(L_TEMP_PVP_USER lPvpUser, List<L_TEMP_PVP_DECK> listPvpDeck)
	{
		int orderIndex = 0;
		PlayerInfo playerInfo = new PlayerInfo();
		playerInfo.nId = this._createId();
		playerInfo.cLPvpUser.copy(lPvpUser);
		playerInfo.listDamageOrder = new List<ActOrderInfo>();
		playerInfo.listPvpDeck = new List<L_TEMP_PVP_DECK>();
		for (int i = 0; i < listPvpDeck.Count; i++)
		{
			if (listPvpDeck[i].PLAYER_ID == playerInfo.cLPvpUser.PLAYER_ID)
			{
				L_TEMP_PVP_DECK pvpDeck = new L_TEMP_PVP_DECK();
				pvpDeck.copy(listPvpDeck[i]);
				playerInfo.listPvpDeck.Add(pvpDeck);
			}
		}
		playerInfo.listGroup = new List<MC_PvpDeckGroup>();
		for (int i = 0; i < 3; i++)
		{
			playerInfo.listGroup.Add(new MC_PvpDeckGroup());
		}
		for (int i = 0; i < playerInfo.listPvpDeck.Count; i++)
		{
			// DECK_ORDER is one-based: orders 1 to 3 fill group 0, 4 to 6 group 1, 7 to 9 group 2,
			// and the first of each three is the leader. Example: DECK_ORDER 4 gives orderIndex 3,
			// group 1, leader.
			orderIndex = playerInfo.listPvpDeck[i].DECK_ORDER - 1;
			int index = orderIndex / 3;
			// Rows with no cost add nothing, so a leader position with zero cost leaves its group
			// without a leader.
			if (playerInfo.listPvpDeck[i].COST > 0)
			{
				if (orderIndex % 3 == 0)
				{
					// The encoded group id is slot plus player id times three: player 1, slot 2
					// gives 5.
					playerInfo.listGroup[index].nId = index + playerInfo.nId * 3;
					// Row index plus one, so zero stays the marker for a group without a leader.
					playerInfo.listGroup[index].nLeaderIdx = i + 1;
					playerInfo.listGroup[index].nAtk = playerInfo.listPvpDeck[i].ATT;
					playerInfo.listGroup[index].nCardId = playerInfo.listPvpDeck[i].CARD_ID;
					playerInfo.listGroup[index].nAttribute = playerInfo.listPvpDeck[i].CARD_ATTRIBUTE_TYPE;
				}
				// Max HP sums over the group's rows and current HP is set to the running total, so
				// the group starts at full health.
				playerInfo.listGroup[index].nHp = (playerInfo.listGroup[index].nHpMax += playerInfo.listPvpDeck[i].HP);
				playerInfo.listGroup[index].nDef += playerInfo.listPvpDeck[i].DEF;
				playerInfo.listGroup[index].nCost += playerInfo.listPvpDeck[i].COST;
				playerInfo.listGroup[index].sHashSrc += playerInfo.listPvpDeck[i].CARD_ID;
			}
		}
		for (int i = 0; i < playerInfo.listGroup.Count; i++)
		{
			// The first character of the hash of the accumulated card ids chooses the critical
			// rank; a character outside these cases leaves eCri as it was.
			switch (MC_PvpMaster.calcMd5(playerInfo.listGroup[i].sHashSrc)[0])
			{
			case '0':
			case '7':
			case 'e':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.E;
				break;
			case '1':
			case '8':
			case 'f':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.D;
				break;
			case '2':
			case '9':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.C;
				break;
			case '3':
			case 'a':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.B;
				break;
			case '4':
			case 'b':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.A;
				break;
			case '5':
			case 'c':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.S;
				break;
			case '6':
			case 'd':
				playerInfo.listGroup[i].eCri = MC_PvPDef.E_CRITICAL_RANK.SS;
				break;
			}
			// A group without a leader gets zero HP, so createActOrder skips it and isAlive_Group
			// reports it dead.
			if (playerInfo.listGroup[i].nLeaderIdx == 0)
			{
				playerInfo.listGroup[i].nHp = 0;
			}
		}
		this.listPlayer.Add(playerInfo);
		return playerInfo.nId;
	}

	/// <summary>
	/// Instantiates the deck area for a player already set up by setupDeck and places one card per
	/// group that has cost.
	/// </summary>
	public void createDeckArea(int nPlayerId, GameObject goParent)
	{
		int index = this.listEntry.IndexOf(nPlayerId);
		PlayerInfo playerInfo = this.listPlayer[index];
		Object prefab = SingletonMono<ResourceMng>.getInstance.load("DeckArea", "Graphics/Pvp/Prefab/DeckArea");
		playerInfo.goDeckArea = (GameObject)UnityEngine.Object.Instantiate(prefab);
		playerInfo.goDeckArea.transform.SetParent(goParent.transform);
		playerInfo.goDeckArea.transform.localScale = Vector3.one;
		// Team 1 is anchored at the left middle; any other team is anchored at the right middle
		// and mirrored horizontally.
		if (playerInfo.cLPvpUser.TEAM_ID == 1)
		{
			playerInfo.goDeckArea.name = "Player";
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0.5f);
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchorMax = new Vector2(0f, 0.5f);
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		}
		else
		{
			playerInfo.goDeckArea.name = "Rival";
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchorMin = new Vector2(1f, 0.5f);
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 0.5f);
			playerInfo.goDeckArea.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			playerInfo.goDeckArea.transform.Find("Base").GetComponent<RectTransform>().anchoredPosition *= -1f;
			playerInfo.goDeckArea.transform.Find("Deck").GetComponent<RectTransform>().anchoredPosition *= -1f;
			playerInfo.goDeckArea.transform.Find("Base/Scale").GetComponent<RectTransform>().localScale = new Vector3(-1f, 1f, 1f);
			// Flips children of Base whose names contain "_Riv" after the first character; IndexOf
			// greater than zero leaves out names that start with it.
			MC_Master.actAllGameObject(playerInfo.goDeckArea.transform.Find("Base").gameObject, delegate(GameObject go)
			{
				if (0 < go.name.IndexOf("_Riv"))
				{
					go.transform.localScale = new Vector3(-1f, 1f, 1f);
				}
			}, true);
		}
		prefab = SingletonMono<ResourceMng>.getInstance.load("Card", "Graphics/Common/Prefab/CardUnit");
		for (int i = 0; i < playerInfo.listGroup.Count; i++)
		{
			// For a group with a leader, nId % 3 equals its slot i, which picks the Card_0 to
			// Card_2 holder.
			index = playerInfo.listGroup[i].nId % 3;
			if (playerInfo.listGroup[i].nCost > 0)
			{
				GameObject cardUnit = (GameObject)UnityEngine.Object.Instantiate(prefab);
				cardUnit.name = "CardUnit";
				cardUnit.transform.SetParent(playerInfo.goDeckArea.transform.Find("Deck/Card_" + index));
				cardUnit.transform.localScale = Vector3.one;
				cardUnit.GetComponent<RectTransform>().anchorMin = new Vector2(0f, 0f);
				cardUnit.GetComponent<RectTransform>().anchorMax = new Vector2(1f, 1f);
				cardUnit.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
				cardUnit.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
				cardUnit.AddComponent<MC_ShakeObject>();
				cardUnit.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_M, playerInfo.listGroup[i].nCardId);
				cardUnit.GetComponent<MC_Card>().SetAttributeIcon(cardUnit, playerInfo.listGroup[i].nAttribute, MC_Def.CardSpriteSize.CardMix, true);
				playerInfo.listGroup[i].sPlayerName = playerInfo.goDeckArea.name;
				playerInfo.listGroup[i].goCard = cardUnit;
			}
		}
		// Slots that received no CardUnit are hidden.
		for (int i = 0; i < 3; i++)
		{
			if (!playerInfo.goDeckArea.transform.Find("Deck/Card_" + i + "/CardUnit"))
			{
				playerInfo.goDeckArea.transform.Find("Deck/Card_" + i).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clears all players and returns their ids to listEnpty, so the next setupDeck calls reuse
	/// them in the order released.
	/// </summary>
	public void reset()
	{
		for (int count = this.listPlayer.Count, i = 0; i < count; i++)
		{
			this.listPlayer[i].listPvpDeck.Clear();
			this.listPlayer[i].listGroup.Clear();
			this.listPlayer[i].listDamageOrder.Clear();
			this._removeId(this.listPlayer[i].nId);
			this.listPlayer[i] = null;
		}
		this.listPlayer.Clear();
		this.listActOrder.Clear();
	}

	/// <summary>
	/// Fills listActOrder with every living group of every player, sorted by ascending cost through
	/// an insertion sort kept in step with listCost. A new group goes in front of the first
	/// strictly higher cost, so ties keep their insertion order: costs 5, 3, 5 give 3, then the
	/// first 5, then the second. Returns the number of actors.
	/// </summary>
	public int createActOrder()
	{
		List<int> listCost = new List<int>();
		this.listActOrder.Clear();
		for (int i = 0; i < this.listPlayer.Count; i++)
		{
			for (int j = 0; j < this.listPlayer[i].listGroup.Count; j++)
			{
				if (this.listPlayer[i].listGroup[j].nHp > 0)
				{
					ActOrderInfo actOrderInfo = new ActOrderInfo();
					actOrderInfo.nId = this.listPlayer[i].listGroup[j].nId;
					actOrderInfo.nPlayerId = this.listPlayer[i].nId;
					actOrderInfo.nDeckIdx = j;
					if (this.listActOrder.Count == 0)
					{
						this.listActOrder.Add(actOrderInfo);
						listCost.Add(this.listPlayer[i].listGroup[j].nCost);
					}
					else
					{
						int k;
						for (k = 0; k < this.listActOrder.Count; k++)
						{
							if (this.listPlayer[i].listGroup[j].nCost < listCost[k])
							{
								this.listActOrder.Insert(k, actOrderInfo);
								listCost.Insert(k, this.listPlayer[i].listGroup[j].nCost);
								break;
							}
						}
						if (k == this.listActOrder.Count)
						{
							this.listActOrder.Add(actOrderInfo);
							listCost.Add(this.listPlayer[i].listGroup[j].nCost);
						}
					}
				}
			}
		}
		listCost.Clear();
		listCost = null;
		return this.listActOrder.Count;
	}

	public ActOrderInfo getActOrder(int nActIdx)
	{
		return this.listActOrder[nActIdx];
	}

	/// <summary>
	/// Fills the actor's listDamageOrder with every group, dead or alive, of each player on another
	/// team, ascending by max HP with ties kept in insertion order.
	/// </summary>
	public void createDamageOrder(int nActIdx)
	{
		int index = this.listEntry.IndexOf(this.listActOrder[nActIdx].nPlayerId);
		int teamId = this.listPlayer[index].cLPvpUser.TEAM_ID;
		this.listPlayer[index].listDamageOrder.Clear();
		List<int> listHpMax = new List<int>();
		for (int i = 0; i < this.listPlayer.Count; i++)
		{
			PlayerInfo playerInfo = this.listPlayer[i];
			if (teamId != playerInfo.cLPvpUser.TEAM_ID)
			{
				for (int j = 0; j < playerInfo.listGroup.Count; j++)
				{
					ActOrderInfo actOrderInfo = new ActOrderInfo();
					actOrderInfo.nId = playerInfo.listGroup[j].nId;
					actOrderInfo.nPlayerId = playerInfo.nId;
					actOrderInfo.nDeckIdx = j;
					if (this.listPlayer[index].listDamageOrder.Count == 0)
					{
						this.listPlayer[index].listDamageOrder.Add(actOrderInfo);
						listHpMax.Add(playerInfo.listGroup[j].nHpMax);
						continue;
					}
					int k;
					for (k = 0; k < this.listPlayer[index].listDamageOrder.Count; k++)
					{
						if (playerInfo.listGroup[j].nHpMax < listHpMax[k])
						{
							this.listPlayer[index].listDamageOrder.Insert(k, actOrderInfo);
							listHpMax.Insert(k, playerInfo.listGroup[j].nHpMax);
							break;
						}
					}
					if (k == this.listPlayer[index].listDamageOrder.Count)
					{
						this.listPlayer[index].listDamageOrder.Add(actOrderInfo);
						listHpMax.Add(playerInfo.listGroup[j].nHpMax);
					}
				}
			}
		}
		listHpMax.Clear();
		listHpMax = null;
	}

	public bool isAlive_Group(ActOrderInfo actOrder)
	{
		int index = this.listEntry.IndexOf(actOrder.nPlayerId);
		return 0 < this.listPlayer[index].listGroup[actOrder.nDeckIdx].nHp;
	}

	/// <summary>
	/// Uses the same test as isAlive_Group: a group can act while its HP is above zero.
	/// </summary>
	public bool isAction_Group(ActOrderInfo actOrder)
	{
		int index = this.listEntry.IndexOf(actOrder.nPlayerId);
		return 0 < this.listPlayer[index].listGroup[actOrder.nDeckIdx].nHp;
	}

	/// <summary>
	/// Returns the first living entry of the actor's damage order, which is the living enemy group
	/// with the least max HP, or null when none is alive; createDamageOrder must have run for this
	/// actor first.
	/// </summary>
	public ActOrderInfo getAtkTarget_Group(ActOrderInfo actOrder)
	{
		int index = this.listEntry.IndexOf(actOrder.nPlayerId);
		for (int i = 0; i < this.listPlayer[index].listDamageOrder.Count; i++)
		{
			if (this.isAlive_Group(this.listPlayer[index].listDamageOrder[i]))
			{
				return this.listPlayer[index].listDamageOrder[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sets the actor to ATTACK and returns a one-item list holding its target, which is null when
	/// no enemy is alive.
	/// </summary>
	public List<ActOrderInfo> setActGroup(ActOrderInfo actOrder)
	{
		int index = this.listEntry.IndexOf(actOrder.nPlayerId);
		List<ActOrderInfo> list = new List<ActOrderInfo>();
		MC_PvpDeckGroup mC_PvpDeckGroup = this.listPlayer[index].listGroup[actOrder.nDeckIdx];
		mC_PvpDeckGroup.eAct = MC_PvPDef.E_ACT.ATTACK;
		ActOrderInfo targetOrder = this.getAtkTarget_Group(actOrder);
		list.Add(targetOrder);
		return list;
	}

	public L_TEMP_PVP_LOG output_actGroup(ActOrderInfo actOrder, ActOrderInfo targetOrder)
	{
		int index = this.listEntry.IndexOf(actOrder.nPlayerId);
		L_TEMP_PVP_LOG pvpLog = new L_TEMP_PVP_LOG();
		MC_PvpDeckGroup actGroup = this.listPlayer[index].listGroup[actOrder.nDeckIdx];
		int targetIndex = this.listEntry.IndexOf(targetOrder.nPlayerId);
		MC_PvpDeckGroup targetGroup = this.listPlayer[targetIndex].listGroup[targetOrder.nDeckIdx];
		// Only a group in ATTACK deals damage; in any other state the returned log is left empty.
		switch (actGroup.eAct)
		{
		case MC_PvPDef.E_ACT.ATTACK:
		{
			bool isCritical = MC_PvpMaster.checkprobability(MC_PvPDef.CRITICAL_RATE[(int)actGroup.eCri]);
			// A critical hit multiplies damage by 1.5 and is recorded as log type 3 instead of 2.
			float criticalRatio = (!isCritical) ? 1f : 1.5f;
			int damage = MC_PvpMaster.calcDamage_normal(actGroup.nAtk, targetGroup.nDef, Singleton<MC_GameMaster>.getInstance.getAttribute_Ratio(actGroup.nAttribute, targetGroup.nAttribute), criticalRatio);
			targetGroup.damage(damage);
			pvpLog.LOG_TYPE = ((!isCritical) ? 2 : 3);
			// Subtracting three turns nId into (player id minus one) times three plus slot, which
			// setupPlaylog and _charaAction decode with /3 + 1 and % 3.
			pvpLog.addLogData(actOrder.nId - 3);
			pvpLog.addLogData(targetOrder.nId - 3);
			pvpLog.addLogData(damage);
			// Moving back to WAIT means a second call for the same actor adds no more damage.
			actGroup.eAct = MC_PvPDef.E_ACT.WAIT;
			break;
		}
		}
		return pvpLog;
	}

	/// <summary>
	/// True when no group of nTeamId has HP left, including when the team has no players at all.
	/// </summary>
	public bool isAnnihilation(int nTeamId)
	{
		int j = 0;
		for (int i = 0; i < this.listPlayer.Count; i++)
		{
			PlayerInfo playerInfo = this.listPlayer[i];
			if (nTeamId != playerInfo.cLPvpUser.TEAM_ID)
			{
				continue;
			}
			for (j = 0; j < playerInfo.listGroup.Count; j++)
			{
				if (0 < playerInfo.listGroup[j].nHp)
				{
					return false;
				}
			}
		}
		return true;
	}

	public L_TEMP_PVP_LOG output_groupStatus(int nPlayerId, int nGroupIdx)
	{
		int index = this.listEntry.IndexOf(nPlayerId);
		L_TEMP_PVP_LOG result = this.listPlayer[index].listGroup[nGroupIdx].outputStatus();
		return result;
	}

	/// <summary>
	/// Only group attack logs are handled: the attacker decoded from nLogInfo[0] is prepared by
	/// setAtk and keeps the log type and data for _charaAction.
	/// </summary>
	public void setupPlaylog(int nLogType, int[] nLogInfo)
	{
		switch ((MC_PvPDef.E_LOG)nLogType)
		{
		case MC_PvPDef.E_LOG.GROUP_ATK:
		case MC_PvPDef.E_LOG.GROUP_ATK_CRI:
		{
			int index = this.listEntry.IndexOf(nLogInfo[0] / 3 + 1);
			int targetIndex = this.listEntry.IndexOf(nLogInfo[1] / 3 + 1);
			this.listPlayer[index].listGroup[nLogInfo[0] % 3].setAtk();
			this.listPlayer[index].listGroup[nLogInfo[0] % 3].nLogType = nLogType;
			this.listPlayer[index].listGroup[nLogInfo[0] % 3].nLogInfo = nLogInfo;
			break;
		}
		}
	}

	/// <summary>
	/// Moves each animating card for the current frame and must be called every frame while a log
	/// plays.
	/// </summary>
	public void playLog()
	{
		foreach (PlayerInfo playerInfo in this.listPlayer)
		{
			for (int i = 0; i < playerInfo.listGroup.Count; i++)
			{
				MC_PvpDeckGroup group = playerInfo.listGroup[i];
				switch (group.eAct)
				{
				case MC_PvPDef.E_ACT.ATTACK_SET:
				{
					// Progress reaches 1 after 0.2 seconds; the outward move ends once it reaches
					// fTimeRatioMax.
					float progress = (Time.time - group.fMoveStartTime) / 0.2f;
					group.vecPos.x = MC_Math.getBezPoint(group.vecPosSt.x, group.vecPosEd.x, group.vecPosEd.x, progress);
					group.vecPos.y = MC_Math.getBezPoint(group.vecPosSt.y, group.vecPosEd.y, group.vecPosEd.y, progress);
					group.fScale = Mathf.Lerp(group.fScaleSt, group.fScaleEd, progress);
					if (this.cCardBattle.fTimeRatioMax <= progress)
					{
						group.vecPos = group.vecPosEd;
						group.fScale = group.fScaleEd;
						group.eAct = MC_PvPDef.E_ACT.ATTACK;
						int index = this.listEntry.IndexOf(group.nLogInfo[1] / 3 + 1);
						// The hit effect gets _charaAction as its callback, which applies the
						// damage and starts the return move.
						this.cCardBattle.cEffect.create("PlayerNormal", group.vecPos, this.listPlayer[index].listGroup[group.nLogInfo[1] % 3].goCard.transform.position, group, this._charaAction, this.listPlayer[index].listGroup[group.nLogInfo[1] % 3].goCard);
					}
					group.goCard.transform.position = group.vecPos;
					group.vefScale.x = (group.vefScale.y = group.fScale);
					group.goCard.transform.localScale = group.vefScale;
					break;
				}
				case MC_PvPDef.E_ACT.ATTACK_BACK:
				{
					// The return move runs from the end position back to the start over 0.5
					// seconds, then the group goes to WAIT.
					float progress = (Time.time - group.fMoveStartTime) / 0.5f;
					group.vecPos.x = MC_Math.getBezPoint(group.vecPosEd.x, group.vecPosSt.x, group.vecPosSt.x, progress);
					group.vecPos.y = MC_Math.getBezPoint(group.vecPosEd.y, group.vecPosSt.y, group.vecPosSt.y, progress);
					group.fScale = Mathf.Lerp(group.fScaleEd, group.fScaleSt, progress);
					if (this.cCardBattle.fTimeRatioMax <= progress)
					{
						group.vecPos = group.vecPosSt;
						group.fScale = group.fScaleSt;
						group.eAct = MC_PvPDef.E_ACT.WAIT;
					}
					group.goCard.transform.position = group.vecPos;
					group.vefScale.x = (group.vefScale.y = group.fScale);
					group.goCard.transform.localScale = group.vefScale;
					break;
				}
				}
			}
		}
	}

	public bool isWait()
	{
		foreach (PlayerInfo playerInfo in this.listPlayer)
		{
			for (int i = 0; i < playerInfo.listGroup.Count; i++)
			{
				// A group counts as idle when eAct is at its zero value and, if it has a card,
				// that card is not shaking.
				if (playerInfo.listGroup[i].eAct != 0 || ((bool)playerInfo.listGroup[i].goCard && playerInfo.listGroup[i].goCard.GetComponent<MC_ShakeObject>().isShake()))
				{
					return false;
				}
			}
		}
		return true;
	}
}
