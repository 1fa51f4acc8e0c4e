/*
 * Fills the quest stage select page from data arrays. The normal-quest list binds QuestInfo
 * entries to pre-placed slot objects by child index, and the event list does the same for
 * EventInfo entries before a second pass sets attribute icons. Both lists rename every slot child
 * to Stage_1, Stage_2 and so on, and the avatar coroutines look those names up scene-wide with
 * GameObject.Find. Tapping a bound slot writes the chosen IDs into UserSelectQuestInfo and calls
 * OnClickStage or OnClickEXStage. Progress comes from dicL_StageStatus and from local
 * U_EVENT_DETAIL rows, while SetAvatarPosition creates or reuses the avatar and starts the move
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using StringOperationUtil;

public partial class QuestStageSelect : PageBase
{
	/// <summary>
	/// 通常クエストのステージ一覧を表示する
	/// </summary>
	/// <param name="_stageObject">ステージ</param>
	/// <param name="_stageInfoDatas">ステージ情報</param>
	private void ViewSelectNormalStage(GameObject _stageObject, QuestInfo[] _stageInfoDatas)
	{
		// Nothing is touched when either argument is null. _stageObject is only null-checked; the
		// slots come from this page's own hierarchy.
		if(_stageObject == null)
			return;
		
		if(_stageInfoDatas == null)
			return;
		
		string view = AreaNormalScrollViewObjectName;
		string stage = PreStageName;
		
		Transform viewTransform = this.gameObject.transform.Find(view);
		
		if(viewTransform == null)
			return;
		
		// The slots are the children of PreStageName under PreStageContentName. The loop is driven
		// by the child count, not the data length, so slots beyond the data are still renamed and
		// activated but left unbound.
		Transform tempTransform = viewTransform.transform.Find(PreStageContentName).Find(stage);
		
		if(tempTransform == null)
			return;
		
		GameObject obj = null;
		
		GameObject stageObj = null;
		GameObject stageIndicatorObj = null;
		GameObject stageTextObj = null;
		GameObject stageListObj = null;
		GameObject stageParentObj = null;
		Button tempButton = null;
		QuestInfo _tempquestInfoData = null;
		
		int _nLength = 0;
		
		for(int i = 0, max = tempTransform.transform.childCount; i < max; ++i)
		{
			if(i < max)
				obj = tempTransform.transform.GetChild(i).gameObject;
			else
				obj = null;
			
			_tempquestInfoData = null;
			// まずはデータの確認
			if( _stageInfoDatas != null && i < _stageInfoDatas.Length )
			{
				_tempquestInfoData	= _stageInfoDatas[i];
				_nLength			= _stageInfoDatas.Length;
			}


			// データの確認が終わればステージの名前を入力し、アクティベート
			obj = tempTransform.transform.GetChild(i).gameObject;
			// Names are 1-based, so child 0 becomes Stage_1. The EX handling after the loop and
			// the avatar coroutines look slots up by these names.
			obj.name = "Stage_" + ( i + 1 ).ToString();
			obj.SetActive( true );

			stageParentObj = obj;

			// ステージの値がちゃんとセットされてるかどうか
			if( stageParentObj != null )
			{
				// データが無かったらスルー
				if( _tempquestInfoData == null ) {
					// Slots without data keep whatever the prefab shows, because none of the
					// binding steps below run for them.
					continue;
				}

				// データがあたったらデータと結びつく
				stageParentObj.SetActive(true);
				tempButton = stageParentObj.GetComponent<Button>();

				// 次のシーンのための受け取り
				int _nStageID	= _tempquestInfoData.StageId;	// ステージID
				int _nQuestID	= _tempquestInfoData.QuestId;	// クエストID
				int _nQuestSubID= _tempquestInfoData.QuestSubId;// サブクエストID

				// タップされたとき
				if(tempButton != null)
				{
					if( _stageInfoDatas.Length > i )
					{
						// This reads the same element as above, so _nQuestID keeps the value
						// already taken from _tempquestInfoData.
						_nQuestID = _stageInfoDatas[i].QuestId;
					}

					#region ボタンのイベント処理
					UnityEngine.Events.UnityAction _ua = null;
					// Quest ID 5 marks the EX stage, which gets its own confirmation handler;
					// every other quest goes to OnClickStage. The three IDs are per-iteration
					// locals, so each lambda keeps its own slot's values.
					if(_nQuestID == 5)	// EXステージへ
					{
						_ua = () =>
						{
							// 場所を記録
							UserSelectQuestInfo.SelectStageId	= _nStageID;	// ステージID
							UserSelectQuestInfo.SelectQuestId	= _nQuestID;	// クエストID
							UserSelectQuestInfo.SelectQuestSubId= _nQuestSubID;	// サブクエストID
							
							// 確認画面
							OnClickEXStage();
						};	
					}
					else
					{
						_ua = () =>
						{
							// 場所を記憶
							UserSelectQuestInfo.SelectStageId	= _nStageID;	// ステージID
							UserSelectQuestInfo.SelectQuestId	= _nQuestID;	// クエストID
							UserSelectQuestInfo.SelectQuestSubId= _nQuestSubID;	// サブクエストID
							
							// 確認画面
							OnClickStage();
						};
					}

					// AddListener appends to the button's existing listeners rather than replacing
					// them.
					tempButton.onClick.AddListener( _ua );
					#endregion ボタンのイベント処理
				}


				#region エリアIDの処理
				// エリアIDのゲームオブジェクト
				stageIndicatorObj = stageParentObj.transform.Find("AreaId").gameObject;

				// オブジェクトが入っていれば
				if(stageIndicatorObj != null)
				{
					// フォントの設定
					stageIndicatorObj.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
					stageIndicatorObj.GetComponent<Text>().fontSize = 21;

				}
				#endregion エリアIDの処理


				#region 回収率の処理
				// キー
				// エリア-ステージ-クエストID 
				string _strKey = (OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + _stageInfoDatas[i].StageId + "-" + _stageInfoDatas[i].QuestId);
				
				// クリア判定
				bool clearFlg = false;

				// 回収率のゲームオブジェクト
				stageIndicatorObj = stageParentObj.transform.Find("Notes").gameObject;
				if(stageIndicatorObj != null)
				{
					// フォントの設定
					stageIndicatorObj.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");

					// The key is the area, stage and quest IDs joined by hyphens. For example,
					// area 3, stage 2 and quest 4 give 3-2-4 after the OptimizedStringOperation.i
					// prefix. A missing entry shows ?/? and leaves the stage uncleared.
					if(dicL_StageStatus.ContainsKey(_strKey))
					{
						// 回収率 取得したノート数 / ノーツ数
						float _note		= (float)dicL_StageStatus[_strKey].GET_NOTE_TOTAL;
						float _noteTotal= (float)dicL_StageStatus[_strKey].NOTE_TOTAL;
						// P0 formats the ratio as a whole percentage. For example, 45 of 60 notes
						// gives 0.75, which is shown as 75%, with spacing and sign following the
						// current culture.
						string _strNote = (_note / _noteTotal).ToString("P0");

						// フォントの設定
						stageIndicatorObj.GetComponent<Text>().fontSize = 16;

						// 表示する数値を入力
						stageIndicatorObj.GetComponent<Text>().text = "回収率： " + _strNote;

						// 文字を中央揃えにする
						stageIndicatorObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;

						// クリア判定
						if(_noteTotal > 0 && _note >= _noteTotal)
						{
							// Clear requires a positive total with every note collected, so a
							// stage with zero notes never counts as cleared here.
							clearFlg =  true;
						}

						// 文字の下に影をつけます
						Outline outline = stageIndicatorObj.AddComponent<Outline>();
						// The outline is offset one unit right and one unit down in
						// half-transparent black, which gives the text a drop shadow.
						outline.effectDistance = new Vector2(1.0f, -1.0f);
						outline.effectColor = new Color(0.0f, 0.0f, 0.0f,0.5f);
					}
					else
					{
						stageIndicatorObj.GetComponent<Text>().text = "?/?";
					}
				}

				// クリアのオブジェクトがちゃんとあるか
				stageTextObj = stageParentObj.transform.Find(QuestStatusClearObjectName).gameObject;
				// The clear badge follows clearFlg, which stays false whenever no status entry
				// exists for the key.
				if(stageTextObj != null)
				{
					// クリアしていれば
					if(clearFlg){
						stageTextObj.gameObject.SetActive(true);
					}
					// クリアしていなければ
					else{
						stageTextObj.gameObject.SetActive(false);
					}
				}
				#endregion 回収率の処理
				
				
				#region アンロック
				
				// 存在するかどうかをif分の中でやっている
				if(i != 0 && dicL_StageStatus.ContainsKey(OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + _stageInfoDatas[i].StageId + "-" + (_stageInfoDatas[i].QuestId - 1))){
					
					// The lock depends on the previous quest in the same area and stage, because
					// the key uses QuestId - 1. The first slot, and any slot whose previous quest
					// has no status entry, take the else branch and have the lock overlay hidden.
					L_STAGE_STATUS _nextStatus = dicL_StageStatus[ OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + _stageInfoDatas[i].StageId + "-" + (_stageInfoDatas[i].QuestId - 1)];
					// The slot is locked when the previous quest is not fully collected or
					// collected nothing. For example, 30 of 40 notes locks it, and so does 0 of 0.
					if(_nextStatus.GET_NOTE_TOTAL != _nextStatus.NOTE_TOTAL || _nextStatus.GET_NOTE_TOTAL == 0){
						
						// アンロックオブジェクト
						stageListObj = stageParentObj.transform.Find(QuestUnlockObjectName).gameObject;
						if(stageListObj != null)
						{
							// 鍵をかける
							Image _objImage = stageListObj.GetComponent<Image>();
							if(_objImage != null)
							{
								// Only the image is swapped to QuestSelect_lock.png from the UI
								// bundle. The overlay's active state is left as the prefab set it.
								AssetBundle _ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
								Sprite _img = _ab.LoadAsset<Sprite>(string.Format("{0}.png", "QuestSelect_lock") );
								if(_img != null)
								{
									_objImage.sprite = _img;
								}
							}
						}
					}else{
						
						// 上記とは真逆の処理
						stageListObj = stageParentObj.transform.Find(QuestUnlockObjectName).gameObject;
						// The previous quest was fully collected with at least one note, so the
						// lock overlay is hidden.
						stageListObj.SetActive(false);
					}
					
					
				}else{
					// アンロックオブジェクト
					stageListObj = stageParentObj.transform.Find( QuestUnlockObjectName ).gameObject;
					stageListObj.SetActive(false);
				}
				#endregion アンロック

				#region Next確認
				// Nextのオブジェクト取得
				stageListObj = stageParentObj.transform.Find("Next").gameObject;

				if(stageListObj != null){

					// The comparison key is rebuilt from the status record's own AREA_ID, STAGE_ID
					// and QUEST_ID fields and then matched against NextStage. Without a status
					// entry the Next marker is hidden.
					L_STAGE_STATUS _status =	dicL_StageStatus.ContainsKey(_strKey) ? dicL_StageStatus[_strKey] : null;
					string _key			=		null;
					if(_status != null)
					{
						_key			=		OptimizedStringOperation.i + _status.AREA_ID + "-" + _status.STAGE_ID + "-" + _status.QUEST_ID;
					}
					_status = null;

					if(_key != null && _key == NextStage)
					{
						stageListObj.SetActive(true);
					}else
					{
						stageListObj.SetActive(false);
					}
				}
				#endregion Next確認

				#region 2倍のアイコンの表示
				// 存在するならそれを表示

				if(dicL_Double.ContainsKey( UserSelectQuestInfo.SelectAreaId))
				{

					// The double-reward icon depends only on the selected area, so every bound
					// slot repeats this work on the same scene-wide TwiceIcon object. Its sprite
					// comes from the bundle at the lowercased STAGE_ASSET_PATH, and its label
					// comes from CalDateWeekLimitQuest applied to END_DATE.
					AssetBundle _ab = Singleton<AssetBundleMng>.getInstance.getAssetBundle(dicL_Double[ UserSelectQuestInfo.SelectAreaId].STAGE_ASSET_PATH.ToLower());
					Sprite _sp = _ab.LoadAsset<Sprite>(string.Format("{0}.png", dicL_Double[UserSelectQuestInfo.SelectAreaId]. STAGE_ASSET_NAME));
					GameObject _go =  GameObject.Find("TwiceIcon");

					if(_go != null)
					{
						_go.SetActive(true);
						_go.GetComponent<Image>().sprite = _sp;
						_go.transform.Find("Text").GetComponent<Text>().text = CalDateWeekLimitQuest(dicL_Double[UserSelectQuestInfo.SelectAreaId].END_DATE);
					}
				}else
				{
					// GameObject.Find returns only active objects, so once TwiceIcon is hidden,
					// later lookups by that name no longer find it.
					GameObject _go =  GameObject.Find("TwiceIcon");

					if(_go != null)
					{	
						_go.SetActive(false);
					}
				}
				#endregion 2倍のアイコンの表示
			}
		}
		#region EXステージ関連の操作
		// Stage_5 is the fifth child, named during the loop. It is handled after every slot is
		// bound, and this overrides its Notes, Next and clear objects.
		stageObj				= tempTransform.transform.Find("Stage_5").gameObject;
		tempButton				= stageObj.GetComponent<Button>();
		
		if(tempButton != null)
		{
			stageIndicatorObj	= stageObj.transform.Find("Notes").gameObject;
			stageIndicatorObj.SetActive(false);
			
			// 範囲外アクセスしないためのIF文
			if( _stageInfoDatas.Length > 4 )
			{
				// Index 4 holds the EX quest's data. Its IsClear flag alone chooses between the
				// clear badge and the Next marker, whatever the loop set for them.
				if( _stageInfoDatas[4].IsClear	)	// クリア済み
				{
					stageTextObj = stageObj.transform.Find("Next").gameObject;		// Nextを非表示
					stageTextObj.SetActive(false);
					stageTextObj = stageObj.transform.Find(QuestStatusClearObjectName).gameObject;	// クリアを表示
					stageTextObj.SetActive(true);
					
				}else							// クリアしてない
				{
					stageTextObj = stageObj.transform.Find("Next").gameObject;		// Nextを表示
					stageTextObj.SetActive(true);
					stageTextObj = stageObj.transform.Find(QuestStatusClearObjectName).gameObject;	// クリアを非表示
					stageTextObj.SetActive(false);
				}
			}
		}
		
		// 最後のステージ→EXステージのEXステージ解放制御
		if(_stageInfoDatas.Length > 3 && _stageInfoDatas[3] != null)
		{
			// The EX slot appears only when index 3 has every note collected and a non-zero count.
			// For example, 50 of 50 shows it, while 49 of 50 or 0 of 0 hides it. With three or
			// fewer entries its visibility is left unchanged.
			if(_stageInfoDatas[3].GetNoteCount == _stageInfoDatas[3].NoteCount && _stageInfoDatas[3].GetNoteCount != 0)
			{
				stageObj.SetActive(true);
			}
			else
			{
				stageObj.SetActive(false);
			}
		}
		#endregion EXステージ関連の操作
	}
	
	/// <summary>
	/// イベントクエスト選択画面のイベントクエスト一覧を表示する。
	/// </summary>
	/// <param name="stageObject">ステージオブジェクト</param>
	/// <param name="eventInfoDatas">イベント情報データ</param>
	private void ViewSelectEventStage(GameObject stageObject, EventInfo[] eventInfoDatas)
	{
		// This follows the same slot-binding pattern as the normal list, but over the
		// StageTableObjectName children of EventView and over EventInfo entries.
		if(stageObject == null)
			return;
		
		if(eventInfoDatas == null)
			return;
		
		string view = "EventView";
		
		Transform viewTransform = this.gameObject.transform.Find(view);
		
		if(viewTransform == null)
			return;
		
		Transform tempTransform = viewTransform.transform.Find(StageTableObjectName);
		
		if(tempTransform == null)
			return;
		
		// _nQuestCount runs one ahead of the loop index, starting at 1 for the first child. It is
		// copied into _nSelectQuestId when a slot is picked as the resume point.
		int _nQuestCount = 1;

		GameObject obj						= null;

		GameObject stageIndicatorObj		= null;
		GameObject stageTextObj				= null;
		GameObject stageListObj				= null;
		GameObject stageParentObj			= null;
		GameObject goQuestBoard				= null;
		GameObject goQuestStatus			= null;
		Text tempText						= null;
		Animator tempAnimator				= null;
		Button tempButton					= null;

		EventInfo tempEventData				= null;
		
		int _nLength = 0;
		int _nSelectQuestId = 0;
		
		for(int i = 0, max = tempTransform.transform.childCount; i < max; ++i)
		{
			if(i < max)
				obj = tempTransform.transform.GetChild(i).gameObject;
			else
				obj = null;
			
			tempEventData	= null;
			
			if( eventInfoDatas != null && i < eventInfoDatas.Length )
			{
				tempEventData	= eventInfoDatas[i];
				_nLength		= eventInfoDatas.Length;
			}
			
			obj = tempTransform.transform.GetChild(i).gameObject;
			obj.name = "Stage_" + (i+1).ToString();
			obj.SetActive(true);
			
			stageParentObj = obj;

			// 各クエストのEvent image初期化する処理を追加
			GameObject _goEventBG = stageParentObj.transform.Find(EventBackgroundObjectName).gameObject;
			// The event background and EventBox are shown only for slots that have data.
			if(_goEventBG != null)
			{
				_goEventBG.SetActive((tempEventData != null));
			}

			// イベントボックス
			GameObject _goTextureBG = stageParentObj.transform.Find("EventBox").gameObject;
			if(_goTextureBG != null)
			{
				_goTextureBG.SetActive(tempEventData != null);
			}

			// The label shows the zero-based index padded to two digits, so child 0 shows 00 and
			// child 12 shows 12. The object name uses i + 1 instead.
			stageIndicatorObj = stageParentObj.transform.Find(StageIdObjectName).gameObject;
			if( stageIndicatorObj != null )
			{
				tempText = stageIndicatorObj.GetComponent<Text>();
				if( tempText != null )
				{
					// ステージ番号をちゃんと入れている
					tempText.text = i.ToString().PadLeft(2, '0');
				}
			}

			// 属性をOnOffする処理はここに1度だけで書くようにする
			stageIndicatorObj = stageParentObj.transform.Find(QuestRootObjectName).gameObject;
			// The QuestRoot object is hidden for every event slot.
			if(stageIndicatorObj != null)
			{
				stageIndicatorObj.SetActive(false);
			}
		
			if(eventInfoDatas.Length > i)
			{
				tempEventData = eventInfoDatas[i];
				// From here on, stageParentObj refers to the EventBox child rather than the slot.
				// In the else branch it still refers to the slot itself, which is then hidden.
				stageParentObj =  obj.transform.Find(EventBoxObjectName).gameObject;
				stageParentObj.SetActive(true);
				tempButton = stageParentObj.GetComponent<Button>();
				if(tempButton != null)
				{
					
					// 次のシーンのための受け取り
					int _nMissionID		= tempEventData.EventMissionId;		// ミッションID
					int _nMissionSubId= tempEventData.EventMissionSubId;	// サブID
					string _strSVoice	= tempEventData.sStartVoiceName;	// 音声
					
					
					// タップされたとき
					UnityEngine.Events.UnityAction ua = () =>
					{
						// 場所を記憶
						UserSelectQuestInfo.SelectStageId	= _nMissionID;		// ミッションID
						// For events, SelectStageId holds the mission ID and SelectQuestId holds
						// the mission sub ID, not a stage and quest ID.
						UserSelectQuestInfo.SelectQuestId	= _nMissionSubId;		// サブID
						UserSelectQuestInfo.sStartVoice		= _strSVoice;		// 音声

						// 確認画面
						OnClickStage();
					};
					
					tempButton.onClick.AddListener(ua);
				}
				
				stageIndicatorObj = stageParentObj.transform.Find(EventLevelLabelObjectName).gameObject.transform.Find("Text").gameObject;
				if(stageIndicatorObj != null)
				{
					tempText = stageIndicatorObj.GetComponent<Text>();
					if(tempText != null)
					{
						tempText.text = tempEventData.Title;
					}
				}
				
				stageIndicatorObj = stageParentObj.transform.Find("Stamina").gameObject.transform.Find("Text").gameObject;
				if(stageIndicatorObj != null)
				{
					tempText = stageIndicatorObj.GetComponent<Text>();
					if(tempText != null)
					{
						// The stamina line is the text for StaminaLabelText followed by the
						// stamina cost as a number.
						tempText.text = Singleton<MC_CommonText>.getInstance.Get(StaminaLabelText) + tempEventData.UseStamina.ToString();
					}
				}
				
				goQuestBoard = stageParentObj.transform.Find(QuestAcquireObjectName).gameObject;
				if(goQuestBoard != null)
				{
					// The acquisition board is shown only for cleared events. Each icon shows only
					// when its item exists in the quest: the off icon when none was collected, the
					// on icon when at least one was. For example, 3 notes available and 0
					// collected shows note-off.
					if(tempEventData.IsClear)
					{
						goQuestBoard.SetActive(true);
						
						Transform trQuestBoardObject = null;
						
						if((trQuestBoardObject = goQuestBoard.transform.Find(QuestAcquireNoteOffObjectName)) != null)
						{
							stageIndicatorObj = trQuestBoardObject.gameObject;
							if(stageIndicatorObj != null)
							{
								stageIndicatorObj.SetActive(tempEventData.AppearNoteCount > 0 && tempEventData.GetNoteCount == 0);
							}
						}
						
						trQuestBoardObject = null;
						if((trQuestBoardObject = goQuestBoard.transform.Find(QuestAcquireNoteOnObjectName)) != null)
						{
							stageIndicatorObj = trQuestBoardObject.gameObject;
							if(stageIndicatorObj != null)
							{
								stageIndicatorObj.SetActive(tempEventData.AppearNoteCount > 0 && tempEventData.GetNoteCount > 0);
							}
						}
						
						trQuestBoardObject = null;
						if((trQuestBoardObject = goQuestBoard.transform.Find(QuestAcquireTreasureOffObjectName)) != null)
						{
							stageIndicatorObj = trQuestBoardObject.gameObject;
							if(stageIndicatorObj != null)
							{
								stageIndicatorObj.SetActive(tempEventData.AppearTreasureCount > 0 && tempEventData.GetTreasureCount == 0);
							}
						}
						
						trQuestBoardObject = null;
						if((trQuestBoardObject = goQuestBoard.transform.Find(QuestAcquireTreasureOnObjectName)) != null)
						{
							stageIndicatorObj = trQuestBoardObject.gameObject;
							if(stageIndicatorObj != null)
							{
								stageIndicatorObj.SetActive(tempEventData.AppearTreasureCount > 0 && tempEventData.GetTreasureCount > 0);
							}
						}
					}else
					{
						goQuestBoard.SetActive(false);
					}
				}
				
				goQuestStatus = stageParentObj.transform.Find(QuestStatusObjectName).gameObject;
				if(goQuestStatus != null)
				{
					// The status group starts hidden, and only new, cleared or special events
					// enter this branch. The lock evaluation further down sits inside it, so an
					// entry with none of these flags keeps its unlock object as the prefab set it.
					goQuestStatus.SetActive(false);
					
					// クエスト状態(NEW、CLEAR、SP、アンロック)
					if(tempEventData.IsNew || tempEventData.IsClear || tempEventData.IsSpecial)
					{
						stageTextObj = goQuestStatus.transform.Find(QuestStatusNewObjectName).gameObject;
						if(stageTextObj != null)
						{
							// Each badge is hidden first and shown again only when its own flag is
							// set, so several badges can be visible together.
							stageTextObj.SetActive(false);
							if(tempEventData.IsNew)
							{
								tempAnimator = stageTextObj.GetComponent<Animator>();
								if(tempAnimator != null)
								{
									tempAnimator.Play(0);
								}
								stageTextObj.SetActive(true);
							}
						}
						
						stageTextObj = goQuestStatus.transform.Find(QuestStatusClearObjectName).gameObject;
						if(stageTextObj != null)
						{
							stageTextObj.SetActive(false);
							if(tempEventData.IsClear)
							{
								tempAnimator = stageTextObj.GetComponent<Animator>();
								if(tempAnimator != null)
								{
									tempAnimator.Play(0);
								}
								stageTextObj.SetActive(true);
							}
						}
						
						stageTextObj = goQuestStatus.transform.Find(QuestStatusSpecialObjectName).gameObject;
						if(stageTextObj != null)
						{
							stageTextObj.SetActive(false);
							if(tempEventData.IsSpecial)
							{
								tempAnimator = stageTextObj.GetComponent<Animator>();
								if(tempAnimator != null)
								{
									tempAnimator.Play(0);
								}
								stageTextObj.SetActive(true);
							}
						}
						
						switchObjectActive(goQuestStatus);
						
						stageListObj				= obj.transform.Find( QuestUnlockObjectName ).gameObject;
						if(stageListObj != null)
						{
							// Key-based locking applies only when masterEventType is 9. For every
							// other event type the lock overlay is hidden.
							if(masterEventType == 9)
							{
								int _nStageNumber = int.Parse(obj.name.Replace("Stage_", string.Empty));
								GameObject _goImageBack	= obj.transform.Find(EventBackgroundObjectName).gameObject;
								GameObject _goButton	= obj.transform.Find(EventBoxObjectName).gameObject;
								
								bool _bLock				= false;
								bool _bAceept			= false;
								
								EventInfo _event = eventInfoDatas[i];

								Dictionary<string, object> _taskDictionary = new Dictionary<string, object>();
								_taskDictionary.Add("EVENT_ID", _event.EventId);
								// Detail rows are loaded for this event's ID only. Each row
								// carries an EVENT_QUEST_ID and a KEY_IS_GET value.
								List<U_EVENT_DETAIL> _taskDatas = Singleton<MC_LocalData>.getInstance.loadData<U_EVENT_DETAIL>(_taskDictionary, MC_LocalData.E_CONDITION.AND);
								
								// With KeyFlag 1 the quest needs the previous mission's key. For
								// example, mission 3 looks for the row with EVENT_QUEST_ID 2 and
								// stays locked when KEY_IS_GET is 0 or below, or when no such row
								// exists. Mission 1 is always open.
								if(_event.KeyFlag == 1)
								{
									// 最初は開放する
									if(_event.EventMissionId == 1)
									{
										_bLock = false;
									}else
									{
										for(int j = 0; j < _taskDatas.Count; ++j)
										{
											if(_taskDatas[j].EVENT_QUEST_ID == _event.EventMissionId - 1)
											{
												if(_taskDatas[j].KEY_IS_GET <= 0)
												{
													_bLock = true;
												}else
												{
													_bLock = false;
													// The first unlocked mission at or above questId,
													// found while stageName is still empty, becomes the
													// remembered selection. eventId, questId,
													// _nSelectQuestId and stageName are written to page
													// fields, and the empty-name check keeps later slots
													// from overwriting them.
													if(_event.EventMissionId >= questId && stageName == string.Empty)
													{
														eventId		= _event.EventId;
														questId		= _event.EventMissionId;
														_nSelectQuestId= _nQuestCount;
														stageName	= obj.name;
													}
												}
												_bAceept = true;
												break;
											}
										}
										
										if(_taskDatas.Count == 0 || _bAceept == false)
										{
											_bLock = true;
										}
									}
								}else
								{
									// Without KeyFlag 1 the quest is open. Only the entry whose
									// mission ID equals the array length gets an extra check when
									// the following entry has KeyFlag 1: it is locked unless the
									// previous mission's row has its key taken and the mission is
									// at or above questId.
									_bLock = false;
									
									// 最後かどうか
									if(_event.EventMissionId == eventInfoDatas.Length)
									{
										int _nNextFlag = 0;
										
										if((i + 1) < eventInfoDatas.Length)
										{
											_nNextFlag = eventInfoDatas[i + 1].KeyFlag;
										}
										
										if(_nNextFlag == 1)
										{
											for(int j = 0; j < _taskDatas.Count; ++j)
											{
												if(_taskDatas[j].EVENT_QUEST_ID == _event.EventMissionId - 1)
												{
													if(_taskDatas[j].KEY_IS_GET > 0 && _event.EventMissionId >= questId)
													{
														eventId		= _event.EventId;
														questId		= _event.EventMissionId;
														_nSelectQuestId= _nQuestCount;
														stageName	= obj.name;
														_bAceept	= true;
														break;
													}
												}
											}
											
											if(_taskDatas.Count == 0 || _bAceept == false)
											{
												_bLock = true;
											}
										}
									}
								}
								
								// Locked slots show the overlay, tint the background mid grey (128
								// of 255 per channel) and disable the button. Unlocked slots
								// restore white and re-enable the button.
								if(_bLock == true)
								{
									stageListObj.SetActive(true);
									_goImageBack.GetComponent<Image>().color		 = (Color)new Color32(128, 128, 128, 255);
									_goButton.GetComponent<Button>().interactable	 = false;
								}else
								{
									stageListObj.SetActive(false);
									_goImageBack.GetComponent<Image>().color		 = (Color)new Color32(255, 255, 255, 255);
									_goButton.GetComponent<Button>().interactable	 = true;
								}
							}else
							{
								stageListObj.SetActive(false);
							}
						}
					}
				}
			}else
			{
				// Slots past the end of the data are hidden here, after being activated earlier in
				// this iteration.
				stageParentObj.SetActive(false);
			}
			
			_nQuestCount++;
		}
		
		// A second pass over the same children sets the attribute toggles, and it runs only after
		// the first loop has renamed and shown or hidden every slot.
		for(int i = 0; i < tempTransform.transform.childCount; ++i)
		{
			if( tempTransform.transform.GetChild(i) == null){
				break;
			}
			
			obj = tempTransform.transform.GetChild(i).gameObject;
			
			tempEventData	= null;
			
			if( eventInfoDatas != null && i < eventInfoDatas.Length )
			{
				tempEventData	= eventInfoDatas[i];
			}
			
			stageIndicatorObj		= obj.transform.Find(AttributeObjectName).gameObject;
			if(stageIndicatorObj != null)
			{
				// 属性はカンマで切って入れるのでそれぞれ切り離していく
				string[] _split			= null;
				// Attribute holds comma-separated values, and the first three fill toggles 0 to 2.
				// For example, 1,3 loads Attribute1_m.png and Attribute3_m.png from
				// MC_SP_Attribute into the first two checkmarks and turns the third toggle off.
				// Values beyond the third are not used.
				if(tempEventData != null && tempEventData.Attribute != string.Empty){
					_split			= tempEventData.Attribute.Split(',');
				}
				if(_split != null){
					// GetChild throws for an index at or above the child count, so the attribute
					// object needs at least three children.
					Transform _trans		= stageIndicatorObj.transform.GetChild(0);
					if(_trans != null && _split.Length > 0)
					{
						string		_strImgName			= string.Format("Attribute{0}_m.png", _split[0]);
						Sprite		_tempSprite			= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", _strImgName);
						_trans.transform.Find("Background/Checkmark").GetComponent<Image>().sprite	= _tempSprite;
					}else
					{
						_trans.GetComponent<Toggle>().isOn = false;
					}
					
					_trans		= stageIndicatorObj.transform.GetChild(1);
					if(_trans != null && _split.Length > 1)
					{
						string		_strImgName			= string.Format("Attribute{0}_m.png", _split[1]);
						Sprite		_tempSprite			= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", _strImgName);
						_trans.transform.Find("Background/Checkmark").GetComponent<Image>().sprite	= _tempSprite;
					}else
					{
						_trans.GetComponent<Toggle>().isOn = false;
					}
					
					_trans		= stageIndicatorObj.transform.GetChild(2);
					if(_trans != null && _split.Length > 2)
					{
						string		_strImgName			= string.Format("Attribute{0}_m.png", _split[2]);
						Sprite		_tempSprite			= Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", _strImgName);
						_trans.transform.Find("Background/Checkmark").GetComponent<Image>().sprite	= _tempSprite;
					}else
					{
						_trans.GetComponent<Toggle>().isOn = false;
					}
				}else{
					// Slots with no data or an empty Attribute have the whole attribute object
					// hidden.
					stageIndicatorObj.SetActive( false );
				}
			}
		}
	}
	
	/// <summary>
	/// アバターの座標を進む方向に高さを変えて座標設定
	/// </summary>
	/// <returns></returns>
	private IEnumerator SetAvatarPosition()
	{
		#region 現在のクエストクリア後のアバター設定など
		// Only QuestType 0 places the avatar; other quest types leave it alone. The start point is
		// one unit above the Stage_ object named by NextNum, which must be active in the scene.
		if(UserSelectQuestInfo.QuestType == 0)
		{
			avatarPos = new Vector3(GameObject.Find("Stage_"+NextNum).transform.position.x,GameObject.Find("Stage_"+NextNum).transform.position.y+1.0f,0.0f);

			int _nUserID = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0].USER_ID;
			
			// An avatar from an earlier call is found by the name set below and reused rather than
			// created again.
			GameObject avatarObj = GameObject.Find("QuestUserAvatar");

			if(avatarObj == null){
				Dictionary<string,object> _dic = new Dictionary<string, object>();
				_dic.Add("IS_ACTIVE", 1);
				// The first L_USER_AVATAR row with IS_ACTIVE 1 is used, so at least one such row
				// must exist.
				L_USER_AVATAR newAvatar = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(_dic, MC_LocalData.E_CONDITION.AND)[0];
				// A hair or clothing ID above 0 is mapped through dicL_UserAvatarItem to its
				// AVATAR_ITEM_ID and then looked up in dicM_AvatarItem. If either item has VERSION
				// 0, the Character prefab from Resources is used; otherwise CharacterV2 comes from
				// the common bundle.
				if(0 < newAvatar.HAIR_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[newAvatar.HAIR_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0 ||
				   0 < newAvatar.CLOTHE_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[newAvatar.CLOTHE_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0)
				{
					userAvatar = (GameObject)GameObject.Instantiate(Resources.Load("Graphics/Common/Prefab/Character"));
					userAvatar.GetComponent<MC_Avatar>().setup(newAvatar);
				}
				else
				{
					userAvatar = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2"));
					// CharacterV2 gets MC_AvatarV2 added if it is missing. It then receives an
					// animator controller named CHARA_NAME[CHARACTER_ID] plus Anim_Ctrl before
					// setup runs.
					if(!userAvatar.GetComponent<MC_AvatarV2>())
					{
						userAvatar.AddComponent<MC_AvatarV2>();
					}
					// アニメーター進化対応（1123）
					userAvatar.GetComponent<MC_Avatar>().setAnimator(Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<RuntimeAnimatorController>(MC_Def.CHARA_NAME[newAvatar.CHARACTER_ID] + "Anim_Ctrl"));
					userAvatar.GetComponent<MC_Avatar>().setup(newAvatar);

				}
				// The position is set while the avatar is at the scene root, where local and world
				// positions match, and SetParent below keeps the world position by default. The
				// name lets later calls reuse the object, and the scale is one quarter.
				userAvatar.transform.localPosition = avatarPos;
				userAvatar.name = "QuestUserAvatar";
				userAvatar.transform.localScale = new Vector3(0.25f,0.25f,0.25f);
				// A newly created avatar waits until the end of the frame before its shader and
				// parent are set; a reused avatar skips the wait.
				yield return new WaitForEndOfFrame();
				
				
			}else{
				userAvatar = avatarObj;
			}
			
			// In move mode the avatar is drawn on the Quest sorting layer under Quest_Canvas;
			// otherwise it is drawn on FG under 3DWorld_Costume. The callback sets the sorting
			// layer on any object passed to it that has a Renderer, and returns true.
			if(isMoveMode == true){
				MC_Master.setMaterial_Shader(userAvatar, 12, (go)=>
				                             {
					if(go.GetComponent<Renderer>()){
						go.GetComponent<Renderer>().sortingLayerName = "Quest";
					}
					
					return true;
				});
			}else{
				MC_Master.setMaterial_Shader(userAvatar, 9, (go)=>
				                             {
					if(go.GetComponent<Renderer>()){
						go.GetComponent<Renderer>().sortingLayerName = "FG";
					}
					
					return true;
				});
			}
			
			if(isMoveMode == true){
				userAvatar.transform.SetParent( GameObject.Find("Quest_Canvas").transform );
			}else{
				userAvatar.transform.SetParent( GameObject.Find("3DWorld_Costume").transform );
			}
			
			// The move runs as a separate coroutine, so this coroutine ends without waiting for
			// it.
			StartCoroutine(SetAvatarPositionBase());
			
		}
		#endregion 現在のクエストクリア後のアバター設定など
	}


	private IEnumerator SetAvatarPositionBase()
	{
		// The target is the NextNum marker without the one-unit lift, so the avatar slides down
		// 1.0 unit over 0.4 seconds. The 0.5-second wait outlasts the tween.
		avatarPos = new Vector3(GameObject.Find("Stage_"+NextNum).transform.position.x,GameObject.Find("Stage_"+NextNum).transform.position.y,0.0f);
		
		//中間地点のぶんを作る
		iTween.MoveTo(userAvatar,avatarPos , 0.4f);		
		yield return new WaitForSeconds(0.5f);
	}
	
	private IEnumerator SetAvatarPositionClick()
	{
		// The avatar moves to the Stage_ object named by SelectQuestId with a time of 0, waits
		// 0.05 seconds and is then hidden. Both Find calls need that object to be active.
		avatarPos = new Vector3(GameObject.Find("Stage_"+ UserSelectQuestInfo.SelectQuestId).transform.position.x,GameObject.Find("Stage_"+ UserSelectQuestInfo.SelectQuestId).transform.position.y,0.0f);

		iTween.MoveTo(userAvatar,avatarPos , 0.0f);
		yield return new WaitForSeconds(0.05f);
		
		if(userAvatar != null)
			userAvatar.SetActive(false);
	}
}
