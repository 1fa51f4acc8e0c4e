/*
 * Runs two flows of the quest stage page: an unlock animation on a stage banner, and the pre-quest
 * dialog where the player picks a deck and a friend. DoUnlockAnimation finds the banner named by
 * stageName, hides its lock, dims the background and disables the banner's button, then starts
 * QuestBannerScroll to scroll the stage table and spawn a key object over the banner.
 * viewSelectDeck requests friend data; on success drawQuesetSelect opens the Win_QuestSelect
 * window and waits for navigation loading, then Init dresses the dialog and loadFriendData builds
 * the friend rows, reads the quest's stamina cost and ends with setupDeck's deck-status request.
 * These methods share page fields such as questDialogObj, listFriend, friendRowObjectList,
 * friendId and TargetMode, and read the current selection from UserSelectQuestInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public partial class QuestStageSelect : PageBase
{
    IEnumerator DoUnlockAnimation()
    {

        yield return new WaitForEndOfFrame( );
        // Nothing on the page changes when checkUnlockAnimation returns false.
        if ( !checkUnlockAnimation( ) )
            yield break;

        if (stageName != string.Empty)
        {
            // GameObject.Find matches only active objects by name, so an inactive or missing
            // banner leaves StageObj null and the animation is skipped.
            StageObj = GameObject.Find(stageName);
        
            if (StageObj != null)
            {
                string ScrollName = string.Empty;
                // Event quests scroll inside the "EventView" child and all other quest types
                // inside AreaNormalScrollViewObjectName. If that child is missing, reading
                // .gameObject throws.
                if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
                {
                    ScrollName = "EventView";
                }
                else
                {
                    ScrollName = AreaNormalScrollViewObjectName;
                }
                ScrollObj = transform.Find(ScrollName).gameObject;

                Singleton<MC_Loading>.getInstance.changeFilter(true);
                // The lock is hidden and the background is dimmed to mid grey (128 of 255 per
                // colour channel, alpha 255). The banner's button then stops taking clicks while
                // the key animation runs.
                Lock = StageObj.transform.Find(QuestUnlockObjectName).gameObject;
                Lock.SetActive(false);
                if (Background != null)
                {
                    Background.GetComponent<Image>().color = new Color32(128, 128, 128, 255);
                }
                StageObj.transform.Find(EventBoxObjectName).GetComponent<Button>().interactable = false;
                // Runs as its own coroutine. DoUnlockAnimation does not wait for it and ends right
                // after starting it.
                StartCoroutine(QuestBannerScroll());
            }
        }
        
    }

    IEnumerator QuestBannerScroll()
    {
        // Both objects are set only in DoUnlockAnimation. If either is null, this coroutine ends
        // without doing anything.
        if (StageObj != null && ScrollObj != null)
        {
            yield return new WaitForEndOfFrame();
            //スクロールをオフセット
            float nowY = 0f;
            float offsetHeight = 0f;
            // Rows in the table have negative anchored y, so negating it gives the banner's offset
            // as a positive number. Example: y = -600 and preferredHeight = 200 give nowY 600,
            // offsetHeight 100, and the table's anchored y becomes 500.
            nowY = -StageObj.GetComponent<RectTransform>().anchoredPosition.y;
            offsetHeight = StageObj.GetComponent<LayoutElement>().preferredHeight / 2;
            float nextY = nowY - offsetHeight;
            ScrollObj.transform.Find(StageTableObjectName).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, nextY);
            // A second frame passes after the table moves, and only then is StageIdObj located and
            // its position read.
            yield return new WaitForEndOfFrame();
            GameObject StageIdObj = StageObj.transform.Find(StageIdObjectName).gameObject;

            //演出開始
            AssetBundle _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
            GameObject keyObjectPrefab = _asset.LoadAsset<GameObject>(string.Format("{0}.prefab",KeyPrefabsName));
            keyObj = Instantiate(keyObjectPrefab);
            // Records the animated stage's name on the game master.
            Singleton<MC_GameMaster>.getInstance.stageObjName = stageName;
            // The key is parented to StageIdObj at zero local position so it starts at that
            // object's world position. SetParent keeps world position by default, so reparenting
            // to the page keeps that spot.
            keyObj.transform.SetParent(StageIdObj.transform);
            keyObj.transform.localPosition = Vector3.zero;
            keyObj.transform.localScale = Vector3.one;
            keyObj.transform.SetParent(gameObject.transform);
            // Only x is replaced, with StageIdObj's localPosition.x, which is measured in
            // StageIdObj's own parent. The y and z values from the reparenting stay as they are.
            keyObj.transform.localPosition = new Vector3(StageIdObj.transform.localPosition.x, keyObj.transform.localPosition.y, keyObj.transform.localPosition.z);
            keyObj.transform.localScale = Vector3.one;
            keyObj.AddComponent<MC_UnlockAnimation>();
            // The callback is given a GameObject. It moves that object's Renderer, if there is
            // one, onto the "FG" sorting layer and always returns true.
            MC_Master.setMaterial_Shader(keyObj, 9, (go) =>
            {
                if (go.GetComponent<Renderer>())
                {
                    go.GetComponent<Renderer>().sortingLayerName = "FG" ;
                }
                return true;
            });
        }
    }

    /// <summary>
    /// Every target is null-checked, so the method can be called even when some or none of the
    /// objects exist. Destroy takes effect at the end of the frame.
    /// </summary>
    public void DestroyObject()
    {
        if (userAvatar != null)
        {
            Destroy(userAvatar);
        }
        // Each particle is looked up by name among active objects. Find returns one match, so at
        // most one object per name is removed.
        GameObject particle1 = GameObject.Find("QuestParticle1");
        if (particle1 != null)
        {
            Destroy(particle1);
        }
        GameObject particle2 = GameObject.Find("QuestParticle2");
        if (particle2 != null)
        {
            Destroy(particle2);
        }
        GameObject particle3 = GameObject.Find("QuestParticle3");
        if (particle3 != null)
        {
            Destroy(particle3);
        }
        GameObject particle4 = GameObject.Find("QuestParticle4");
        if (particle4 != null)
        {
            Destroy(particle4);
        }
        GameObject particle5 = GameObject.Find("QuestParticle5");
        if (particle5 != null)
        {
            Destroy(particle5);
        }
        if(stageBackgroundObject != null)
        {
            Destroy(stageBackgroundObject);
        }
    }

    void viewSelectDeck()
    {

        // The chained assignment puts both this page and the game master into QuestClear mode.
        // loadFriendData only refreshes listFriend in StageSelect mode, so in this mode it works
        // with listFriend as it already is.
        TargetMode = Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.QuestClear;
        GetUserFriendQuestAPI GetUserFriendQuestAPI = new GetUserFriendQuestAPI(
                                                                                        UserSelectQuestInfo.SelectAreaId,
                                                                                        UserSelectQuestInfo.SelectStageId,
                                                                                        UserSelectQuestInfo.SelectQuestId,
                                                                                        (int)UserSelectQuestInfo.QuestType,
                                                                     new MC_ApiBase.OnSuccess(_onGetUserFriendQuestAPI));
        // The API is registered and then requested under the same string key, so the two strings
        // must match.
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserFriendQuestAPI", GetUserFriendQuestAPI);
        Singleton<MC_ApiMng>.getInstance.request("GetUserFriendQuestAPI");
    }

    void InitDeckLoad()
    {
        GameObject deckLoadObj = questDialogObj.transform.Find("DeckContents").gameObject;
        // StartCoroutine runs Init only up to its first yield. The MC_Deck calls below therefore
        // run before Init's later steps have finished.
        StartCoroutine(deckLoadObj.GetComponent<MC_Deck>().Init(deckLoadObj.GetComponent<MC_Deck>().MainDeckId,
                                          Singleton<MC_LocalData>.getInstance.loadData<L_DECK_STATUS>(null, MC_LocalData.E_CONDITION.AND),
                                          Singleton<MC_LocalData>.getInstance.loadData<L_DECK_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND),
                                          Singleton<MC_LocalData>.getInstance.loadData<L_DECK_EVENT_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND)
                                          ));

        deckLoadObj.GetComponent<MC_Deck>().TurnOffChangeMainDeckButton();
        deckLoadObj.GetComponent<MC_Deck>().SetLimitDeckCards(deckLoadObj.GetComponent<MC_Deck>().SelectDeckId, false);
        deckLoadObj.GetComponent<MC_Deck>().SetDeckTotalParameter();
        // The two special-card flags are true only when the game master's status values equal 1.
        deckLoadObj.GetComponent<MC_Deck>().SetFriendCard(UserSelectQuestInfo.SelectFriendCardData, (Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard == 1), (Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard == 1));
        isBackButton = false;
        // Each call adds another listener to both buttons. Calling this method twice makes a
        // single click fire twice.
        questDialogObj.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() => OnCancelButtonClick());
        questDialogObj.transform.Find("GotoQuestButton").GetComponent<Button>().onClick.AddListener(() => StartCoroutine(PlayStartAnimation()));
        questDialogObj.transform.Find("DeckContents").transform.Find("DeckView").transform.Find("DeckScrollView").GetComponent<HorizontalScrollSnap>().UpdateChildPositions();

        // Switches to the main deck and then shows the dialog by setting its CanvasGroup alpha to
        // 1.
        StartCoroutine(deckLoadObj.GetComponent<MC_Deck>().ChangeDeck(deckLoadObj.GetComponent<MC_Deck>().MainDeckId));
        questDialogObj.GetComponent<CanvasGroup>().alpha = 1;
    }
    
    void changeSelectFriend()
    {
        GameObject rowObj = null;
        GameObject deckLoadObj = questDialogObj.transform.Find("DeckContents").gameObject;

        // Row names have the form "USER_ID#STATE_ID" (set in createFriendList), so the part before
        // '#' is the user id. Only the row that matches friendId keeps its outline, e.g. with
        // friendId 1234 the row "1234#2" is highlighted. int.Parse throws if a row name does not
        // start with a number.
        for (int loop = 0; loop < friendRowObjectList.Count; loop++)
        {
            rowObj = friendRowObjectList[loop];
            GameObject backgroundObj = rowObj.transform.Find("Background").gameObject;
            string[] userId = rowObj.name.Split('#');

            if (friendId == int.Parse(userId[0]))
            {
                backgroundObj.GetComponent<Outline>().enabled = true;
            }
            else
            {
                backgroundObj.GetComponent<Outline>().enabled = false;
            }
        }
        // The dialog's friend card is refreshed from UserSelectQuestInfo.SelectFriendCardData, not
        // from the row that was highlighted.
        deckLoadObj.GetComponent<MC_Deck>().SetFriendCard(UserSelectQuestInfo.SelectFriendCardData, (Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard == 1), (Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard == 1));
    }

	private void _onGetUserFriendQuestAPI(bool bConnect)
    {
        // On a failed connection nothing happens and the dialog is not opened.
        if (!bConnect)
        {
            //失敗時
            return;
        }

        //成功時
        StartCoroutine(drawQuesetSelect());
    }

    IEnumerator drawQuesetSelect() {

        // The window prefab is loaded in CHANGE mode only the first time. Later calls reuse the
        // cached questDialogObj.
        if(questDialogObj == null)
        {
            Singleton<MC_WindowMng>.getInstance.addLoadPrefab(
                                                                                                      MC_WindowMng.E_ADD_MODE.CHANGE,
                                                                                                      "Win_QuestSelect",
                                                                                                      "Graphics/Common/Prefab/",
                                                                                                      new Dictionary<string, string>(),
                                                                                                      null,
                                                                                                      null,
                                                                                                      null,
                                                                                                      null);
        }

        age.drawTutorialNavi("FriendSelect");

        // Waits one frame at a time until navigation has finished loading, so Init can find the
        // new window by name.
        while (Singleton<MC_Navigation>.getInstance.isLoading())
        {
            yield return null;
        }

        Init();
    }

    void Init()
    {
        // The friend count label starts hidden. loadFriendData shows it again only in the default
        // FriendMode.
        friendCountLabel = GameObject.Find("FriendCountText");
        if (friendCountLabel != null)
        {
            friendCountLabel.SetActive(false);   
        }
        if (questDialogObj == null)
        {
            // When the window was just loaded by drawQuesetSelect, it is found here by its name
            // and cached.
            questDialogObj = GameObject.Find("Win_QuestSelect");
        }
        if (friendModel==null && questDialogObj !=null)
        {
            friendModel = questDialogObj.transform.Find("FriendList/ScrollView").GetComponent<MC_Friend>();
        }

        // Row prefab that createFriendList instantiates for each friend.
        RowObj = Resources.Load<GameObject>("Graphics/Friend/Prefab/FriendListSelectObj");
        // loadFriendData runs once, at the end of the dialog block.
        if (questDialogObj != null)
        {
            GameObject optionButton = questDialogObj.transform.Find("OptionButton").gameObject;
            // Both sprites come from the AreaSelectAssetPath bundle. The option button is restyled
            // and wired only if "deck_btn_bg" loads.
            AssetBundle _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
            Sprite _sprite = _asset.LoadAsset<Sprite>(string.Format("{0}.png", "deck_btn_bg"));
            if (_sprite != null)
            {
                optionButton.GetComponent<Image>().sprite = _sprite;
                optionButton.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                optionButton.GetComponent<Button>().onClick.AddListener(() => OnCostumeChangeButtonClick());
                Text buttonText = optionButton.transform.Find("Text").GetComponent<Text>();
            }
            // One sprite is shared by the deck and friend panels. If it fails to load, both panels
            // get a null sprite.
            _sprite = _asset.LoadAsset<Sprite>(string.Format("{0}.png", "deck_friend_bg"));
            questDialogObj.transform.Find("DeckContents").GetComponent<Image>().sprite = _sprite;
            questDialogObj.transform.Find("FriendList").GetComponent<Image>().sprite = _sprite;
            
            questDialogObj.transform.Find("DeckTitle").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("QuestSelectDeckTitle");
            questDialogObj.transform.Find("FriendTitle").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("QuestSelectFriendTitle");
            questDialogObj.transform.Find("QuestName").GetComponent<Text>().text = NextStageName;
            isBackButton = false;
            loadFriendData();
        }
    }

    void loadFriendData()
    {
        // The scroll view is looked up once and then cached in ContentsObj.
        if (ContentsObj == null)
        {
            ContentsObj = questDialogObj.transform.Find("FriendList/ScrollView").gameObject;
        }

        ParentObj = ContentsObj.transform.Find("Content").gameObject;
        TableObj = ParentObj;

        // Takes the first U_STATUS row. An empty result throws here.
        U_STATUS us = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];

        // Only StageSelect mode reloads the friend list. In any other mode listFriend keeps its
        // earlier contents.
        switch (TargetMode)
        {
            case FriendMode.StageSelect:
                getStageSelectFriend();
				break;
		}

        // Called before the state filter below runs, so the count it gets still includes friends
        // in states 3 to 6.
        SetFriendCountLabel(us.FRIEND_MAX, listFriend);

        AssetBundle _asset = null;
        Sprite _sprite = null;

        ParentObj.transform.localPosition = new Vector3(1, 1, 1);
        // RowObj is the prefab itself, so this resets the position that every later instance
        // copies.
        RowObj.transform.localPosition = new Vector3(0, 0, 0);

        GameObject friendlistObj = GameObject.Find("FriendList Scroll View");
        if (friendlistObj != null)
        {
            friendListUiScrollView = friendlistObj;
        }

        if (listFriend != null)
        {
            //未承認、未承諾、ブロック、Myブロックは非表示
            listFriend.RemoveAll((L_FRIEND data) => data.STATE_ID == 3 || data.STATE_ID == 4 || data.STATE_ID == 5 || data.STATE_ID == 6);
            
            //フレンドが一覧できるMAX人数はMAXFRIENDLISTで設定。
            int max = MAXFRIENDLIST;

            // The list is capped only outside the default mode. For example, if MAXFRIENDLIST were
            // 20 and 35 friends remained, 20 rows would be made; in the default mode all 35 would
            // be.
            if ((TargetMode == default(FriendMode)) || (MAXFRIENDLIST >= listFriend.Count))
            {
                max = listFriend.Count;
            }
            if (friendCountLabel != null)
            {
                if (TargetMode != default(FriendMode))
                {
                    friendCountLabel.SetActive(false);
                }else
                {
                    friendCountLabel.SetActive(true);
                }
            }

            // New rows are appended to friendRowObjectList without clearing it, so a second call
            // adds rows on top of the existing ones.
            createFriendList(max);

            loadFriendObj(friendRowObjectList);

            
        }
        _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

        //フレンドがいなかった場合
        if (listFriend.Count == 0)
        {

            // When no friends remain, the no-friend dialog is shown with its background and a
            // message that depends on the mode. QuestClear mode hides it again at once, and modes
            // not in the switch keep the message text as it was.
            if (NoFriendDialogObj != null)
            {
                //非表示を解除
                NoFriendDialogObj.SetActive(true);

                if (NoFriendDialogObj != null)
                {
                    Image BgObj = NoFriendDialogObj.transform.Find("_Background").GetComponent<Image>();
                    if (BgObj != null)
                    {
                        _sprite = _asset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
                        BgObj.sprite = _sprite;
                        BgObj.color = new Color(255, 255, 255, 255);
                    }
                    //テキスト分岐
                    Text message = NoFriendDialogObj.transform.Find("Text").GetComponent<Text>();
                    if (message != null)
                    {
                        switch(TargetMode)
                        {
                            case FriendMode.Apply:
                                message.text = Singleton<MC_CommonText>.getInstance.Get("NoFriendApply");
                                break;
                            case FriendMode.Reservation:
                                message.text = Singleton<MC_CommonText>.getInstance.Get("NoFriendReservation");
                                break;
                            case FriendMode.List:
                                message.text = Singleton<MC_CommonText>.getInstance.Get("NoFriend");
                                break;
                            case FriendMode.StageSelect:
                                message.text = Singleton<MC_CommonText>.getInstance.Get("NoFriend");
                                break;
                            case FriendMode.QuestClear:
                                NoFriendDialogObj.SetActive(false);
                                break;
                        }
                    }
                }
            }
            if (friendCountLabel != null)
            {
                friendCountLabel.SetActive(false);   
            }
        }
        
        // Copies the current selection into fields that setupDeck sends. firstUserId and isplay
        // are reset to 0.
        userArea = UserSelectQuestInfo.SelectAreaId;
        userStage = UserSelectQuestInfo.SelectStageId;
        userQuest = UserSelectQuestInfo.SelectQuestId;
        userQuestSubId = UserSelectQuestInfo.SelectQuestSubId;
        friendId = UserSelectQuestInfo.SelectFriendId;
        firstUserId = 0;
        userRaidBossId = UserSelectQuestInfo.UserRaidBossId;
        isplay = 0;

		Dictionary<string, object> where = new Dictionary<string, object>();

        // For event quests the area, stage and quest ids serve as the event id, event quest id and
        // event quest sub id. Only the first matching row is used.
        if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
        {
            where.Add("EVENT_ID", userArea);
            where.Add("EVENT_QUEST_ID", userStage);
            where.Add("EVENT_QUEST_SUB_ID", userQuest);
            List<M_EVENT_QUEST> m_event_quests = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST>(where, MC_LocalData.E_CONDITION.AND);

            // If no master row matches, stamina and staminause keep their earlier values.
            // Otherwise both become the quest's STM_USE.
            if (m_event_quests != null
                && m_event_quests.Count > 0)
            {
                stamina = m_event_quests[0].STM_USE;
                staminause = m_event_quests[0].STM_USE;
            }
        }
        else
        {
            where.Add("AREA_ID", userArea);
            where.Add("STAGE_ID", userStage);
            where.Add("QUEST_ID", userQuest);
            List<M_QUEST> m_quests = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST>(where, MC_LocalData.E_CONDITION.AND);

            if (m_quests != null
                && m_quests.Count > 0)
            {
                stamina = m_quests[0].STM_USE;
                staminause = m_quests[0].STM_USE;
            }
        }

        // The last step of the load path, which sends the deck-status request.
        setupDeck();

        // 作成したuwhere等はここ以降使う予定がないのでnull
        where = null;
        _asset = null;
        _sprite = null;
    }

    void createFriendList(int max)
    {
        GameObject rowObj = null;

        // Rows are made from the first max entries. An entry skipped for state 3 to 6 still counts
        // toward max, so fewer than max rows can result.
        for (int loop = 0; loop < max; loop++)
        {
            if (listFriend[loop].STATE_ID == 3 || listFriend[loop].STATE_ID == 4  || listFriend[loop].STATE_ID == 5  || listFriend[loop].STATE_ID == 6)
            {
                continue;
            }
            rowObj = GameObject.Instantiate(RowObj) as GameObject;
            rowObj.transform.localPosition = new Vector3(0, 0, 0);
            rowObj.transform.localScale = new Vector3(1, 1, 1);

            // For example, user 1234 in state 2 becomes the row "1234#2". changeSelectFriend
            // parses this name back.
            string buf = listFriend[loop].USER_ID.ToString() + "#" + listFriend[loop].STATE_ID.ToString();
            rowObj.name = buf;

            // SetParent keeps world transforms, which can change local scale. The prefab's scale
            // is therefore applied again after parenting.
            rowObj.transform.SetParent(ParentObj.transform);
            rowObj.transform.localScale = new Vector3(RowObj.transform.localScale.x, RowObj.transform.localScale.y, RowObj.transform.localScale.z);

            friendRowObjectList.Add(rowObj);
        }
    }

    void setupDeck()
    {
        // The event flag is 1 for event quests and 0 otherwise. firstUserId is the 0 set in
        // loadFriendData. The response goes to _onGetUserDeckStatusAPI.
        GetUserDeckStatusAPI GetUserDeckStatusAPI = new GetUserDeckStatusAPI(
                                                                                                      friendId,
                                                                                                      userArea,
                                                                                                      userStage,
                                                                                                      userQuest,
                                                                                                      UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest ? 1 : 0,
                                                                                                      userRaidBossId,
                                                                                                      firstUserId,
                                                                                                      new MC_ApiBase.OnSuccess(_onGetUserDeckStatusAPI));
        // Registered and requested under the same key, like the friend quest request.
        Singleton<MC_ApiMng>.getInstance.createApi("GetUserDeckStatusAPI", GetUserDeckStatusAPI);
        Singleton<MC_ApiMng>.getInstance.request("GetUserDeckStatusAPI");
    }
}
