/*
 * Builds the quest stage selection screen for the selected area or event, using two methods that
 * share the page's stageObject field. createStageObject prepares the scene. For event quests it
 * instantiates one stage prefab per quest number under a table and fills in its sprites and
 * labels. For normal quests it instantiates a bundled stage layout, moves its background under the
 * menu background, shows the area's music, and looks up the scene objects Stage_1 to Stage_4 and
 * Stage_EX. createStageData joins the player's quest progress with master quest rows along the
 * page's stage status list into a QuestInfo array, clears and redraws the area, and passes that
 * array to ViewSelectNormalStage along with stageObject as createStageObject last set it.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


using StringOperationUtil;

//クエストエリア選択ページ
public partial class QuestStageSelect : PageBase
{
	// ステージ生成処理
	void createStageData()
	{
		// With an area id of -1 the method returns before loading anything, so the current display
		// is left as it is.
		int accessAreaId = UserSelectQuestInfo.SelectAreaId;
		if (accessAreaId == -1) return;

		// エリアIDで検索条件を設定
		var whereQuest = new Dictionary<string, object>();
		// Progress rows are filtered by AREA_ID in the query itself, while master rows below are
		// loaded unfiltered and then narrowed in memory with FindAll.
		whereQuest.Add("AREA_ID", accessAreaId);

		// ローカルDBからプレイヤークエスト情報を取得
		var u_quest_dtl_list = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL>(whereQuest, MC_LocalData.E_CONDITION.AND);
		// ローカルDBからクエスト情報を取得
		var m_quest_list = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST>(null, MC_LocalData.E_CONDITION.AND);

		// Two error codes separate the cases: -12 when no master quest rows load at all, and -13
		// when rows exist but none belong to the selected area.
		if (m_quest_list == null || m_quest_list.Count == 0)
		{
			// エリア存在確認
			_QuestErrorDialog(-12);
			return;
		}

		// エリアIDで選択
		m_quest_list = m_quest_list.FindAll(data => data.AREA_ID == accessAreaId);

		// クエスト確認
		if (m_quest_list == null || m_quest_list.Count == 0)
		{
			// エリア存在確認
			_QuestErrorDialog(-13);
			return;
		}

		//ユーザレベルによって、スタミナを消費するか否か判断する
		isStmUse = true;
		// Stamina is charged by default; when the common setting NO_STM_USER_LV_LIMIT is present,
		// it gives a player level up to which quests cost no stamina.
		var lvLimit = Singleton<MC_CommonSetting> .getInstance.Get("NO_STM_USER_LV_LIMIT");

		if (!string.IsNullOrEmpty(lvLimit))
		{
			// int.Parse throws FormatException on a value that is not a whole number, so the
			// setting has to hold digits only.
			var lvLimInt = int.Parse(lvLimit);

			var userData = Singleton<MC_LocalData> .getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
			// The comparison is inclusive: with a limit of 10, a level 10 player pays no stamina
			// and a level 11 player does. Only the first U_STATUS row is read, so at least one row
			// must exist.
			if (userData.LV <= lvLimInt) isStmUse = false;
		}


		// Both lists are converted before the join, and the matching below reads both converted
		// lists at the same index j, so they are used as aligned by position.
		var u_quest_dtl_list_cnv = convertQuestDetailData(u_quest_dtl_list);
		var m_quest_list_cnv = convertMasterQuestData(m_quest_list);

		// The array is sized by the stage status dictionary rather than by the number of matches,
		// so any slots left unfilled stay null at the end of the array.
		var questInfo = new QuestInfo[dicL_StageStatus.Count];
		var questInfoCount = 0;
		// L_STAGE_STATUSを参照元に
		for (var i = 0 ; i < listL_StageStatus.Count ; i++)
		{
			// For each stage status row, the first progress row with the same stage, quest and sub
			// id is used; the break after filling an entry ends the search, so each status row
			// contributes at most one QuestInfo.
			for (var j = 0 ; j < u_quest_dtl_list_cnv.Count ; j++)
			{
				if (
					(u_quest_dtl_list_cnv[j].STAGE_ID == listL_StageStatus[i].STAGE_ID) &&
					(u_quest_dtl_list_cnv[j].QUEST_ID == listL_StageStatus[i].QUEST_ID) &&
					(u_quest_dtl_list_cnv[j].QUEST_SUB_ID == listL_StageStatus[i].QUEST_SUB_ID)
				   )
				{
					//m_quest_list_cnvの数を超えてはいけない。ないはずがないのだが、一応リストの要素数で判断する。最終章の5（エキストラステージ）を読むとエラーが出る事を確認しているので対策
					if (m_quest_list_cnv.Count <= j)
					{
						// Leaving here skips this stage status row entirely, so a progress row
						// whose index has no master row produces no QuestInfo.
						break;
					}
					// マスタデータと上書きしたらすべてコピーされるので、必要なものだけ探してコピーする
					QuestInfo q = new QuestInfo();
					q.StageId = u_quest_dtl_list_cnv[j].STAGE_ID;
					q.QuestId = u_quest_dtl_list_cnv[j].QUEST_ID;

					// The status dictionary key joins the area, stage and quest ids with hyphens.
					// The sub id is taken from the status entry when one exists for those ids and
					// falls back to the progress row otherwise.
					if (dicL_StageStatus.ContainsKey(OptimizedStringOperation.i + u_quest_dtl_list_cnv[j].AREA_ID + "-" + u_quest_dtl_list_cnv[j].STAGE_ID + "-" + u_quest_dtl_list_cnv[j].QUEST_ID))
					{
						q.QuestSubId = dicL_StageStatus[OptimizedStringOperation.i + u_quest_dtl_list_cnv[j].AREA_ID + "-" + u_quest_dtl_list_cnv[j].STAGE_ID + "-" + u_quest_dtl_list_cnv[j].QUEST_ID].QUEST_SUB_ID;
					}
					else
					{
						q.QuestSubId = u_quest_dtl_list_cnv[j].QUEST_SUB_ID;
					}

					// A quest never attempted (CHALLENGE_COUNT 0) shows as new, and one cleared at
					// least once shows as cleared; both are false for a quest that was tried but
					// not cleared.
					q.IsNew = u_quest_dtl_list_cnv[j].CHALLENGE_COUNT == 0;
					q.IsClear = u_quest_dtl_list_cnv[j].CLEAR_COUNT >= 1;

					//スタミナ使用チェック

					q.UseStamina = m_quest_list_cnv[j].STM_USE;
					// The stamina cost comes from the master row but is forced to 0 for players at
					// or below the level limit checked above.
					if (!isStmUse)
					{
						q.UseStamina = 0;
					}

                    q.AppearNoteCount = m_quest_list_cnv[j].NOTE_APPEAR;
					q.AppearTreasureCount = m_quest_list_cnv[j].TREASURE_APPEAR;
					// Collected and total note counts come from the stage status entry for the
					// same key, while the collected treasure count comes from the progress row.
					q.GetNoteCount = dicL_StageStatus[OptimizedStringOperation.i + u_quest_dtl_list_cnv[j].AREA_ID + "-" + u_quest_dtl_list_cnv[j].STAGE_ID + "-" + u_quest_dtl_list_cnv[j].QUEST_ID].GET_NOTE_TOTAL;
					q.NoteCount = dicL_StageStatus[OptimizedStringOperation.i + u_quest_dtl_list_cnv[j].AREA_ID + "-" + u_quest_dtl_list_cnv[j].STAGE_ID + "-" + u_quest_dtl_list_cnv[j].QUEST_ID].NOTE_TOTAL;
					q.GetTreasureCount = u_quest_dtl_list_cnv[j].TREASURE_COUNT;
					q.Attribute = m_quest_list_cnv[j].ENEMY_ATTRIBUTE;
					// Only as many entries as the array holds are written; once it is full, each
					// further match leaves the inner loop without advancing questInfoCount.
					if (questInfo.Length > questInfoCount)
					{
						questInfo[questInfoCount] = q;
					}
					else
					{
						break;
					}
					questInfoCount++;
					break;
				}
			}
		}

		// クエスト選択ステージ表示
		ClearAreaObject();
		ClearStageObjects();

		ViewArea();

		// stageObject is the page field that createStageObject assigns in its loop, so this passes
		// whichever object that method set last; on the normal path that is the object found as
		// Stage_EX.
		ViewSelectNormalStage(stageObject, questInfo);
	}

	// クエスト選択ページ生成
	void createStageObject()
	{
        string viewStr = string.Empty;
        string tableStr = string.Empty;

		// Event and normal quests use different scroll views and table names, and the names chosen
		// here drive every child lookup below.
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
		{
            viewStr = "EventView";
            tableStr = StageTableObjectName;
		}
		else
		{
            viewStr = AreaNormalScrollViewObjectName;
            tableStr = PreStageName;
		}

		// 対象スクロールビュー取得
		var scrollView = gameObject.transform.FindChild(viewStr).gameObject;
	
		// 一覧テーブルオブジェクト定義
		GameObject table = null; 

		// Event quests use a table that already exists inside the event view, while normal quests
		// first build their stage layout from an asset bundle prefab.
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
		{
            table = scrollView.transform.FindChild(tableStr).gameObject;
		}
		else
		{
			var uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(stagePrefabName);

			// プレハブコピー(別Prefab)
            var preStageObject = (GameObject)Instantiate(uiBundle.LoadAsset<GameObject>(PreStageContentName + ".prefab"));

            // Instantiate names the copy with a "(Clone)" suffix, so restoring the prefab name is
            // what lets the FindChild lookup of PreStageContentName below find it.
            preStageObject.name = PreStageContentName;
			// SetParent keeps the world position and scale by default, which can change the local
			// scale, so localScale is reset to one right after.
			preStageObject.transform.SetParent(scrollView.transform);
            preStageObject.transform.localScale = Vector3.one;

			preStageObject.layer = 0;

			//ステージオブジェクトの初期化
			MC_Master.setMaterial_Shader(preStageObject.transform.FindChild(PreStageObjectName).gameObject, 0, (go) =>
			{
				return true;
			});

			//エフェクトオブジェクトの初期化
			MC_Master.setMaterial_Shader(preStageObject.transform.FindChild(PreStageEffectName).gameObject, 0, (go) =>
			{
				return true;
			});

			// Each callback returns true; only the background callback does extra work, setting
			// the sorting layer to BG on any object it is given that has a Renderer.
			MC_Master.setMaterial_Shader(preStageObject.transform.FindChild("BackGround").gameObject, 8, (go) =>
			{
				if (go.GetComponent<Renderer>())
				{
					go.GetComponent<Renderer>().sortingLayerName="BG";	
				}
				return true;
			});

			//プレハブのステージ部分を指定する
			table = scrollView.transform.FindChild(PreStageContentName).FindChild(tableStr).gameObject;

			// The background is detached from the stage prefab and moved under the scene object
			// named BackgroundMenu, so it no longer moves with the prefab it came from.
			stageBackgroundObject = preStageObject.transform.FindChild("BackGround").gameObject;
			//ステージ背景用の場所に移動
			stageBackgroundObject.transform.SetParent(UnityEngine.GameObject.Find("BackgroundMenu").transform);

			// The scale is reset after reparenting for the same reason as above, and the
			// RectTransform's sizeDelta is then set explicitly.
			stageBackgroundObject.transform.localScale = UnityEngine.Vector3.one;
			UnityEngine.RectTransform rt =	stageBackgroundObject.GetComponent<RectTransform>();

			//　背景のサイズを合わせる
			rt.sizeDelta = new Vector2( 852 , 0);
		}

		GameObject stagePrefabs;
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
		{
			// リソースからプレハブを取得
			stagePrefabs = (GameObject)Resources.Load(StageEventPrefabsPath);
		}
		else
		{
			// リソースからプレハブを取得
			stagePrefabs = (GameObject)Resources.Load(StagePrefabsPath);
		}

		// If the prefab cannot be loaded from Resources, no stage objects are built, but the
		// unlock animation at the end still starts.
		if (stagePrefabs != null)
		{
			// Quest numbers run from sum (1) up to maxQuestId inclusive. For events, maxQuestId is
			// the largest EVENT_QUEST_ID of the event, so ids 1, 2 and 4 give passes 1 to 4.
			int sum = 1;
			int maxQuestId = 0;
			if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
			{
				// エリアIDで検索条件を設定
				var areaWhere = new Dictionary<string, object>();
				areaWhere.Add("EVENT_ID", UserSelectQuestInfo.SelectAreaId);
				var m_event_quest_list = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST>(areaWhere, MC_LocalData.E_CONDITION.AND);
				for (var i = 0; i < m_event_quest_list.Count; i++)
				{
					if (maxQuestId < m_event_quest_list[i].EVENT_QUEST_ID)
					{
						maxQuestId = m_event_quest_list[i].EVENT_QUEST_ID;
					}
				}
			}
			else
			{
				// ローカルDBからクエスト情報を取得
				var m_quest_list = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST>(null, MC_LocalData.E_CONDITION.AND);
				// エリアIDで選択
				m_quest_list = m_quest_list.FindAll(data => data.AREA_ID == UserSelectQuestInfo.SelectAreaId);
				for (var i = 0; i < m_quest_list.Count; i++)
				{
					if (maxQuestId < m_quest_list[i].QUEST_ID)
					{
						maxQuestId = m_quest_list[i].QUEST_ID;
					}
				}
				// With the fixed value 5, passes 1 to 4 use Stage_1 to Stage_4 and pass 5 uses
				// Stage_EX.
				maxQuestId = 5;//エキストラ以外を表示しない

				#region ミュージック

				// エリアIDで検索条件を設定
				var whereAreaId = new Dictionary<string, object>();
				whereAreaId.Add("AREA_ID", UserSelectQuestInfo.SelectAreaId);

				// Only the first area row and the first music row are read, so the area and its
				// MUSIC_ID must exist in the local data.
				var m_area_list = Singleton<MC_LocalData>.getInstance.loadData<M_AREA>(whereAreaId, MC_LocalData.E_CONDITION.AND);

				whereAreaId.Clear();
				whereAreaId.Add("MUSIC_ID", m_area_list[0].MUSIC_ID);
				var m_music_list = Singleton<MC_LocalData>.getInstance.loadData<M_MUSIC>(whereAreaId, MC_LocalData.E_CONDITION.AND);

				//音楽アイコン差し替え
				GameObject.Find("Music").GetComponent<MC_ScrollMusic>().SetText(m_music_list[0].MUSIC_NAME + "/" + m_music_list[0].SONGWRITER);

				//曲の決定ボタンを有効に
				var obj = GameObject.Find("Music");
				if (obj != null)
				{
					var m = m_music_list[0];
					// The music row is copied into the local m, so the listener captures it and a
					// click calls SetMusicDetail with that row.
					obj.GetComponent<Button>().onClick.AddListener((() => SetMusicDetail(m)));
					var assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(AreaSelectAssetPath);
					var iconSprite = assetBundle.LoadAsset<Sprite>("quest_music_icon.png");
					obj.transform.FindChild("Icon").GetComponent<Image>().sprite = iconSprite;
				}

				#endregion
			}

			GameObject questObject;
			GameObject childObject;
			GameObject statusObject;
			GameObject acquireObject;
			AssetBundle uiBundle = null;
			Sprite sprite = null;
			Image image = null;
			Text text = null;
			// On the normal path the loop only assigns stageObject; all sprite and label setup in
			// the loop body applies to event quests alone.
			for (var questNumber = sum; questNumber <= maxQuestId; questNumber++)
			{
				if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
				{
					// プレハブコピー
	                stageObject = (GameObject)Instantiate(stagePrefabs);
					stageObject.name = PreStageName;
					stageObject.transform.SetParent(table.transform);
					stageObject.transform.localScale = new Vector3(1, 1, 1);
				}
				else
				{
					// ステージ番号の5であるなら
					if (maxQuestId == questNumber)
					{
						// GameObject.Find returns only active objects, so a missing or inactive
						// stage leaves stageObject null for this pass.
						stageObject = UnityEngine.GameObject.Find("Stage_EX");
					}
					// それ以外であれば
					else
					{
						stageObject = UnityEngine.GameObject.Find("Stage_" + questNumber);
					}
				}

				if (stageObject != null && UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest)
				{
					// クエスト選択ステージ背景ビュー取得
					childObject = stageObject.transform.FindChild(StageBackgroundObjectName).gameObject;
					if (childObject != null)
					{
						image = childObject.GetComponent<Image>();
						if (image != null)
						{
							// The UI bundle is fetched from AssetBundleMng before each sprite
							// load, and a sprite is assigned only when the load returns one, so
							// otherwise the prefab keeps its own sprite.
							uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
							sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_StageNumber_Background.png");
							if (sprite != null)
							{
								image.sprite = sprite;
							}
						}
					}

					// エリアステータス背景ビュー取得
					childObject = stageObject.transform.FindChild(EventBackgroundObjectName).gameObject;
					if (childObject != null)
					{
						image = childObject.GetComponent<Image>();
						if (image != null)
						{
							uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
							sprite = uiBundle.LoadAsset<Sprite>("EventQuestSelect_StageNumber_Background.png");
							if (sprite != null)
							{
								image.sprite = sprite;
							}
						}
					}

					// クエスト選択ステージテキスト取得
					childObject = stageObject.transform.FindChild(StageLabelObjectName).gameObject;
					if (childObject != null)
					{
						text = childObject.GetComponent<Text>();
						if (text != null)
						{
							text.text = Singleton<MC_CommonText>.getInstance.Get(StageLabelText);
						}
					}

                    var anounceRoot = stageObject.transform.FindChild(EventBoxObjectName).gameObject;
					// クエスト選択ボックスステートオブジェクト取得
                    statusObject = anounceRoot.transform.FindChild(QuestStatusObjectName).gameObject;
					// For event quests the NEW, CLEAR and extra stage badges and the treasure
					// markers are all set inactive, although their sprites are still assigned.
					if (statusObject != null)
					{
						// クエスト選択ボックスステート::NEWオブジェクト取得
						childObject = statusObject.transform.FindChild(QuestStatusNewObjectName).gameObject;
						if (childObject != null)
						{
							childObject.SetActive(false);	// イベントでは常にオフ
							image = childObject.GetComponent<Image>();
							if (image != null)
							{
								uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
								sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_Text_New.png");
								if (sprite != null)
								{
									image.sprite = sprite;
								}
							}
						}

						// クエスト選択ボックスステート::CLEARオブジェクト取得
						childObject = statusObject.transform.FindChild(QuestStatusClearObjectName).gameObject;
						if (childObject != null)
						{
							childObject.SetActive(false);	// イベントでは常にオフ
							image = childObject.GetComponent<Image>();
							if (image != null)
							{
								uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
								sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_Text_Clear.png");
								if (sprite != null)
								{
									image.sprite = sprite;
								}
							}
						}

						childObject = statusObject.transform.FindChild(QuestStatusSpecialObjectName).gameObject;
						if (childObject != null)
						{
							childObject.SetActive(false);	// イベントでは常にオフ
							image = childObject.GetComponent<Image>();
							if (image != null)
							{
								uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
								sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_Text_ExtraStage.png");
								if (sprite != null)
								{
									image.sprite = sprite;
								}
							}
						}

						// クエスト選択ボックス入手オブジェクト取得
                        acquireObject = anounceRoot.transform.FindChild(QuestAcquireObjectName).gameObject;
						if (acquireObject != null)
						{	
							//欠番宝箱画像　表示
							childObject = acquireObject.transform.FindChild(QuestAcquireTreasureOnObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireItem_On.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							//欠番宝箱画像　非表示
							childObject = acquireObject.transform.FindChild(QuestAcquireTreasureOffObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireItem_Off.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}
						}
					}

					// エレメンツ背景ビュー取得
					var questRoot = stageObject.transform.FindChild(QuestRootObjectName).gameObject;
					// Each pass looks up the quest child with the suffix sum, which stays 1,
					// inside its own newly created prefab. If that child is missing, the break
					// ends the whole quest loop, so later quest numbers get no stage object.
					if (questRoot.transform.FindChild(QuestObjectName + sum) == null)
					{
						break;
					}
					questObject = questRoot.transform.FindChild(QuestObjectName + sum).gameObject;
					if (questObject != null)
					{
						// クエスト選択ボックス入手オブジェクト取得
						acquireObject = questObject.transform.FindChild(QuestAcquireObjectName).gameObject;
						if (acquireObject != null)
						{
							image = acquireObject.GetComponent<Image>();
							if (image != null)
							{
								uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
								sprite = uiBundle.LoadAsset<Sprite>("Quest_Acquire_Background.png");
								if (sprite != null)
								{
									image.sprite = sprite;
								}
							}

							//欠番センター画像
							var centeringObject = acquireObject.transform.FindChild(QuestAcquireCenteringObjectName).gameObject;

							// クエスト選択ボックス入手オブジェクト取得::入手制覇メダルオンオブジェクト
							childObject = centeringObject.transform.FindChild(QuestAcquireNoteOnObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireNote_On.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							// クエスト選択ボックス入手オブジェクト取得::入手制覇メダルオフオブジェクト
							childObject = centeringObject.transform.FindChild(QuestAcquireNoteOffObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireNote_Off.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							// クエスト選択ボックス入手オブジェクト取得::入手宝箱オンオブジェクト
							childObject = centeringObject.transform.FindChild(QuestAcquireTreasureOnObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireItem_On.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							// クエスト選択ボックス入手オブジェクト取得::入手制覇宝箱オフオブジェクト
							childObject = centeringObject.transform.FindChild(QuestAcquireTreasureOffObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("Quest_AcquireItem_Off.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}
						}

						// クエスト選択ボックスステートオブジェクト取得
						statusObject = questObject.transform.FindChild(QuestStatusObjectName).gameObject;
						if (statusObject != null)
						{
							// クエスト選択ボックスステート::NEWオブジェクト取得
							childObject = statusObject.transform.FindChild(QuestStatusNewObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_Text_New.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							// クエスト選択ボックスステート::CLEARオブジェクト取得
							childObject = statusObject.transform.FindChild(QuestStatusClearObjectName).gameObject;
							if (childObject != null)
							{
								childObject.SetActive(false);	// イベントでは常にオフ
								image = childObject.GetComponent<Image>();
								if (image != null)
								{
									uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
									sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_Text_Clear.png");
									if (sprite != null)
									{
										image.sprite = sprite;
									}
								}
							}

							// クエスト選択ボックススタミナラベルオブジェクト
							childObject = questObject.transform.FindChild("Stamina").gameObject.transform.FindChild("Text").gameObject;
							if (childObject != null)
							{
								text = childObject.GetComponent<Text>();
								if (text != null)
								{
									text.text = Singleton<MC_CommonText>.getInstance.Get(StaminaLabelText);
								}
							}

						}

					}

					// クエスト選択解放オブジェクト
					childObject = stageObject.transform.FindChild(QuestUnlockObjectName).gameObject;
					if (childObject != null)
					{
						// The lock overlay starts inactive; DoUnlockAnimation is started after the
						// loop on both the event and normal paths.
						childObject.SetActive(false);
						image = childObject.GetComponent<Image>();
						if (image != null)
						{
							uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
							sprite = uiBundle.LoadAsset<Sprite>("QuestSelect_lock.png");
							if (sprite != null)
							{
								image.sprite = sprite;
							}
						}
					}
				}
			}
		}
		// 起動時ロック解除演出
		StartCoroutine(DoUnlockAnimation());
	}
}
