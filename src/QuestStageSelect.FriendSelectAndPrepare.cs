/*
 * Fills each friend row on the quest start screen from listFriend, wires each row's select button
 * and leader card, and then runs the quest start checks and prepare request. loadFriendObj picks
 * the highlighted friend. In StageSelect mode it writes that friend's id, card data and special
 * flags into UserSelectQuestInfo and MC_GameMaster. onSelectButtonClick later overwrites that same
 * shared selection. OnClickQuestStart checks the leader card, stamina, the limit and the avatar
 * match before prepareQuest stores temporary data and sends a prepare request.
 * resultCheckPrepareQuest reads the status flags held in MC_GameMaster to either call startApi or
 * show one error dialog.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;	// List<>を使用するために必要
using UnityEngine.Events;	// AddListlenerメソッドを利用するために必要
using System;

/// <summary>
/// クエスト開始画面
/// </summary>
public partial class QuestStageSelect : PageBase
{
	/// <summary>
	/// Fetches the six avatar icons into fields, then fills row i from listFriend[i]. The rows and
	/// listFriend must line up index for index, and listFriend needs at least as many entries as
	/// there are rows.
	/// </summary>
	private void loadFriendObj(List<GameObject> friendRowObjectList)
	{
		AssetBundle ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		// Every background, mark and status sprite below is loaded from this bundle.
		AssetBundle abQA = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);

		// The icons are cached in fields so the avatar switch further down can reuse them for
		// every row.
		Sprite SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_miku.png");
		mikuIcon = SP;

		SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_rin.png");
		rinIcon = SP;

		SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_len.png");
		lenIcon = SP;

		SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_meiko.png");
		meikoIcon = SP;

		SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_luka.png");
		lukaIcon = SP;

		SP = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "icon_kaito.png");
		kaitoIcon = SP;

		GameObject row;
		M_CARD TempCard = null;
		for (int i = 0; i < friendRowObjectList.Count; i++)
		{
			row = friendRowObjectList[i];

			// Each row must contain these children under these exact names. Find returns null for
			// a missing child, and .gameObject on that null fails.
			GameObject questselect_friendlist_buttonsymbol_bg = row.transform.Find("Background").gameObject;
			GameObject LeaderCard = row.transform.Find("CardSprite").gameObject;
			Transform friendDetailInfo = row.transform.Find("Friend");
			GameObject avator = friendDetailInfo.transform.Find("AvatarSprite").gameObject;
			GameObject friendName = friendDetailInfo.transform.Find("FriendNameText").gameObject;
			GameObject friendLv = friendDetailInfo.transform.Find("FriendLevelText").gameObject;
			GameObject aLastLoginText = row.transform.Find("LastLoginText").gameObject;
			GameObject aLastLoginValueText = row.transform.Find("LastLoginShortText").gameObject;
			GameObject yell = row.transform.Find("YellText").gameObject;
			GameObject att = row.transform.Find("ATT").gameObject;
			GameObject def = row.transform.Find("DEF").gameObject;
			GameObject hp = row.transform.Find("HP").gameObject;
			GameObject friendMark = row.transform.Find("FriendMarkSprite").gameObject;
			/*コメント追加*/
            GameObject userComment = row.transform.Find("UserComment").gameObject;
			GameObject comment = row.transform.Find("UserComment").transform.Find("Text").gameObject;

			// When a friend is already selected, only the row whose USER_ID matches gets the
			// outline. When SelectFriendId is 0, row 0 is outlined and becomes the selection. For
			// example, with SelectFriendId 0 and three rows, row 0 is outlined and rows 1 and 2
			// are not.
			if (UserSelectQuestInfo.SelectFriendId != 0)
			{
				if (listFriend[i].USER_ID == UserSelectQuestInfo.SelectFriendId)
				{
					questselect_friendlist_buttonsymbol_bg.GetComponent<Outline>().enabled = true;
					
					if (TargetMode == FriendMode.StageSelect)
					{
						// Only StageSelect mode stores the highlighted friend's id, card data and
						// special flags as the current selection; other modes change only the
						// outline.
						friendId = UserSelectQuestInfo.SelectFriendId = listFriend[i].USER_ID;
						UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(friendId);
						Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard = listFriend[i].SPECIAL_TYPE;
						Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard = listFriend[i].EVENT_SPECIAL_TYPE;
					}
					

				}
				else
				{
					questselect_friendlist_buttonsymbol_bg.GetComponent<Outline>().enabled = false;
				}
			}
			else if (i == 0)
			{
				questselect_friendlist_buttonsymbol_bg.GetComponent<Outline>().enabled = true;
				
				if (TargetMode == FriendMode.StageSelect)
				{
					friendId = UserSelectQuestInfo.SelectFriendId = listFriend[i].USER_ID;
					UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(friendId);
					Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard = listFriend[i].SPECIAL_TYPE;
					Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard = listFriend[i].EVENT_SPECIAL_TYPE;
				}
				
			}
			else
			{
				questselect_friendlist_buttonsymbol_bg.GetComponent<Outline>().enabled = false;
			}

			// 各ゲームオブジェクトを表示させる
			avator.SetActive(true);
			questselect_friendlist_buttonsymbol_bg.SetActive(true);
			LeaderCard.SetActive(true);
			friendName.SetActive(true);
			aLastLoginText.SetActive(true);
			aLastLoginValueText.SetActive(false);
			yell.SetActive(false);
			att.SetActive(false);
			def.SetActive(false);
			hp.SetActive(false);
			friendMark.SetActive(false);

			//新しいButtonクラスの設定方法

			UnityEngine.Events.UnityAction selectAction =
				delegate ()
			{
				// The delegate captures this row's own Background, so its parent, the row object,
				// is passed. The row's name must start with the friend id, before any '#'.
				onSelectButtonClick(questselect_friendlist_buttonsymbol_bg.transform.parent.gameObject);
			};

			// Sets the button label to the "Select" common text and attaches the select delegate.
			settingUIButton(questselect_friendlist_buttonsymbol_bg, Singleton<MC_CommonText>.getInstance.Get("Select"), selectAction);



			// 各ゲームオブジェクトを表示させる
			aLastLoginText.SetActive(true);
			aLastLoginValueText.SetActive(true);
			yell.SetActive(true);
			att.SetActive(true);
			def.SetActive(true);
			hp.SetActive(true);

			// リーダーカードの設定
			if (LeaderCard != null)
			{
				CardSprite cardSprite = LeaderCard.GetComponent<CardSprite>();
				if (cardSprite != null &&
					Singleton<MC_GameData>.getInstance.dicM_Card != null &&
					Singleton<MC_GameData>.getInstance.dicM_Card.Count > 0)
				{
					// Master cards are keyed by LEADER_CARD_ID as a string. The card's ASSET_NAME
					// must be an integer string for setup below.
					TempCard = Singleton<MC_GameData>.getInstance.dicM_Card[listFriend[i].LEADER_CARD_ID.ToString()];
					if (TempCard != null)
					{
						cardSprite.gameObject
							.GetComponent<MC_Card>()
							.setup(
								MC_Def.E_CARD_TYPE.CARD_S,
								int.Parse(TempCard.ASSET_NAME)
							);

						// 属性アイコン
						MC_Master.createAttributeIcon(
							listFriend[i].CARD_ATTRIBUTE_TYPE,
							"s",
							cardSprite.gameObject,
							SpriteAlignment.TopLeft,
							0.0f,
							0.0f,
							26f
						);

						// Attaches a tap listener that opens friend info for listFriend[i]. A
						// listener is added each time the row is filled.
						OnCardClick(LeaderCard, i);

						if (TargetMode == FriendMode.StageSelect)
						{
							// The special and event-special marks are drawn only in StageSelect
							// mode, when the matching flag is 1.
							if (listFriend[i].SPECIAL_TYPE == 1)
							{
								cardSprite.gameObject
								.GetComponent<MC_Card>()
								.setSpecialMark(cardSprite.gameObject);
							}
							if (listFriend[i].EVENT_SPECIAL_TYPE == 1)
							{
								cardSprite.gameObject
								.GetComponent<MC_Card>()
								.setEventSpecialMark(cardSprite.gameObject);
							}
						}
					}

					Text Label = LeaderCard.transform.Find("Text").GetComponent<Text>();
					if (Label != null)
					{
						// Shows "Lv:MAX" when the friend's card level equals the card's
						// LIMIT_BREAK_MAX_LV. For example, with a max of 80, level 80 shows
						// "Lv:MAX" and level 45 shows "Lv:45".
						if (TempCard.LIMIT_BREAK_MAX_LV == listFriend[i].CARD_LV)
						{
							Label.text = "Lv:MAX";
						}
						else
						{
							Label.text = "Lv:" + listFriend[i].CARD_LV.ToString();
						}
					}
				}
			}

			if (null != questselect_friendlist_buttonsymbol_bg)
			{
				UnityEngine.UI.Image imageComponent = questselect_friendlist_buttonsymbol_bg.GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						// Sprites are loaded by file name from abQA, here "friend_list_bg.png".
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_list_bg"));
						imageComponent.sprite = SP;
					}
				}
			}

			if (TargetMode == FriendMode.StageSelect)
			{
				// The friend mark appears only in StageSelect mode for friends whose STATE_ID is
				// 1.
				if (listFriend[i].STATE_ID == 1)
				{
					friendMark.SetActive(true);
				}
			}
			if (null != friendMark)
			{
				UnityEngine.UI.Image imageComponent = friendMark.GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_icon"));
						imageComponent.sprite = SP;
					}
				}
			}

			if (null != userComment)
			{
				UnityEngine.UI.Image imageComponent = userComment.GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_usercomment_bg"));
						imageComponent.sprite = SP;
					}
				}
			}

			// ユーザー名背景
			if (null != friendDetailInfo)
			{
				UnityEngine.UI.Image imageComponent = friendDetailInfo.GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_username_bg"));
						imageComponent.sprite = SP;
					}
				}
			}

			// アバター画像
			if (null != avator)
			{
				UnityEngine.UI.Image imageComponent = avator.GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					// TYPE values 1 through 6 pick one of the six cached icons; the order is not
					// sequential, since 4, 5 and 6 map differently from their field order. Any
					// other TYPE hides the avatar object.
					switch (listFriend[i].TYPE)
					{
						case 1:
							imageComponent.sprite = mikuIcon;
							break;
						case 2:
							imageComponent.sprite = rinIcon;
							break;
						case 3:
							imageComponent.sprite = lenIcon;
							break;
						case 6:
							imageComponent.sprite = meikoIcon;
							break;
						case 4:
							imageComponent.sprite = lukaIcon;
							break;
						case 5:
							imageComponent.sprite = kaitoIcon;
							break;

						default:
							avator.SetActive(false);
							break;
					}
				}
			}


			// ユーザ名
			if (null != friendName)
			{
				Text textComponent = friendName.GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = listFriend[i].FRIEND_NAME;
				}
			}

			// ログイン時間
			if (null != aLastLoginText)
			{
				Text textComponent = aLastLoginText.GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = "最終ログイン";
				}
			}

			// ログイン時間値
			if (null != aLastLoginValueText)
			{
				Text textComponent = aLastLoginValueText.GetComponent<Text>();
				if (null != textComponent)
				{
					// CalDate turns LAST_ACCESS_DATE into the short text shown next to the login
					// label.
					textComponent.text = friendModel.CalDate(listFriend[i].LAST_ACCESS_DATE);
				}
			}

			// レベル
			if (null != friendLv)
			{
				Text textComponent = friendLv.GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead") +
										 listFriend[i].LV.ToString();
				}
			}

			// 選手への声援
			if (null != yell)
			{
				Text textComponent = yell.GetComponent<Text>();
				if (null != textComponent)
				{
					string text = string.Empty;
					// STATE_ID 1 with no cheer today shows the FRIEND_POINT_FRIEND value. No cheer
					// today means LAST_CHEER_DATE is empty or falls on another day. STATE_ID 1
					// with a cheer today, or any other STATE_ID, shows FRIEND_POINT_NORMAL.
					if (listFriend[i].STATE_ID == 1)
					{
						if (string.IsNullOrEmpty(listFriend[i].LAST_CHEER_DATE))
						{
							text = Singleton<MC_CommonText>.getInstance.Get("YellPt",
							new string[]{
								Singleton<MC_CommonSetting>.getInstance.Get("FRIEND_POINT_FRIEND")
							});
						}
						else if (CheckSameDay(listFriend[i].LAST_CHEER_DATE))
						{
							text = Singleton<MC_CommonText>.getInstance.Get("YellPt",
							new string[]{
								Singleton<MC_CommonSetting>.getInstance.Get("FRIEND_POINT_NORMAL")
							});
						}
						else
						{
							text = Singleton<MC_CommonText>.getInstance.Get("YellPt",
							new string[]{
								Singleton<MC_CommonSetting>.getInstance.Get("FRIEND_POINT_FRIEND")
							});
						}
					}
					else
					{
						text = Singleton<MC_CommonText>.getInstance.Get("YellPt",
						new string[]{
							Singleton<MC_CommonSetting>.getInstance.Get("FRIEND_POINT_NORMAL")
						});
					}
					textComponent.text = text;
				}
			}

			// ATK
			if (null != att)
			{
				// The stat children must each contain "Value" and "Icon" children; the same lookup
				// is repeated for DEF and HP.
				Text textComponent = att.transform.Find("Value").GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = listFriend[i].ATT.ToString();
				}
				UnityEngine.UI.Image imageComponent = att.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_st_power"));
						imageComponent.sprite = SP;
					}
				}
			}

			// DEF
			if (null != def)
			{
				Text textComponent = def.transform.Find("Value").GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = listFriend[i].DEF.ToString();
				}
				UnityEngine.UI.Image imageComponent = def.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_st_defense"));
						imageComponent.sprite = SP;
					}
				}
			}

			// HP
			if (null != hp)
			{
				Text textComponent = hp.transform.Find("Value").GetComponent<Text>();
				if (null != textComponent)
				{
					textComponent.text = listFriend[i].HP.ToString();
				}
				UnityEngine.UI.Image imageComponent = hp.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
				if (null != imageComponent)
				{
					if (imageComponent != null)
					{
						SP = abQA.LoadAsset<Sprite>(string.Format("{0}.png", "friend_st_hp"));
						imageComponent.sprite = SP;
					}
				}
			}

			//コメント
			if (null != comment)
			{
				Text textComponent = comment.GetComponent<Text>();
				if (null != textComponent)
				{
					string commentText = listFriend[i].COMMENT;
					// Turns CRLF and lone CR into LF so that Split yields real lines. A null
					// COMMENT makes commentLines null, and the text is then set to null.
					string replaceText = commentText?.Replace("\r\n", "\n").Replace("\r", "\n");
					string[] commentLines = replaceText?.Split('\n');
					if (null != commentLines && commentLines.Length > 0)
					{
						// Only the first line is shown; if it is longer than CommentLength, it is
						// cut and NextText is appended. For example, with CommentLength 5, "Hello
						// there\nbye" shows "Hello" plus NextText.
						commentText = commentLines[0].Length > CommentLength ? commentLines[0].Substring(0, CommentLength) + NextText : commentLines[0];
					}
					textComponent.text = commentText;

				}
			}
		}
	}

	/// <summary>
	/// カードタップ
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="index"></param>
	private void OnCardClick(GameObject obj, int index)
	{
		// The delegate captures index and reads listFriend[index] when tapped, so it uses whatever
		// list the field holds at that moment.
		UnityEngine.Events.UnityAction ActionMethod = delegate ()
		{
			ShowFriendInfo(listFriend[index].USER_ID.ToString());
		};

		//新しいButtonクラスの設定方法
		obj.GetComponent<Button>().onClick.AddListener(ActionMethod);
	}

	/// <summary>
	/// カードタップ後の処理
	/// </summary>
	/// <param name="friendID"></param>
	private void ShowFriendInfo(string friendID)
	{
		// Takes the part before any '#' as the numeric id; a plain USER_ID string has no '#', so
		// the whole string is parsed.
		string[] idParts = friendID.Split('#');
		Singleton<MC_GameMaster>.getInstance.TargetFriendId = int.Parse(idParts[0]);

		// ポップアップ開く（クエスト結果のみ）
		if (SceneManager.GetActiveScene().name == "QuestResult")
		{
			// Only in the QuestResult scene does it also write FRIEND_ID into the first stored
			// L_TEMP_PREPARE and build the friend info popup. In other scenes only TargetFriendId
			// is set.
			GameObject questContent = GameObject.Find("QuestResult");
			List<L_TEMP_PREPARE> listLTempPrepare = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PREPARE>();
			if (null != listLTempPrepare && 0 < listLTempPrepare.Count)
			{
				listLTempPrepare[0].FRIEND_ID = int.Parse(idParts[0]);
				questContent.GetComponent<QuestResult>().cL_TempPrepare = listLTempPrepare[0];
			}
			questContent.GetComponent<QuestResult>()._createFriendInfo();
		}
	}

	/// <summary>
	/// ボタン設定する共通的なメソッド
	/// </summary>
	/// <param name="obj">ボタンオブジェクト</param>
	/// <param name="buttonLabelText">ボタンラベル</param>
	/// <param name="onClickEvent">UnityのAddListenerメソッドに渡す必要のあるもの</param>
	private void settingUIButton(GameObject obj, string buttonLabelText, UnityAction onClickEvent)
	{

		//-------------------------------------------
		//アタッチしたボタンにAddListenerでonClickEventを設定している。
		//-------------------------------------------
		if (null != obj.transform.Find("Text"))
		{
			// The label is set only when a "Text" child with a Text component exists.
			Text buttonLabel = obj.transform.Find("Text").GetComponent<Text>();
			if (null != buttonLabel)
			{
				buttonLabel.text = buttonLabelText;
			}
		}

		// The listener is added only when the object has a Button; otherwise the call does
		// nothing.
		Button Comp = obj.GetComponent<Button>();
		if (null != Comp)
		{
			Comp.onClick.AddListener(onClickEvent);
		}
	}

	public void SetisBackGroundTap()
	{
		// Clears the guard flag so onSelectButtonClick accepts taps again.
		isBackGroundTap = false;
	}

	/// <summary>
	/// ログイン時間の日にちをチェック
	/// </summary>
	/// <returns>今日はtrue以前はfalse</returns>
	/// <param name="targetData">Target date.</param>
	private bool CheckSameDay(string targetData)
	{
		DateTime Temp = DateTime.MinValue;
		// An unparsable date returns false, so the yell text treats that friend as not cheered
		// today.
		if (DateTime.TryParse(targetData, out Temp))
		{
			return MC_Clock.getServerTime()
							.Date == Temp.Date;
		}
		return false;
	}

	/// <summary>
	/// 選択ボタンクリック
	/// </summary>
	/// <param name="obj"></param>
	private void onSelectButtonClick(GameObject obj)
	{
		// The flag blocks re-entry while a selection is being applied; the method resets it at its
		// end.
		if (isBackGroundTap)
		{
			return;
		}
		isBackGroundTap = true;
		// Row names carry the friend id before '#'. For example, "12345#2" selects friend 12345.
		string[] nameParts = obj.name.Split('#');
		// フレンドIDを取得
		if (null == nameParts) return;
		// 選択されたフレンドIDを保持
		friendId = UserSelectQuestInfo.SelectFriendId = int.Parse(nameParts[0]);
		// 選択されたフレンドIDをもとに、対象のフレンドカード情報を取得する
		UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(friendId);

		// 選択フレンドの特殊味方フラグ・イベント特殊味方フラグ本体に保持する
		L_FRIEND friend = friendModel.GetFriendData(friendId);
		// The special flags are updated only when friend data is found; otherwise the previous
		// values stay in MC_GameMaster.
		if (null != friend)
		{
			Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard = friend.SPECIAL_TYPE;
			Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard = friend.EVENT_SPECIAL_TYPE;
		}

		// changeSelectFriend runs before the deck reload so that the deck totals reflect the new
		// friend. questDialogObj must hold a DeckContents child with MC_Deck.
		changeSelectFriend();
		// デッキの表示を更新する
		var deck = questDialogObj.transform.Find("DeckContents").GetComponent<MC_Deck>();
		deck.ReloadDeckTotalParameter();
		isBackGroundTap = false;

	}

	/// <summary>
	/// ステージ選択時に使用できるフレンドを取得する
	/// </summary>
	private void getStageSelectFriend()
	{
		// Replaces listFriend with the friends usable from stage select; loadFriendObj indexes
		// into this list.
		listFriend = friendModel.getStageSelectFriend();
	}

	/// <summary>
	/// フレンド人数を設定する
	/// </summary>
	private void SetFriendCountLabel(int max, List<L_FRIEND> cnt)
	{
		if (null != friendCountLabel)
		{
			Text text = friendCountLabel.transform.Find("Text").GetComponent<Text>();

			if (null == cnt)
			{
				// A null list is shown as a count of "0" against max.
				text.text = Singleton<MC_CommonText>.getInstance.Get("Message_Friend_Count", new string[] { "0", max.ToString() });
			}
			else
			{
				text.text = Singleton<MC_CommonText>.getInstance.Get("Message_Friend_Count", new string[] { cnt.Count.ToString(), max.ToString() });
			}
		}
	}

	/// <summary>
	/// クエスト開始（デッキリーダーカードがなければクエストを開始できないとするのが仕様）
	/// </summary>
	private void OnClickQuestStart()
	{
		isSelectButton = false;
		friendRowObjectList = new List<GameObject>();

		List<U_STATUS> listUStatus = Singleton<MC_LocalData>
			.getInstance
			.loadData<U_STATUS>();
		// The checks run in order: missing friend card, then stamina, then the limit, then the
		// avatar match. Only the last path reaches prepareQuest.
		if (!isFriendCard)
		{
			ePhase = E_PHASE.DRAW;
			isQuestStart = false;
			isTap = false;
			_createErrorDialog(
			0,
			string.Empty,
			Singleton<MC_CommonText>.getInstance.Get(NotExistDeckLeaderCardMessage),
			1,
			null,
			null,
			"Win_ErrorQuestStart"
			);
		}
		else if (null != listUStatus && stamina > listUStatus[0].STM_MAX && stamina > listUStatus[0].STM)
		{
			// Stops here when the requested stamina exceeds both STM_MAX and the current STM of
			// the first U_STATUS entry. For example, stamina 30 with STM 25 and STM_MAX 100 passes
			// on.
			ePhase = E_PHASE.DRAW;
			isQuestStart = false;
			isTap = false;
			_createErrorDialog(
			0,
			Singleton<MC_CommonText>.getInstance.Get(MessageNonStamina),
			Singleton<MC_CommonText>.getInstance.Get(MessageUserStaminaError),
			1,
			null,
			null,
			"Win_ErrorStamina"
			);
		}
		else
		{
			// When CheckLimitOver returns false, the avatar is hidden and the method stops without
			// sending any prepare request.
			if (!MC_User.CheckLimitOver())
			{
				if (null != userAvatar)
				{
					userAvatar.SetActive(false);
				}
				return;
			}
			// ステージ専用アバターがある場合
			// ホームで設定したアバターとステージ設置アバターが異なる場合は確認メッセージを表示する
			string setting = Singleton<MC_CommonSetting>.getInstance.Get("CHECK_STAGE_AVATAR_MATCH");
			// The avatar match check runs only when CHECK_STAGE_AVATAR_MATCH is "1". It sets DRAW
			// and clears isQuestStart even when the check then passes.
			if (null != setting && setting == "1")
			{
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				// ステージ設定アバター
				CharacterType[] AreaCharacterTypes = UserSelectQuestInfo.AreaCharacterTypes;
				// ユーザ設定アバター
				int userCharaId = MC_User.GetCharaId();
				// チェックフラグ
				bool isCheck = false;
				// ステージ設定がある場合
				if (null != AreaCharacterTypes)
				{
					// The check passes when the user's character id equals any of the stage's
					// types; a null stage list skips the check.
					for (int i = 0; i < AreaCharacterTypes.Length; i++)
					{
						if (userCharaId == (int)AreaCharacterTypes[i])
						{
							isCheck = true;
							break;
						}
					}
				}
				else
				{
					// ステージ設定がない場合はスルーする
					isCheck = true;
				}

				if (!isCheck)
				{
					// On a mismatch, a two-button window opens with both buttons routed to
					// onWindowClick, and the method returns before prepareQuest.
					isTap = false;
					if (null != userAvatar)
					{
						userAvatar.SetActive(false);
					}

					// メケクエ確認
					Dictionary<string, string> data = new Dictionary<string, string>();
					data.Add(
						MC_WindowMng.KEY_TITLE,
						Singleton<MC_CommonText>.getInstance.Get("Message_CommonConfirm")
					);
					data.Add(
						MC_WindowMng.KEY_MESSAGE,
						Singleton<MC_CommonText>.getInstance.Get("Message_ConfirmStageAvatarMatch")
					);
					// ボタンテキスト
					data.Add(
						MC_WindowMng.KEY_L_BTN,
						Singleton<MC_CommonText>.getInstance.Get("Message_Change")
					);
					data.Add(
						MC_WindowMng.KEY_R_BTN,
						Singleton<MC_CommonText>.getInstance.Get("Yes")
					);
					Singleton<MC_WindowMng>.getInstance
						.addCommonPrefab(
							MC_WindowMng.E_ADD_MODE.CHANGE,
							"Win_Difference_Chara",
							data,
							MC_WindowMng.E_BTN_TYPE.TWO,
							0.0f,
							onWindowClick,
							onWindowClick
						);

					return;
				}
			}
			prepareQuest();
		}
	}

	/// <summary>
	/// フレンドカード画面を閉じる
	/// </summary>
	public void SetActOut()
	{
		ePhase = E_PHASE.DRAW;
		// A Footer object must exist in the scene. Its buttons are re-enabled before the phase
		// becomes ACT_OUT.
		Footer footer = GameObject.Find("Footer").GetComponent<Footer>();
		footer.setButtonEnable(true);
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// クエストデータを事前に保持
	/// </summary>
	private void prepareQuest()
	{
		// Clears leftover quest data and any earlier L_TEMP_PREPARE before a new prepare.
		MC_BattleMaster.removeQuestLocalData();
		Singleton<MC_LocalData>.getInstance.removeData<L_TEMP_PREPARE>();

		// Event quests store an L_TEMP_PREPARE holding the ids, stamina and current card and
		// costume counts before the request. Other quests send PrepareQuestAPI with TIMEZONE
		// instead.
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
		{
			//-------------------------------------------
			// クエスト時に使用した出撃カード、コスチューム数を保持するために、
			// Joinから取得できないので代替策として作ったL_TEMP_PREPAREを使用する。
			//-------------------------------------------
			L_TEMP_PREPARE tempIsEvent = new L_TEMP_PREPARE();
			tempIsEvent.AREA_ID = userArea;
			tempIsEvent.STAGE_ID = userStage;
			tempIsEvent.QUEST_ID = userQuest;
			tempIsEvent.QUEST_SUB_ID = userQuestSubId;
			tempIsEvent.DECK_ID = deckId;
			tempIsEvent.FRIEND_ID = friendId;
			tempIsEvent.FIRST_USER_ID = firstUserId;
			tempIsEvent.USER_RAID_BOSS_ID = userRaidBossId;
			tempIsEvent.IS_EVENT = (int)UserSelectQuestInfo.QuestType;
			tempIsEvent.USE_STAMINA = stamina;
			tempIsEvent.USER_CARD_CNT = Singleton<MC_GameData>.getInstance.listL_Card.Count;
			List<L_USER_AVATAR_ITEM> avatarList = new List<L_USER_AVATAR_ITEM>();
			foreach (var item in Singleton<MC_GameData>.getInstance.listL_UserAvatarItem)
			{
				// Counts avatar items with STATUS 1 or 2 owned by the configured user id. For
				// example, three owned items with statuses 1, 2 and 0 give 2.
				if (item.STATUS == 1 || item.STATUS == 2)
				{
					if (item.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
					{
						avatarList.Add(item);
					}
				}
			}
			tempIsEvent.USER_COSTUME_CNT = avatarList.Count;
			List<L_TEMP_PREPARE> list = new List<L_TEMP_PREPARE>();
			list.Add(tempIsEvent);
			// copyParams fills listL_TempPrepare from this list, which is then what saveData
			// stores locally.
			Singleton<MC_GameData>.getInstance.copyParams(list);
			Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_TempPrepare);

			// The event request omits userQuestSubId and passes firstUserId and userRaidBossId
			// instead.
			PrepareEventQuestAPI api =
				new PrepareEventQuestAPI(userArea, userStage, userQuest, deckId, friendId,
				firstUserId, userRaidBossId, 0, _onPrepareEventQuestAPI);
			// The name given to createApi is the key request uses, so both strings must match.
			Singleton<MC_ApiMng>.getInstance.createApi("PrepareEventQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("PrepareEventQuestAPI");
		}
		else
		{
			PrepareQuestAPI api =
				new PrepareQuestAPI(userArea, userStage, userQuest, userQuestSubId, deckId, friendId, UserSelectQuestInfo.TIMEZONE, 0, _onPrepareQuestAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("PrepareQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("PrepareQuestAPI");
		}
	}

	/// <summary>
	/// クエスト開始EX（本編・イベント共通）
	/// </summary>
	private void prepareQuestEX()
	{
		// Uses its own API name and callback and does not clear local quest data first.
		PrepareQuestAPI api = new PrepareQuestAPI(
		userArea, userStage, userQuest, userQuestSubId, deckId, friendId, UserSelectQuestInfo.TIMEZONE, 0, _onPrepareQuestAPIEX);
		Singleton<MC_ApiMng>.getInstance.createApi("PrepareQuestAPI_EX", api);
		Singleton<MC_ApiMng>.getInstance.request("PrepareQuestAPI_EX");
	}

	/// <summary>
	/// 本編・イベントのプリペアー時の共通結果処理
	/// </summary>
	private void resultCheckPrepareQuest()
	{
		// uStatus
		List<U_STATUS> listUStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>();

		// questStatus comes from nQuestStatus for non-event quests and from nEventQuestStatus for
		// events. questLimit is read only for events and stays 0 otherwise.
		int questStatus;
		int questLimit = 0;

		// 本編の場合
		if (UserSelectQuestInfo.QuestType != QuestAreaSelect.E_QUEST_TYPES.EventQuest)
		{
			questStatus = Singleton<MC_GameMaster>.getInstance.nQuestStatus;
		}
		else
		{
			// イベントの場合
			questStatus = Singleton<MC_GameMaster>.getInstance.nEventQuestStatus;
			questLimit = Singleton<MC_GameMaster>.getInstance.nQuestLimitFlag;
		}

		UnityAction dialogAction = null;

		// questLimit 2 shows the limit dialog, whose action changes the scene to the title, and
		// then returns. Any other value continues to the status switch.
		switch (questLimit)
		{
			case 1:
				break;
			case 2:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				dialogAction = delegate ()
					{
						Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
					};
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get(MessageQuestLimitTitle),
				Singleton<MC_CommonText>.getInstance.Get(MessageQuestLimitError),
				1,
				dialogAction,
				null,
				MessageQuestLimitTitle
				);

				break;
		}

		if (questLimit == 2) return;

		// Status 0 calls startApi and status 1 opens the stamina window coroutine. Statuses 2
		// through 6 show error dialogs and reset isQuestStart and isTap. Any other value does
		// nothing. dialogAction is always null here, since limit 2 has already returned.
		switch (questStatus)
		{
			case 0:	// 問題なし
				startApi();
				break;
			case 1:	// スタミナ不足
				ePhase = E_PHASE.DRAW;
				// Unlike the error cases, this case sets only the phase and leaves isQuestStart
				// and isTap unchanged.
				StartCoroutine(OpenStaminaLackWindow(false));
				break;
			case 2:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get("EndEvent"),
				Singleton<MC_CommonText>.getInstance.Get("OverTimeEvent"),
				1,
				dialogAction,
				null,
				"Win_EndEvent"
				);
				break;
			case 3:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get(MessageRaidTitle),
				Singleton<MC_CommonText>.getInstance.Get(MessageRaidBeatDown),
				1,
				dialogAction,
				null,
				"Win_Message_RaidTitle"
				);
				break;
			case 4:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get(MessageRaidTitle),
				Singleton<MC_CommonText>.getInstance.Get(MessageRaidTimeOver),
				1,
				dialogAction,
				null,
				string.Empty
				);
				break;
			case 5:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get(MessageQuestLimitTitle),
				Singleton<MC_CommonText>.getInstance.Get(MessageQuestLimitError),
				1,
				dialogAction,
				null,
				"Message_QuestLimitNg"
				);
				break;
			case 6:
				ePhase = E_PHASE.DRAW;
				isQuestStart = false;
				isTap = false;
				// エラー表示
				_createErrorDialog(
				0,
				Singleton<MC_CommonText>.getInstance.Get("MessageQuestOneDayLimitTitle"),
				Singleton<MC_CommonText>.getInstance.Get("MessageQuestOneDayLimitError"),
				1,
				dialogAction,
				null,
				"Message_QuestOneDayLimitNg"
				);
				break;
		}
	}
}
