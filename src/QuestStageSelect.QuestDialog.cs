/*
 * Builds and shows the quest start confirmation window for the quest the player has selected, then
 * waits until the tips display ends and starts the "QuestDetail" tutorial navigation.
 * OpenQuestDialog is a coroutine with two main branches: normal quests read
 * L_QUEST_START_DETAIL_DATE keyed by area, stage, quest and sub id, and event quests read
 * L_EVENT_QUEST_START_DETAIL_DATE keyed by area, stage and quest. Both branches load a window
 * prefab, wait a frame, rename it, and fill it from local data. They write the shared fields
 * stamina, staminause, note, note_max, NextStageName and userArea through userQuestSubId. When no
 * detail data matches, OnClickQuestImage is started instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public partial class QuestStageSelect : PageBase {

	/// <summary>
	/// Must run as a coroutine, because it yields once so the loaded prefab exists and again while
	/// tips are drawn. The tutorial call at the end runs after every branch, including the
	/// fallback.
	/// </summary>
	IEnumerator OpenQuestDialog() {
		if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.NormalQuest) {
			// The lookup key is the prefix value followed by area, stage, quest and sub id joined
			// by "-". With ids 1, 2, 3 and 1 the part after the prefix is "1-2-3-1".
			if (dicL_QuestStartDetailDate.ContainsKey (StringOperationUtil.OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + UserSelectQuestInfo.SelectStageId + "-" + UserSelectQuestInfo.SelectQuestId + "-" + UserSelectQuestInfo.SelectQuestSubId)) {
				string DialogName = string.Empty;
				GameObject Obj = null;
				AssetBundle asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle (AreaSelectAssetPath);
				Sprite sp = asset.LoadAsset<Sprite> (string.Format ("{0}.png", "icon_miku.png"));  
				L_QUEST_START_DETAIL_DATE lQuestStartDetailDate = dicL_QuestStartDetailDate [StringOperationUtil.OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + UserSelectQuestInfo.SelectStageId + "-" + UserSelectQuestInfo.SelectQuestId + "-" + UserSelectQuestInfo.SelectQuestSubId];
				// A DENY_CONTINUE of 0 loads the Win_QuestConfirmNoLimit prefab, and any other
				// value loads Win_QuestConfirm. Both use the same prefab folder and the CHANGE add
				// mode.
				if (lQuestStartDetailDate.DENY_CONTINUE == 0) {
					DialogName = "Win_QuestConfirmNoLimit";
					Singleton<MC_WindowMng>.getInstance.addLoadPrefab (MC_WindowMng.E_ADD_MODE.CHANGE, DialogName, "Graphics/Common/Prefab/", new Dictionary<string, string> (), null, null);
				} else {
					DialogName = "Win_QuestConfirm";
					Singleton<MC_WindowMng>.getInstance.addLoadPrefab (MC_WindowMng.E_ADD_MODE.CHANGE, DialogName, "Graphics/Common/Prefab/", new Dictionary<string, string> (), null, null);
				}
				// Waits for the end of the frame so the prefab added by the window manager can be
				// found by name on the next line.
				yield return new WaitForEndOfFrame ();
					
				// The loaded window is renamed to Win_QuestConfirm, so every later GameObject.Find
				// uses one name for either prefab. If the window is not found here, those later
				// lookups return null and the next member access throws.
				Obj = GameObject.Find (DialogName);
				if (Obj != null) {
					Obj.name = "Win_QuestConfirm";
				}
				// Passing null conditions loads the U_STATUS rows without a filter. Later code
				// reads only uStatus[0], so at least one row must exist.
				List<U_STATUS> uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS> (null, MC_LocalData.E_CONDITION.AND);
				// Copies the selection into fields. The queries below build their conditions from
				// these fields.
				userArea = UserSelectQuestInfo.SelectAreaId;
				userStage = UserSelectQuestInfo.SelectStageId;
				userQuest = UserSelectQuestInfo.SelectQuestId;
				userQuestSubId = UserSelectQuestInfo.SelectQuestSubId;

				Dictionary<string, object> _sql = new Dictionary<string, object> ();
				if (UserSelectQuestInfo.QuestType == QuestAreaSelect.E_QUEST_TYPES.EventQuest) {
					_sql.Add ("EVENT_ID", userArea);
					_sql.Add ("EVENT_QUEST_ID", userStage);
					_sql.Add ("EVENT_QUEST_SUB_ID", userQuest);
					List<M_EVENT_QUEST> eventQuestInfo = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST> (_sql, MC_LocalData.E_CONDITION.AND);
					if (eventQuestInfo!=null && eventQuestInfo.Count>0) {
						stamina = eventQuestInfo[0].STM_USE;
						staminause = eventQuestInfo[0].STM_USE;
					}
				} else {
					// Normal quests match the master quest on all four id parts. The first
					// matching row supplies the stamina cost and the note count that can appear.
					_sql.Add ("AREA_ID", userArea);
					_sql.Add ("STAGE_ID", userStage);
					_sql.Add ("QUEST_ID", userQuest);
					_sql.Add ("QUEST_SUB_ID", userQuestSubId);
					List<M_QUEST> questInfo = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST> (_sql, MC_LocalData.E_CONDITION.AND);
					if (questInfo!=null && questInfo.Count>0) {
						stamina = questInfo[0].STM_USE;
						staminause = questInfo[0].STM_USE;
						note_max = questInfo[0].NOTE_APPEAR;
					}
					// When isStmUse is false, stamina is zeroed, so the stamina preview shows no
					// drop. StaminaUse still shows the master cost from staminause.
					if(!isStmUse){
						stamina = 0;
					}
					// Reuses the same four-part condition to read the player's collected note
					// count for this exact sub quest.
					List<U_QUEST_DETAIL> questDetail = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL> (_sql, MC_LocalData.E_CONDITION.AND);
					if(questDetail!=null && questDetail.Count > 0){
						note = questDetail[0].NOTE_COUNT;
					}
				}

				// nMaxSubId ends as the highest sub id the player has detail rows for under this
				// area, stage and quest. nClearSubId ends as a sub id counted as cleared. Together
				// they drive the progress toggles.
				int nMaxSubId = 0;
				int nClearSubId = 0;

				Dictionary<string, object> _dicCondition = new Dictionary<string, object> ();
				_dicCondition.Add ("AREA_ID", userArea);
				_dicCondition.Add ("STAGE_ID", userStage);
				_dicCondition.Add ("QUEST_ID", userQuest);
				// This condition leaves out QUEST_SUB_ID, so the query returns the player's rows
				// for every sub quest of this quest.
				List<U_QUEST_DETAIL> userQuestDetailList = Singleton<MC_LocalData>.getInstance.loadData<U_QUEST_DETAIL> (_dicCondition, MC_LocalData.E_CONDITION.AND);
				for (int i = 0; i < userQuestDetailList.Count; i++) {
					if (nMaxSubId <= userQuestDetailList[i].QUEST_SUB_ID) {
						nMaxSubId = userQuestDetailList[i].QUEST_SUB_ID;
					}
					// This loop-local note_max holds the master NOTE_APPEAR for the row being
					// checked. It is separate from the field of the same name, so the field keeps
					// the selected sub quest's value.
					int note_max = 0;
					Dictionary<string, object> _dicCondition2 = new Dictionary<string, object> ();
					_dicCondition2.Add ("AREA_ID", userQuestDetailList[i].AREA_ID);
					_dicCondition2.Add ("STAGE_ID", userQuestDetailList[i].STAGE_ID);
					_dicCondition2.Add ("QUEST_ID", userQuestDetailList[i].QUEST_ID);
					_dicCondition2.Add ("QUEST_SUB_ID", userQuestDetailList[i].QUEST_SUB_ID);
					List<M_QUEST> questInfo = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST> (_dicCondition2, MC_LocalData.E_CONDITION.AND);
					if (questInfo!=null && questInfo.Count>0) {
						note_max = questInfo[0].NOTE_APPEAR;
					}
					// A sub quest counts as cleared when all of its notes are collected and it has
					// at least one note. Among such rows, the highest sub id is kept.
					if (nClearSubId <= userQuestDetailList[i].QUEST_SUB_ID && 
						userQuestDetailList[i].NOTE_COUNT == note_max && note_max != 0) {
						nClearSubId = userQuestDetailList[i].QUEST_SUB_ID;
					}
					//0クエストスルー対応
					if (note_max == 0 && userQuestDetailList [i].CLEAR_COUNT > 0) {
						// For a sub quest with no notes, a positive CLEAR_COUNT sets nClearSubId
						// without the ordering check, so the result depends on row order. For
						// example, rows 1 (3/3 notes), 2 (1/3 notes) and 3 (no notes, cleared
						// once) give nMaxSubId 3 and nClearSubId 3.
						nClearSubId = userQuestDetailList[i].QUEST_SUB_ID;
					}
				}

				// NAME is both shown as the window title and kept in NextStageName.
				GameObject.Find("Win_QuestConfirm").transform.Find("Title").GetComponent<Text> ().text = lQuestStartDetailDate.NAME;
				NextStageName = lQuestStartDetailDate.NAME;

				// The Limit child is present in only some of the window prefabs, so it is styled
				// only when found.
				if(GameObject.Find ("Win_QuestConfirm").transform.Find ("Limit")!=null){
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
					GameObject.Find ("Win_QuestConfirm").transform.Find ("Limit").GetComponent<Image> ().sprite = sp;
				}
				GameObject ProgressObj = GameObject.Find ("Win_QuestConfirm").transform.Find ("Progress").gameObject;
				for (int i = 0; i < nMaxSubId; ++i) {
					// Creates one hidden, unchecked toggle per sub id from the resource at
					// QuestTogglePath and parents it under Progress. localScale is reset to one
					// after parenting.
					var toggle = (GameObject)Instantiate(Resources.Load(QuestTogglePath));
					toggle.name = "Toggle";
					toggle.transform.SetParent(ProgressObj.transform);
					toggle.transform.localScale = Vector3.one;
					toggle.GetComponent<Toggle>().isOn = false;
					toggle.SetActive(false);
				}
				
				// GetChild counts from the first child of Progress, so this reaches the new
				// toggles when Progress starts empty. With nMaxSubId 3 and nClearSubId 2, children
				// 0 and 1 are shown checked and child 2 is shown unchecked.
				for (int i = 0; i < nMaxSubId; ++i) {
					ProgressObj.transform.GetChild (i).gameObject.SetActive (true);
					if (i < nClearSubId) {
						ProgressObj.transform.GetChild (i).GetComponent<Toggle>().isOn = true;
					}
				}
				
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).GetComponent<Image> ().sprite = sp;

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_title_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).transform.Find("Title").GetComponent<Image> ().sprite = sp;

				// ENEMY_ATTRIBUTE is a comma list of attribute codes. Each code becomes a sprite
				// name of the form "Attribute{code}_m.png" in the MC_SP_Attribute atlas.
				string[] attributeIcon = lQuestStartDetailDate.ENEMY_ATTRIBUTE.Split (',');
				LayoutElement[] AttributeList = GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

				for (int i = 0; i < attributeIcon.Length; i++) {
					sp = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", string.Format("Attribute{0}_{1}.png", attributeIcon [i], "m"));  
					// Only as many icons as there are grid slots are shown. Codes past the last
					// LayoutElement are ignored.
					if (AttributeList.Length > i) {
						AttributeList [i].GetComponent<Image> ().sprite = sp;
					}
				}
						
				// Attribute slots left without a sprite are hidden rather than shown empty.
				for (int i = 0; i < AttributeList.Length; ++i) {
					if (AttributeList[i].GetComponent<Image>().sprite == null) {
						AttributeList[i].gameObject.SetActive(false);
					}
				}


				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").GetComponent<Image> ().sprite = sp;

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_title_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").transform.Find("Title").GetComponent<Image> ().sprite = sp;

				// sp is cleared so the first character entry cannot inherit the previous sprite.
				sp = null;

				// CHARA_ICON is a comma list of codes 1 to 6, and each code selects one character
				// icon from the area bundle. An unmatched code leaves sp unchanged, so that slot
				// repeats the previous icon, or null for the first entry.
				string[] characterIcon = lQuestStartDetailDate.CHARA_ICON.Split (',');
				LayoutElement[] CharacterList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

				for (int i = 0; i < characterIcon.Length; i++) {
					switch (characterIcon[i]) {
					case "1": 
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_miku")); 
						break;
					case "2": 
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_rin"));  
						break;
					case "3": 
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_len"));   
						break;
					case "4": 
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_meiko"));     
						break;
					case "5": 
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_luka"));         
						break;
					case "6":
						sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_kaito"));         
						break;
					}
					if (CharacterList.Length > i) {
						CharacterList [i].GetComponent<Image> ().sprite = sp;
					}
				}

				// As with attributes, character slots with no sprite are hidden.
				for (int i = 0; i < CharacterList.Length; ++i) {
					if (CharacterList[i].GetComponent<Image>().sprite == null) {
						CharacterList[i].gameObject.SetActive(false);
					}
				}

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_monster_icon"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Monster").transform.Find("Icon").GetComponent<Image> ().sprite = sp;
				sp = null;
				// Enemy icons are asset names in the area bundle, used with ".png" appended. A
				// name that does not load leaves its slot null until the fallback below.
				string[] monsterIcon = lQuestStartDetailDate.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME.Split (',');
				LayoutElement[] MonsterList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Monster").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();
				
				for (int i = 0; i < monsterIcon.Length; i++) {
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", monsterIcon[i])); 
					if (MonsterList.Length > i) {
						MonsterList [i].GetComponent<Image> ().sprite = sp;
					}
				}
						
				// Monster slots are kept visible. Any slot still without a sprite gets the
				// quest_item_bg sprite as a placeholder instead of being hidden.
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_item_bg"));  
				for (int i = 0; i < MonsterList.Length; ++i) {
					if (MonsterList[i].GetComponent<Image>().sprite == null) {
						MonsterList[i].GetComponent<Image>().sprite = sp;
					}
				}

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_drop_icon"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Drop").transform.Find("Icon").GetComponent<Image> ().sprite = sp;
				sp = null;
				// Drop icons follow the same rules as the enemy icons: one per slot, extras
				// ignored, empty slots filled with quest_item_bg.
				string[] dropIcon = lQuestStartDetailDate.QUEST_DETAIL_DROP_ICON_ASSET_NAME.Split (',');
				LayoutElement[] DropList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Drop").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

				for (int i = 0; i < dropIcon.Length; i++) {
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", dropIcon[i])); 
					if (DropList.Length > i) {
						DropList [i].GetComponent<Image> ().sprite = sp;
					}
				}
				
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_item_bg"));  
				for (int i = 0; i < DropList.Length; ++i) {
					if (DropList[i].GetComponent<Image>().sprite == null) {
						DropList[i].GetComponent<Image>().sprite = sp;
					}
				}

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_stamina_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("Stamina").GetComponent<Image> ().sprite = sp;

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_stamina_yajirushi"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("To").GetComponent<Image> ().sprite = sp;

				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_line"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("Under").GetComponent<Image> ().sprite = sp;

				// Min shows current stamina and Max shows what remains after paying stamina. With
				// STM 30 and cost 10, Max reads 20. With STM 10 and cost 15, the negative result
				// is shown as "-".
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Min").GetComponent<Text> ().text = uStatus [0].STM.ToString ();

				if (uStatus [0].STM - stamina < 0) {
					GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Max").GetComponent<Text> ().text = "-";
				} else {
					GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Max").GetComponent<Text> ().text = (uStatus [0].STM - stamina).ToString ();
				}

				// Shows the quest's stamina cost. This value is not zeroed by isStmUse.
				GameObject.Find ("Win_QuestConfirm").transform.Find ("StaminaUse").transform.Find ("Value").GetComponent<Text> ().text = staminause.ToString ();

				// The stage status key is the prefix value plus area, stage and quest, without the
				// sub id. If no entry exists, the Note section is left as the prefab has it.
				string StageName = StringOperationUtil.OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + UserSelectQuestInfo.SelectStageId + "-" + UserSelectQuestInfo.SelectQuestId;
				if (dicL_StageStatus.ContainsKey (StageName)) {
					int get_total = dicL_StageStatus [StageName].GET_NOTE_TOTAL;
					int note_total = dicL_StageStatus [StageName].NOTE_TOTAL;
					// When every note in the stage has been collected, the Note section is hidden.
					// Otherwise it shows the notes collected in this sub quest against
					// NOTE_APPEAR, for example 1 and 3.
					if (get_total == note_total) {
						GameObject.Find ("Win_QuestConfirm").transform.Find ("Note").gameObject.SetActive (false);
					} else {
						sp = asset.LoadAsset<Sprite> (string.Format ("{0}.png", "quest_magicalnote_icon"));  
						GameObject.Find ("Win_QuestConfirm").transform.Find ("Note").transform.Find ("Note").GetComponent<Image> ().sprite = sp;

						GameObject.Find ("Win_QuestConfirm").transform.Find ("Note").transform.Find ("Min").GetComponent<Text> ().text = note.ToString ();
						GameObject.Find ("Win_QuestConfirm").transform.Find ("Note").transform.Find ("Max").GetComponent<Text> ().text = note_max.ToString ();
					}
				}
						
				((UnityEvent)GameObject.Find ("Win_QuestConfirm").transform.Find ("LeftBtn").GetComponent<Button>().onClick).AddListener(delegate() {
					// The window is found again when the button is clicked. The left button
					// reports button type ZERO to onWindowClick and the right button reports ONE.
					onWindowClick(GameObject.Find ("Win_QuestConfirm"),MC_WindowMng.E_BTN_TYPE.ZERO);
				});
				((UnityEvent)GameObject.Find ("Win_QuestConfirm").transform.Find ("RightBtn").GetComponent<Button>().onClick).AddListener(delegate() {
					onWindowClick(GameObject.Find ("Win_QuestConfirm"),MC_WindowMng.E_BTN_TYPE.ONE);
				});

				
				// Alpha is set to 1 only after every section is filled, so the window becomes
				// visible fully populated.
				GameObject.Find ("Win_QuestConfirm").GetComponent<CanvasGroup> ().alpha = 1.0f;
			} else {
				// A normal quest with no start detail entry falls back to OnClickQuestImage. That
				// coroutine is started but not awaited, and execution still reaches the tips wait
				// below.
				StartCoroutine (OnClickQuestImage ());
			}

			// Polls once per frame until the tips manager stops drawing. Only after that does the
			// tutorial navigation start.
			while (true) {
				if (!Singleton<MC_TipsMng>.getInstance.isDraw ()) {
					break;
				}

				yield return null;
			}
		} else if (dicL_EventQuestStartDetailDate.ContainsKey (UserSelectQuestInfo.SelectAreaId + "-" + UserSelectQuestInfo.SelectStageId + "-" + UserSelectQuestInfo.SelectQuestId)) {

			// The event branch repeats the normal-quest steps with
			// L_EVENT_QUEST_START_DETAIL_DATE. The differences are the three-part key, no progress
			// toggles, no ProgressText, and a Note section that is always hidden.
			string DialogName = string.Empty;
			GameObject Obj = null;
			AssetBundle asset = Singleton<AssetBundleMng>.getInstance.getAssetBundle (AreaSelectAssetPath);
			Sprite sp = asset.LoadAsset<Sprite> (string.Format ("{0}.png", "icon_miku.png"));  
			L_EVENT_QUEST_START_DETAIL_DATE lEventQuestStartDetailDate = dicL_EventQuestStartDetailDate [StringOperationUtil.OptimizedStringOperation.i + UserSelectQuestInfo.SelectAreaId + "-" + UserSelectQuestInfo.SelectStageId + "-" + UserSelectQuestInfo.SelectQuestId];
			// DENY_CONTINUE chooses between the two prefabs here in the same way as in the
			// normal-quest branch.
			if (lEventQuestStartDetailDate.DENY_CONTINUE == 0) {
				DialogName = "Win_QuestConfirmNoLimit";
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab (MC_WindowMng.E_ADD_MODE.CHANGE, DialogName, "Graphics/Common/Prefab/", new Dictionary<string, string> (), null, null);
			} else {
				DialogName = "Win_QuestConfirm";
				Singleton<MC_WindowMng>.getInstance.addLoadPrefab (MC_WindowMng.E_ADD_MODE.CHANGE, DialogName, "Graphics/Common/Prefab/", new Dictionary<string, string> (), null, null);
			}
			// Waits a frame so the prefab can be found by name.
			yield return new WaitForEndOfFrame ();
				
			Obj = GameObject.Find (DialogName);
			if (Obj != null) {
				Obj.name = "Win_QuestConfirm";
			}
			// As above, only uStatus[0] is used, so at least one status row must exist.
			List<U_STATUS> uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS> (null, MC_LocalData.E_CONDITION.AND);
			userArea = UserSelectQuestInfo.SelectAreaId;
			userStage = UserSelectQuestInfo.SelectStageId;
			userQuest = UserSelectQuestInfo.SelectQuestId;
			userQuestSubId = UserSelectQuestInfo.SelectQuestSubId;

			int nMaxSubId = 0;

			// Only EVENT_ID and EVENT_QUEST_ID are matched, and the first matching row supplies
			// both stamina and staminause. Unlike normal quests, isStmUse is not checked, so the
			// cost is always deducted in the preview.
			Dictionary<string, object> _sql = new Dictionary<string, object> ();
			_sql.Add ("EVENT_ID", userArea);
			_sql.Add ("EVENT_QUEST_ID", userStage);
			List<M_EVENT_QUEST> questInfo = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST> (_sql, MC_LocalData.E_CONDITION.AND);
			if (questInfo!=null && questInfo.Count>0) {
				stamina = questInfo[0].STM_USE;
				staminause = questInfo[0].STM_USE;
			}

			_sql = new Dictionary<string, object> ();
			_sql.Add ("EVENT_ID", userArea);
			questInfo = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST> (_sql, MC_LocalData.E_CONDITION.AND);
			for (int i = 0; i < questInfo.Count; i++) {
				if (nMaxSubId <= questInfo[i].EVENT_QUEST_ID) {
					nMaxSubId = questInfo[i].EVENT_QUEST_ID;
				}
			}
			
			// The event NAME becomes the title and NextStageName.
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Title").GetComponent<Text> ().text = lEventQuestStartDetailDate.NAME;
			NextStageName = lEventQuestStartDetailDate.NAME;

			if(GameObject.Find ("Win_QuestConfirm").transform.Find ("Limit")!=null){
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Limit").GetComponent<Image> ().sprite = sp;
			}

			// ProgressText exists in only some prefabs and is hidden when present, since no
			// progress toggles are built for events.
			Transform ProgressTextObj = GameObject.Find ("Win_QuestConfirm").transform.Find ("ProgressText");
			if(ProgressTextObj!=null){
				ProgressTextObj.gameObject.SetActive (false);
			}


			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).GetComponent<Image> ().sprite = sp;

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_title_bg"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).transform.Find("Title").GetComponent<Image> ().sprite = sp;

			// Attribute icons use the same comma-list and slot rules as in the normal-quest
			// branch.
			string[] attributeIcon = lEventQuestStartDetailDate.ENEMY_ATTRIBUTE.Split (',');
			LayoutElement[] AttributeList = GameObject.Find ("Win_QuestConfirm").transform.Find (AttributeObjectName).transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

			for (int i = 0; i < attributeIcon.Length; i++) {
				sp = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Attribute", string.Format("Attribute{0}_{1}.png", attributeIcon [i], "m"));  
				if (AttributeList.Length > i) {
					AttributeList [i].GetComponent<Image> ().sprite = sp;
				}
			}
					
			for (int i = 0; i < AttributeList.Length; ++i) {
				if (AttributeList[i].GetComponent<Image>().sprite == null) {
					AttributeList[i].gameObject.SetActive(false);
				}
			}

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_bg"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").GetComponent<Image> ().sprite = sp;

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_icon_title_bg"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").transform.Find("Title").GetComponent<Image> ().sprite = sp;

			sp = null;

			// Character codes 1 to 6 map to the same sprites as above. An unmatched code keeps the
			// previous sp.
			string[] characterIcon = lEventQuestStartDetailDate.CHARA_ICON.Split (',');
			LayoutElement[] CharacterList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Character").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

			for (int i = 0; i < characterIcon.Length; i++) {
				switch (characterIcon[i]) {
				case "1": 
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_miku")); 
					break;
				case "2": 
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_rin"));  
					break;
				case "3": 
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_len"));   
					break;
				case "4": 
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_meiko"));     
					break;
				case "5": 
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_luka"));         
					break;
				case "6":
					sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_chara_icon_kaito"));         
					break;
				}
				if (CharacterList.Length > i) {
					CharacterList [i].GetComponent<Image> ().sprite = sp;
				}
			}

			// Character slots with no sprite are hidden.
			for (int i = 0; i < CharacterList.Length; ++i) {
				if (CharacterList[i].GetComponent<Image>().sprite == null) {
					CharacterList[i].gameObject.SetActive(false);
				}
			}

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_monster_icon"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Monster").transform.Find("Icon").GetComponent<Image> ().sprite = sp;
			sp = null;

			// Enemy icon asset names are loaded from the area bundle, one per slot.
			string[] monsterIcon = lEventQuestStartDetailDate.QUEST_DETAIL_ENEMY_ICON_ASSET_NAME.Split (',');
			LayoutElement[] MonsterList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Monster").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();
			
			for (int i = 0; i < monsterIcon.Length; i++) {
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", monsterIcon[i])); 
				if (MonsterList.Length > i) {
					MonsterList [i].GetComponent<Image> ().sprite = sp;
				}
			}
					
			// Monster slots with no sprite get the quest_item_bg placeholder.
			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_item_bg"));  
			for (int i = 0; i < MonsterList.Length; ++i) {
				if (MonsterList[i].GetComponent<Image>().sprite == null) {
					MonsterList[i].GetComponent<Image>().sprite = sp;
				}
			}

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_drop_icon"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Drop").transform.Find("Icon").GetComponent<Image> ().sprite = sp;
			sp = null;
			// Drop icons follow the same slot and placeholder rules.
			string[] dropIcon = lEventQuestStartDetailDate.QUEST_DETAIL_DROP_ICON_ASSET_NAME.Split (',');
			LayoutElement[] DropList = GameObject.Find ("Win_QuestConfirm").transform.Find ("Drop").transform.Find ("Grid").transform.GetComponentsInChildren<LayoutElement> ();

			for (int i = 0; i < dropIcon.Length; i++) {
				sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", dropIcon[i])); 
				if (DropList.Length > i) {
					DropList [i].GetComponent<Image> ().sprite = sp;
				}
			}
			
			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_item_bg"));  
			for (int i = 0; i < DropList.Length; ++i) {
				if (DropList[i].GetComponent<Image>().sprite == null) {
					DropList[i].GetComponent<Image>().sprite = sp;
				}
			}

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_stamina_bg"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("Stamina").GetComponent<Image> ().sprite = sp;

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_stamina_yajirushi"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("To").GetComponent<Image> ().sprite = sp;

			sp = asset.LoadAsset<Sprite>(string.Format("{0}.png", "quest_line"));  
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find("Under").GetComponent<Image> ().sprite = sp;

			// Same stamina preview as above: current stamina, then the remainder, or "-" when the
			// cost exceeds current stamina.
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Min").GetComponent<Text> ().text = uStatus [0].STM.ToString ();
			if (uStatus [0].STM - stamina < 0) {
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Max").GetComponent<Text> ().text = "-";
			} else {
				GameObject.Find ("Win_QuestConfirm").transform.Find ("Stamina").transform.Find ("Max").GetComponent<Text> ().text = (uStatus [0].STM - stamina).ToString ();
			}
			GameObject.Find ("Win_QuestConfirm").transform.Find ("StaminaUse").transform.Find ("Value").GetComponent<Text> ().text = staminause.ToString ();

			// Event quests never show the note counter.
			GameObject.Find ("Win_QuestConfirm").transform.Find ("Note").gameObject.SetActive (false);
					
			((UnityEvent)GameObject.Find ("Win_QuestConfirm").transform.Find ("LeftBtn").GetComponent<Button>().onClick).AddListener(delegate() {
				// Left and right buttons report ZERO and ONE to onWindowClick, the same as for
				// normal quests.
				onWindowClick(GameObject.Find ("Win_QuestConfirm"),MC_WindowMng.E_BTN_TYPE.ZERO);
			});
			((UnityEvent)GameObject.Find ("Win_QuestConfirm").transform.Find ("RightBtn").GetComponent<Button>().onClick).AddListener(delegate() {
				onWindowClick(GameObject.Find ("Win_QuestConfirm"),MC_WindowMng.E_BTN_TYPE.ONE);
			});

					
			// Makes the filled window visible.
			GameObject.Find ("Win_QuestConfirm").GetComponent<CanvasGroup> ().alpha = 1.0f;

			// Waits until the tips manager stops drawing before continuing.
			while (true) {
				if (!Singleton<MC_TipsMng>.getInstance.isDraw ()) {
					break;
				}
				yield return null;
			}
		} else {
			// Any quest type with no matching detail entry falls back to OnClickQuestImage, and
			// the tutorial call below runs right after.
			StartCoroutine (OnClickQuestImage ());
		}

		// Runs once at the end of every path, after the tips wait in both detail branches.
		tutorialMng.drawTutorialNavi("QuestDetail");
	}
}
