/*
 * Drives the quest-stage screen from the quest-start request through to the hand-off into the
 * quest, and handles the server callbacks that arrive along the way. A stage tap runs OnClickStage
 * and then DoOnClickStage: normal quests either show an unlock hint or open the quest dialog, and
 * event quests open the dialog directly. The start request is sent by startApi and guarded by
 * isQuestStart; its callbacks run moveToQuestScene, which marks the local temp status, plays the
 * departure voice and calls the home's touch-start. isTap works as a shared input lock, set and
 * cleared by the click, talk, boss-effect and dialog routines so that taps are ignored while one
 * of them is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.Events;

public partial class QuestStageSelect : PageBase {

	#region API

	/**
	 * クエストスタート
	 */
	void startApi() {
		// isQuestStart blocks a second start request while one is in flight; in the code shown it
		// is cleared only by _onPrepareQuestAPIEX.
		if (isQuestStart) {
			return;
		}
		isQuestStart = true;
		// Stores the area and quest type so they can be read back later; Save writes them to disk
		// straight away rather than waiting for the application to quit.
		PlayerPrefs.SetInt("QuestSelectAreaId", userArea);
		PlayerPrefs.SetInt("QuestSelectType",(int)UserSelectQuestInfo.QuestType);
		PlayerPrefs.Save();

		// Event quests send the extra first-user and raid-boss ids. Every other type sends the
		// quest sub id. Both requests pass 0 in the same argument slot and are registered under
		// their own names before being requested.
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest) {
			StartEventQuestAPI api = new StartEventQuestAPI(userArea, userStage, userQuest, UserSelectQuestInfo.FirstUserId, UserSelectQuestInfo.UserRaidBossId,0, _onStartEventQuestAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("StartEventQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("StartEventQuestAPI");
		} else {
			StartQuestAPI api = new StartQuestAPI(userArea, userStage, userQuest, userQuestSubId, 0, _onStartQuestAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("StartQuestAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("StartQuestAPI");
		}


	}
    #endregion API

    /// <summary>
    /// Runs after a successful start request. It sets QUEST_START_FLAG on the first local
    /// L_TEMP_STATUS record, then disables the menu and stops the BGM. For event quests it plays
    /// and records the departure voice and waits for asset loading to finish. Last, it removes the
    /// avatar and calls cHome.cbTouchStart.
    /// </summary>
    private IEnumerator moveToQuestScene()
    {
        // QUEST_START_FLAGを1に更新する
        Home cHome = GetComponentInParent<Home>();
        var listL_TempStatus = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_STATUS>(null, MC_LocalData.E_CONDITION.AND);
        if (listL_TempStatus == null || listL_TempStatus.Count == 0)
        {
            // 取れない場合は処理しない
        }
        else
        {
            // Only the first record is changed; it becomes the cached game-data copy and is then
            // written back to local storage.
            listL_TempStatus[0].QUEST_START_FLAG = 1;
            Singleton<MC_GameData>.getInstance.cL_TempStatus = listL_TempStatus[0];
            Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempStatus);
        }

        // GetComponentInParent must find a Home above this page, otherwise this call fails on a
        // null reference.
        cHome.setEnableMenuBtn(false);
        Singleton<AudioMng>.getInstance.stopBGM();
        if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
        {
            string _sName;
            // With no quest-specific voice, the character's default departure sound is used. Its
            // SE_NAME is a format string whose {0} becomes the lower-cased character name, for
            // example "{0}_go" with character "Aya" gives "aya_go".
            if (string.IsNullOrEmpty(UserSelectQuestInfo.sStartVoice))
            {
                Singleton<MC_Sound>.getInstance.loadPlayCharaSE("vo_departure");

                _sName = Singleton<MC_GameData>.getInstance.dicM_CharaSound["vo_departure"].SE_NAME;
                _sName = string.Format(_sName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());

                Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.QUEST_START_VOICE,_sName);
            }
            else
            {
                _sName = UserSelectQuestInfo.sStartVoice;
                // A custom voice is only formatted when it actually contains the {0} placeholder;
                // names without it are played unchanged.
                if (0 <= _sName.IndexOf("{0}"))
                {
                    _sName = string.Format(_sName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
                }
                Singleton<MC_Sound>.getInstance.loadPlaySE(_sName);
                Singleton<MC_PlayerPrefs>.getInstance.setData(MC_PlayerPrefs.E_KEY.QUEST_START_VOICE, _sName);
            }
            // Yields one frame at a time for as long as the asset manager reports a connection, so
            // the scene change waits for the voice download.
            while (Singleton<MC_ApiAssetMng>.getInstance.isConnect())
            {
                yield return null;
            }
        }

        // Normal quests reach this point straight away, with no voice and no waiting.
        if (userAvatar != null)
        {
            GameObject.Destroy(userAvatar);
        }
        cHome.cbTouchStart();
    }

	/// <summary>
	/// Hides the avatar and replaces the current window with a one-button common dialog whose close
	/// button goes to onWindowClick. The title and message are shown as given, and sDialogType
	/// names the prefab.
	/// </summary>
	void _createErrorDialog(
		int eErrorDetail
		, string title
		, string message
		, int button
		, UnityAction action
		, UnityAction action2
		, string sDialogType = ""
		) {

		if (userAvatar != null) {
			// アバターを非表示
			userAvatar.SetActive(false);
		}

		// The dictionary keys are the window manager's title, message and close-button slots.
		Dictionary<string, string> textList = new Dictionary<string, string>();
		textList.Add(MC_WindowMng.KEY_TITLE, title);
		textList.Add(MC_WindowMng.KEY_MESSAGE, message);
		textList.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel));
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE
			, sDialogType
			, textList
			, MC_WindowMng.E_BTN_TYPE.ONE
			, 0
			, null
			, null
			, onWindowClick
			, null
			);
	}

    /// <summary>
    /// ボス演出を見たかどうかチェック
    /// </summary>
    /// <returns></returns>
    bool checkUnlockAnimation()
    {
        // Returns true as soon as one local U_EVENT_DETAIL matches the current eventId and questId
        // and has UNLOCK_PRODUCTION_FLAG equal to 0; otherwise it returns false.
        bool isUnlock = false;
        List<U_EVENT_DETAIL> eventDetailList = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(null, MC_LocalData.E_CONDITION.AND);
        for (int i = 0; i < eventDetailList.Count; i++)
        {
            if (eventDetailList[i].EVENT_ID == eventId && eventDetailList[i].EVENT_QUEST_ID == questId && eventDetailList[i].UNLOCK_PRODUCTION_FLAG == 0)
            {
                isUnlock = true;
                break;
            }
        }
        return isUnlock;
    }

    /// <summary>
    /// 通常クエストデータの変換
    /// </summary>
    /// <param name="questDetailDataList"></param>
    /// <returns></returns>
    Dictionary<int, U_QUEST_DETAIL> convertQuestDetailData(List<U_QUEST_DETAIL> questDetailDataList)
    {
        // Keys are renumbered densely from 0 in list order. For example, five details of which the
        // second and fourth match give keys 0 and 1.
        int _i = 0;
        Dictionary<int, U_QUEST_DETAIL> QuestDetailData = new Dictionary<int, U_QUEST_DETAIL>();
        foreach (U_QUEST_DETAIL _mQuestDetail in questDetailDataList)
        {
            // Keeps details for the selected area only and drops entries whose QUEST_ID is 0.
            if (_mQuestDetail.AREA_ID == UserSelectQuestInfo.SelectAreaId&& _mQuestDetail.QUEST_ID != 0)
            {
                QuestDetailData.Add(_i, _mQuestDetail);
                _i++;
            }
        }
        return QuestDetailData;
    }

    /// <summary>
    /// エクストラクエストデータの変換
    /// </summary>
    /// <param name="mQuestList"></param>
    /// <returns></returns>
    Dictionary<int, M_QUEST> convertMasterQuestData(List<M_QUEST> mQuestList)
    {
        // Same dense renumbering as convertQuestDetailData, but the filter is STAGE_ID equal to 1
        // with a non-zero QUEST_ID.
        int _i = 0;
		Dictionary<int, M_QUEST> questData = new Dictionary<int, M_QUEST>();
        foreach (M_QUEST _mQuestDetail in mQuestList)
        {
            if (_mQuestDetail.STAGE_ID == 1 && _mQuestDetail.QUEST_ID != 0)
            {
                questData.Add(_i, _mQuestDetail);
                _i++;
            }
        }
        return questData;
    }

    /// <summary>
    /// Turning the object off and back on fires Unity's OnDisable and OnEnable, so its components
    /// re-run their enable logic.
    /// </summary>
    void switchObjectActive(GameObject obj)
    {
        obj.SetActive(false);
        obj.SetActive(true);
    }

	void _QuestErrorDialog(int eErrorDetail) {
		// The flag stops repeated errors from stacking dialogs; nothing in this code clears it.
		if ( this.isQuestErrorDialog ) return;
		this.isQuestErrorDialog = true;

		Dictionary<string, string> textList = new Dictionary<string, string>();
		textList.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
		// The message joins the no-quest-data text and an error line that carries the numeric
		// detail code, separated by a newline.
		textList.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get(NoQuestDataMessage) + "\n" + Singleton<MC_CommonText>.getInstance.Get("Messsage_Quest_Error", eErrorDetail.ToString()));
		textList.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel));
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
			MC_WindowMng.E_ADD_MODE.CHANGE
			, "Win_Quest_Error"
			, textList
			, MC_WindowMng.E_BTN_TYPE.ONE
			, 0
			, null
			, null
			, onWindowClick
			, null
			);
	}

	/// <summary>
	/// For non-normal quests, replaces the existing area child with a fresh copy of the globally
	/// selected area object. The copy takes over the old child's layout, has its interaction and
	/// extra parts stripped, and then plays its entry animation.
	/// </summary>
	void ViewArea() {
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest) {
			return;
		}
		if (Singleton<MC_GameMaster>.getInstance.goSelectAreaObject == null) {
			return;
		}
		// クエスト失敗時など
		Transform areaClone = base.gameObject.transform.Find(AreaRootObjectName);
		// The old child is looked up before the copy is created, because the copy is given the
		// same name below.
		if (areaClone == null) {
			return;
		}
        // The source object may be inactive, so the instance is activated explicitly.
        GameObject _go = UnityEngine.Object.Instantiate<GameObject>(Singleton<MC_GameMaster>.getInstance.goSelectAreaObject);
        _go.SetActive(true);
        areaObject = _go;
        areaObject.name = QuestStageSelect.AreaRootObjectName;
        areaObject.transform.parent = base.gameObject.transform;
        areaObject.transform.localScale = new Vector3(1, 1, 1);
        addParts(areaObject);

        // Anchors, pivot, size and local position are copied from the old child, so the copy lands
        // exactly where it was.
        RectTransform rect = areaObject.GetComponent<RectTransform>();
        RectTransform cloneRect = areaClone.GetComponent<RectTransform>();
        rect.anchorMin = new Vector2(cloneRect.anchorMin.x, cloneRect.anchorMin.y);
        rect.anchorMax = new Vector2(cloneRect.anchorMax.x, cloneRect.anchorMax.y);
        rect.pivot = new Vector2(cloneRect.pivot.x, cloneRect.pivot.y);
        rect.sizeDelta = new Vector2(cloneRect.sizeDelta.x, cloneRect.sizeDelta.y);
        rect.localPosition = new Vector3(areaClone.localPosition.x, areaClone.localPosition.y, areaClone.localPosition.z);

        // The anchored position is read after the copy is placed; its y value later becomes the
        // base position for the animation. Destroy runs at the end of the frame, so the old child
        // is gone from the next frame on.
        Vector3 oldPosition = rect.anchoredPosition;
        Destroy(cloneRect.gameObject);
        if (areaObject != null)
        {
            // ボタンを無効化
            areaObject.GetComponent<Button>().enabled = false;
            if (areaObject.transform.Find("Icon") != null)
            {
                areaObject.transform.Find("Icon").GetComponent<Image>().raycastTarget = false;
            }
            else
            {
                areaObject.GetComponent<Image>().raycastTarget = false;
            }
            // キャラクターオブジェクトはいらないので削除
            Transform charaRoot = areaObject.transform.Find(QuestStageSelect.CharacterParentObjectName);
            if (charaRoot != null)
            {
                Destroy(charaRoot.gameObject);
            }

            // 楽曲詳細ボタン削除
            Transform detailBtn = areaObject.transform.Find(QuestStageSelect.MusicDetailButtonObjectName);
            if (detailBtn != null)
            {
                Destroy(detailBtn.gameObject);
            }

            // 待ち状態Object削除
            Transform zone = areaObject.transform.Find(QuestStageSelect.AreaZoneObjectName);
            if (zone != null)
            {
                Transform stateRoot = zone.transform.Find(QuestStageSelect.AreaStatusObjectName);
                if (stateRoot != null)
                {
                    Destroy(stateRoot.gameObject);
                }
            }
            
            // The base x is forced to 0 while y keeps the copied height; after that the entry
            // animation starts.
            areaObject.GetComponent<MC_DrawStyle>().setBasePos(new Vector3(0, oldPosition.y, 0));
            areaObject.GetComponent<MC_DrawStyle>().startActIn();
        }
	}

	#region view 楽曲詳細ボタン関連
	/**曲詳細のセットを行う。*/
	public void SetMusicDetail(M_MUSIC mMusic) {
		// アバターを非表示
		userAvatar.SetActive(false);
		//SE再生
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
		//詳細情報作成
		string url = mMusic.URL;
		string website = string.Empty;
		// The link label is only added when the URL contains an http or https scheme prefix;
		// otherwise the website slot of the message stays empty.
		if(url.IndexOf("http://") > -1 || url.IndexOf("https://") > -1){
			 website = "<color=#"+UrlColor+">Website...</color>";
		}
		Dictionary<string, string> textList = new Dictionary<string, string>();
		// The raw URL travels under its own "url" key next to the standard keys, so the detail
		// window can use it.
		textList.Add("url", url);
		textList.Add(MC_WindowMng.KEY_TITLE, mMusic.MUSIC_NAME);
		textList.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("MusicDetail", mMusic.COMPOSER, mMusic.SONGWRITER, website, mMusic.COMMENT));
		textList.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get(CloseButtonLabel));
		// The window is loaded from the given prefab folder, and its close button goes to
		// onWindowClick.
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_MusicDetail", "Graphics/Common/Prefab/", textList, onWindowClick, null, null, null);
	}

	/**曲詳細を閉じる。*/
	public void CloseMusicDetail() {
		// Undoes the avatar hiding done in SetMusicDetail.
		userAvatar.SetActive(true);
	}
	#endregion

	void MoveGuiElement(Vector3 position) {
		// Moves the stage table found under ScrollObj by its name.
		ScrollObj.transform.Find(StageTableObjectName).GetComponent<RectTransform>().anchoredPosition = position;
	}

	/// <summary>
	/// Sends the unlock for the current eventId and questId; the reply goes to
	/// _onSetEventQuestUnlockAPI.
	/// </summary>
	public void DoSetEventQuestUnlockAPI() {
		SetEventQuestUnlockAPI api = new SetEventQuestUnlockAPI( eventId, questId, _onSetEventQuestUnlockAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "SetEventQuestUnlockAPI", api );
		Singleton<MC_ApiMng>.getInstance.request( "SetEventQuestUnlockAPI" );
	}

	#region callback event
	/**
	 * 準備前チェック常闇
	 * @param	bConnect	(i)成功?
	 */
	void _onPrepareEventQuestAPI(bool bConnect) {
		// A failed connection stops here and nothing further happens; the success path is the same
		// as for normal quests.
		if (!bConnect) return;

		// 次の処理へ
		resultCheckPrepareQuest();
	}

	/**
	 * 準備前チェック
	 * @param	bConnect	(i)成功?
	 */
	void _onPrepareQuestAPI(bool bConnect) {
		if (!bConnect) return;

		// 次の処理へ
		resultCheckPrepareQuest();
	}

	/**
	 * 準備前チェック後
	 * @param	bConnect	(i)成功?
	 */
	void _onPrepareQuestAPIEX(bool bConnect) {
		// Clears the local data saved inside the quest. If a quest talk is set, it plays that talk
		// and _onUtageEnd then sends the clear request. Otherwise it shows the avatar, arms the
		// area-map animation and returns to area select.
		if (!bConnect) return;

		//クエスト内で保存したローカルデータを全て削除
		MC_BattleMaster.removeQuestLocalData();
		// An nQuestTalkId of 0 means there is no talk to play.
		if (Singleton<MC_GameMaster>.getInstance.nQuestTalkId != 0) {
			// ユークエスタート会話再生
			Singleton<MC_UtageMng>.getInstance.drawUtage(Singleton<MC_GameMaster>.getInstance.nQuestTalkId, _onUtageEnd,true);
		} else {
			if (userAvatar != null) {
				userAvatar.SetActive(true);
			}
			// エリアマップのアニメーション再生するフラグを立てる
			Singleton<MC_GameMaster>.getInstance.bAreaMapAnimationFlag = true;
			// 保存ステージ確認
			age.changePage(Home.E_PAGE.QUEST_AREA_SELECT,null);
		}
		// Both branches reset the start guard and return the page to the DRAW phase.
		isQuestStart = false;
		this.ePhase = E_PHASE.DRAW;
	}

	/**
	 * イベントクエストの開始完了
	 * @param	bConnect	(i)成功?
	 */
	void _onStartEventQuestAPI(bool bConnect) {
		if (!bConnect) return;

        // Event and normal starts share the same scene transition; only the normal path also sends
        // the analytics event.
        StartCoroutine(moveToQuestScene());
	}

	/**
	 * クエストの開始完了
	 * @param	bConnect	(i)成功?
	 */
	void _onStartQuestAPI(bool bConnect) {

		if (!bConnect) return;

        
		//チュートリアル開始Tracking(GA)
		Singleton<AnalyticsMng>.getInstance.SendAnalytics(AnalyticsMng.eEventName.TutorialStart);

        StartCoroutine(moveToQuestScene());
	}

	#region DeckAPI
	/// <summary>
	/// The deck is loaded only after a successful status call.
	/// </summary>
	void _onGetUserDeckStatusAPI(bool bConnect) {
		if (!bConnect) return;
		InitDeckLoad();
	}
	#endregion DeckAPI
	#endregion

	/**
	 * ステージ状態変更サンプル用
	 */
	void EffectChange() {
		// Cycles through the status values: after 4 the counter wraps, so 4 becomes 5, which is
		// reset to 0.
		SetStageStatus(effectId);
		effectId++;
		if (effectId > 4) effectId = 0;
	}

	/// <summary>
	/// Setting the field to null makes repeated calls harmless no-ops.
	/// </summary>
	void ClearAreaObject() {
		if (areaObject != null) {
			UnityEngine.Object.Destroy(areaObject);
			areaObject = null;
		}
	}

	/// <summary>
	/// Each element is destroyed and nulled, and then the whole array is dropped, so a second call
	/// does nothing.
	/// </summary>
	void ClearStageObjects() {
		if (stageObjects != null) {
			for (int i = 0; i < stageObjects.Length; i++) {
				UnityEngine.Object.Destroy(stageObjects[i]);
				stageObjects[i] = null;
			}
			stageObjects = null;
		}
	}

	/**
	 * ステージクリック時
	 */
	void OnClickStage() {
		// Taps are ignored until the page has finished drawing.
		if (!this.age.isPageDrawComplete()) return;

		// While busy, a tap only gets through if an unlock hint popup is open; that tap closes the
		// popup and is then handled as a fresh tap.
		if (isTap == true) {
			if (questOpenDialogObj != null) {
				isTap = false;
				UnityEngine.Object.Destroy(questOpenDialogObj);
			} else {
				return;
			}
		}

		// Sets the lock before the coroutine starts, so taps during its one-frame delay are
		// blocked.
		isTap = true;
		StartCoroutine(DoOnClickStage());
		Singleton<MC_TipsMng>.getInstance.closeTips();
	}

	/** エクストラクエスト選択 決定*/
	void OnClickEXStage() {
		if (!this.age.isPageDrawComplete()) return;
		if (this.isQuestStart) return;
		this.isQuestStart = true;
		// Copies the current selection into the user fields that startApi sends to the server.
		userArea = UserSelectQuestInfo.SelectAreaId;
		userStage = UserSelectQuestInfo.SelectStageId;
		userQuest = UserSelectQuestInfo.SelectQuestId;
		userQuestSubId = UserSelectQuestInfo.SelectQuestSubId;
		if (userAvatar != null) {
			userAvatar.SetActive(false);
		}
		prepareQuestEX();
	}

	/**
	 * 一通会話・ボス演出は戻るボタンを無効に、それ以外は有効に。
	 */
	void SetFilter(bool isActive) {
		// Input lock is the inverse of the buttons: disabling buttons also blocks stage taps.
		isTap = !isActive;

		GameObject eventButton = GameObject.Find("EventButton");
		if (eventButton != null) {
			eventButton.GetComponent<Button>().interactable = isActive;
		}

		GameObject worldButton = GameObject.Find("WorldButton");
		if (worldButton != null) {
			worldButton.GetComponent<Button>().interactable = isActive;
		}

		// The event and world buttons are optional, but a Footer object is required; if none is
		// found, this line fails.
		Footer footer = GameObject.Find("Footer").GetComponent<Footer>();
		footer.setButtonEnable(isActive);
	}

	/**
	 * クエスト画面遷移後の初回の一通会話
	 */
	private IEnumerator ViewTalk() {
		// Plays the area's one-time talk if its TALK_ID is non-zero. Before that it locks the UI,
		// waits fTalkWaitTime and hides the avatar; _onStoryEnd undoes these steps. When there is
		// no talk, it only releases the tap lock.
		if (dicL_StageTalk.ContainsKey(UserSelectQuestInfo.SelectAreaId)) {
			int talkId = dicL_StageTalk[UserSelectQuestInfo.SelectAreaId].TALK_ID;
            if (talkId != 0)
            {
                SetFilter(false);

                // The talk starts only after this delay.
                var wait = new WaitForSeconds(fTalkWaitTime);
                yield return wait;

                if (userAvatar != null)
                {
                    userAvatar.SetActive(false);
                }
                Singleton<MC_UtageMng>.getInstance.drawUtage(talkId, _onStoryEnd, true);
            }
            else
            {
                isTap = false;
            }
		} else {
			isTap = false;
		}
	}

	/**
	 * ボス出現演出
	 */
	private IEnumerator AnimationBossApear() {
        // isPlay becomes true only when the boss effect has never been recorded for this area.
        bool isPlay = false;

		// ボス演出：true
		if (isBossAppear) {
            Dictionary<string, object> _dic = new Dictionary<string, object>();
            _dic.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);

            // クエストに行った場合のみボス演出を入れるように修正
            List<L_BOSS_ANIMATION> tmp = Singleton<MC_LocalData>.getInstance.loadData<L_BOSS_ANIMATION>(_dic, MC_LocalData.E_CONDITION.AND);
            // A non-null, empty query result means no record exists yet. A new record with
            // EFFECT_FLAG 1 is saved so the effect plays only once per area; a null result plays
            // nothing.
            if (tmp != null && tmp.Count == 0)
            {
                var newTmp = new L_BOSS_ANIMATION();
                newTmp.AREA_ID = UserSelectQuestInfo.SelectAreaId;
                newTmp.EFFECT_FLAG = 1;
                // The new record is added to the cached list, and the whole list is saved.
                listL_BossAnimation.Add(newTmp);

                Singleton<MC_LocalData>.getInstance.saveData<L_BOSS_ANIMATION>(listL_BossAnimation);
                isPlay = true;
		    }

            // 演出を見ていない場合はボス出現エフエクトを流す
			if (isPlay == true) {
				isTap = true;
				isBackButton = true;
				if (userAvatar != null) {
					userAvatar.SetActive(false);
				}
				UnityEngine.AssetBundle _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(stageEffectPath);
                // The effect prefab is loaded from the stage effect bundle and placed at the
                // canvas centre at 15 times scale.
                var bossApearObject = UnityEngine.Object.Instantiate(_asset.LoadAsset<GameObject>(string.Format("{0}.prefab", BossAppearPrefabPath))) as GameObject;
                bossApearObject.transform.SetParent(GameObject.Find("UI_Canvas").transform);
                bossApearObject.transform.localScale = new UnityEngine.Vector3(15f, 15f, 15f);
				bossApearObject.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
				bossApearObject.name = BossAppearPrefabPath;
				// Moves every renderer to the FG sorting layer, and sprite renderers to order 99,
				// so the effect draws in front.
				MC_Master.setMaterial_Shader(bossApearObject, 9, (GameObject go) => {
					if (go.GetComponent<Renderer>()) {
						go.GetComponent<Renderer>().sortingLayerName = "FG";
					}
					if (go.GetComponent<SpriteRenderer>()) {
						go.GetComponent<SpriteRenderer>().sortingLayerName = "FG";
						go.GetComponent<SpriteRenderer>().sortingOrder = 99;
					}
					return true;
				});

                // The effect object removes itself after 2 seconds, while avatar placement resumes
                // after 1 second.
                UnityEngine.Object.Destroy(bossApearObject, 2.0f);

                yield return new WaitForSeconds(1.0f);

                StartCoroutine(SetAvatarPosition());

                isTap = false;
                isBackButton = false;
                // Only the branch that played the effect clears isBossAppear; the other branches
                // keep it set.
                isBossAppear = false;
			}
			// 演出を見た場合は何もしない
			else {
				StartCoroutine(SetAvatarPosition());

				isTap = false;
				isBackButton = false;
			}
		}
		// ボス演出:false
		else {
			StartCoroutine(SetAvatarPosition());

			isTap = false;
			isBackButton = false;
		}
	}

	/**
	 * 初回の一通会話が終わったらフィルターの解除＆トーク再生フラグを更新
	 * @param	bError	(i)成功?
	 */
	void _onStoryEnd(bool bError) {
		// Only a true flag continues; on false, the filter and tap lock stay as ViewTalk left
		// them.
		if (!bError) return;

		//フィルター解除
		SetFilter(true);

		//再生フラグを更新
		for (int i = 0; i < listL_StageTalk.Count; i++) {
			// Zeroes the first talk record for the selected area and saves the list, because
			// ViewTalk skips any talk whose id is 0.
			if (listL_StageTalk[i].AREA_ID == UserSelectQuestInfo.SelectAreaId) {
				listL_StageTalk[i].TALK_ID = 0;
				break;
			}
		}
		Singleton<MC_LocalData>.getInstance.saveData<L_STAGE_TALK>(listL_StageTalk);

		// アバターを呼び戻す(会話中のみ)
		if (userAvatar != null) {
			userAvatar.SetActive(true);
		}

		// Releases the input lock last, after the state has been saved.
		isTap = false;
	}

	/**
	 * 
	 * @param	bError	(i)成功?
	 */
	void _onUtageEnd(bool bError) {
		// After the quest-start talk, marks the selected quest, including its sub and map ids, as
		// cleared on the server.
		if (!bError) return;

		ClearUserQuestAPI api = new ClearUserQuestAPI(UserSelectQuestInfo.SelectAreaId, UserSelectQuestInfo.SelectStageId, UserSelectQuestInfo.SelectQuestId, UserSelectQuestInfo.SelectQuestSubId, UserSelectQuestInfo.SelectQuestMapId, _onClearUserQuestAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("ClearUserQuestAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("ClearUserQuestAPI");
	}

	/**
	 * ステージクリック処理本体
	 */
	IEnumerator DoOnClickStage() {
		// 念のため遅延させる
		yield return new WaitForEndOfFrame();

		// Normal quests check that the previous quest is finished before opening the dialog. Event
		// quests skip this check.
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest) {
			int Clear = 0;
			L_STAGE_STATUS lStageStatus = new L_STAGE_STATUS();


			// Quests 1 and 5 count as unlocked without any check.
			if (UserSelectQuestInfo.SelectQuestId == 1
			    || UserSelectQuestInfo.SelectQuestId == 5) {
				Clear = 1;
			} else {
				// The status key is "area-stage-previousQuest"; for example, area 3, stage 2,
				// quest 4 looks up "3-2-3". A missing key makes the dictionary lookup throw.
				lStageStatus = dicL_StageStatus[UserSelectQuestInfo.SelectAreaId + "-" 
				                                + UserSelectQuestInfo.SelectStageId + "-" 
				                                + (UserSelectQuestInfo.SelectQuestId - 1)];

				// The previous quest counts as cleared only when every note was collected, that
				// is, when GET_NOTE_TOTAL equals NOTE_TOTAL.
				Clear = lStageStatus.GET_NOTE_TOTAL == lStageStatus.NOTE_TOTAL ? 1 : 0;
			}
            if (Clear == 0)
			{
				int stageBeforeNo;

				stageBeforeNo = UserSelectQuestInfo.SelectQuestId - 1;
				if (stageBeforeNo == 0) {
					stageBeforeNo = 1;
				}

				GameObject stageRequestObj = GameObject.Find("Stage_" + UserSelectQuestInfo.SelectQuestId);
				GameObject stageBeforeObj = GameObject.Find("Stage_" + stageBeforeNo);

				// The unlock hint popup is created once, under the tapped stage, and afterwards
				// only shown again. Once CloseOpenQuestDialog destroys it, Unity's null check
				// reports it as null, so the next tap rebuilds it.
				if (questOpenDialogObj == null){
					AssetBundle _asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
					Sprite sprite = _asset.LoadAsset<Sprite>("masu_text_bg" + ".png");

					// The popup's text quotes the AreaId label of the previous stage, and tapping
					// the popup closes it.
					questOpenDialogObj = (GameObject)Instantiate(Resources.Load(QuestOpenDialogPath));
					questOpenDialogObj.transform.SetParent(stageRequestObj.transform);
					questOpenDialogObj.transform.localScale = Vector3.one;
					questOpenDialogObj.transform.localPosition = Vector3.zero;
					questOpenDialogObj.name = "QuestOpenDialog";
					questOpenDialogObj.transform.Find("Text").GetComponent<Text>().text =
						Singleton<MC_CommonText>.getInstance.Get("ConfirmQuestInfoDialog", stageBeforeObj.transform.Find("AreaId").GetComponent<Text>().text);

					// EventListener
					questOpenDialogObj.GetComponent<Button>().
						onClick.AddListener(() => {CloseOpenQuestDialog(questOpenDialogObj);} ); 

					// 背景画像登録
					questOpenDialogObj.GetComponent<Image>().sprite = sprite;

					// ポップアップウィンドウの位置修正
					if (questOpenDialogObj.transform.position.x < 0) {
						// A popup whose world x is negative is re-anchored to its parent's left
						// middle, so it extends to the right.
						questOpenDialogObj.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
						questOpenDialogObj.GetComponent<RectTransform>().anchorMax = new Vector2(0, 0.5f);
						questOpenDialogObj.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
						questOpenDialogObj.GetComponent<RectTransform>().anchoredPosition = 
							new Vector3(0, 0, 0);
					}
				}
				else{
					// Reusing the existing popup keeps the listener that was added when it was
					// built.
					questOpenDialogObj.gameObject.SetActive(true);
				}
			}
			else {

				// ステージ選択完了時
				if (userAvatar != null && GameObject.Find("Stage_" + UserSelectQuestInfo.SelectQuestId)) {
					// Targets the tapped stage's world x and y with z set to 0.
					avatarPos = new Vector3(GameObject.Find("Stage_" + UserSelectQuestInfo.SelectQuestId).transform.position.x, 
						GameObject.Find("Stage_" + UserSelectQuestInfo.SelectQuestId).transform.position.y , 0 ); 

					// A short wait lets the avatar move start before the dialog opens.
					StartCoroutine(SetAvatarPositionClick());


                    // アバター位置調整まで一瞬等活。
                    yield return new WaitForSeconds(0.05f);
				}

				// Normal quests reach this point only when the previous quest is cleared.
				StartCoroutine(OpenQuestDialog());
			}
		} else {
			// Event quests hide the avatar and open the dialog without checking stage progress.
			if (userAvatar != null) {
				userAvatar.SetActive(false);
			}
			StartCoroutine(OpenQuestDialog());
		}
	}

	void CloseOpenQuestDialog(GameObject obj) {
		// 戻るボタン押した時に復帰させるように修正
		isTap = false;
		// Re-enables the menu and the footer and releases the tap lock before the popup is
		// destroyed.
		age.setEnableMenuBtn(true);

		Footer footer = GameObject.Find("Footer").GetComponent<Footer>();
		footer.setButtonEnable(true);

		// Destroy is deferred to the end of the frame.
		Destroy(obj);
	}
}
