/*
 * Builds the quest area selection screen from local user and master data, for either normal quests
 * or event quests depending on UserSelectQuestInfo.QuestType. InitializeScene creates a
 * StageSelectModel and calls one of two builders. Each builder fills an AreaInfo array and passes
 * it to QusetAreaSelectViewInstance along with a tap callback that opens QuestStageSelect. When a
 * checked list or lookup is empty or missing, a one-button dialog shows a negative error code and
 * closing it loads the Title scene. The option button toggles the quest type and reloads this
 * scene, and the back button goes to MyRoom behind a re-entry flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.Dialog;
using BrireFen.Sound;
using BrireFen.WebApi;

public class QuestAreaSelectSceneController : SceneController
{
	/// <summary>
	/// First area id for normal quests: entry index i always gets AreaId AreaStartNum + i, so index
	/// 0 is area 1.
	/// </summary>
	public const int AreaStartNum = 1;


	/// <summary>
	/// 通常クエストにおけるイベント取得エラー番号
	/// </summary>
	private enum QuestAreaSelectErrorCode
	{
		GetUserQuestError = -1,                                //ユーザクエスト(通常)取得エラー
		GetUserEventDetailError = -2,                          //ユーザイベント取得エラー
		GetMasterEventError = -3,                              //イベント取得エラー
		GetMasterMusicError = -4,                              //楽曲取得エラー
		GetMasterAreaError = -5,                               //エリア取得エラー
		GetUserQuestDetailError = -6,                          //ユーザ通常クエスト取得エラー

		/// <summary>
		/// These three are bases: the failing area or event id is subtracted, and ToString of the
		/// resulting undefined enum value prints the number. For example, area 3 gives -10003.
		/// </summary>
		GetMasterAreaFromAreaIdError = -10000,                 //エリアIDからエリア取得エラー
		GetQuestDetailFromAreaIdError = -20000,                //エリアIDからステージ取得エラー
		GetMasterMusicFromAreaIdError = -30000,                //エリアIDから楽曲取得エラー
	}

	private const string CloseButtonLabel = "Close";

	/// <summary>
	/// Text key for the no-data message; the error code string is passed to CommonText.Get as its
	/// argument.
	/// </summary>
	private const string NoQuestDataMessage = "Message_NoQuestData";

	/// <summary>
	/// Init is called on this view before either builder runs, and the builders clear and fill it.
	/// </summary>
	public QuestAreaSelectView QusetAreaSelectViewInstance;   //実行に必要なクエストエリアセレクトビュー

	/// <summary>
	/// Created in InitializeScene and set back to null by a builder only after it finishes, so the
	/// builders depend on InitializeScene having run first.
	/// </summary>
	StageSelectModel stageSelectModel = null;

	/// <summary>
	/// True while a back transition is under way, so repeated presses don't start it again.
	/// </summary>
	bool isBackButton;

	/// <summary>
	/// シーン初期化
	/// </summary>
	public override void InitializeScene()
	{
		base.InitializeScene();
		// Cleared on every initialization, so a re-entered scene accepts back presses again.
		isBackButton = false;
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		stageSelectModel = new StageSelectModel();
		QusetAreaSelectViewInstance.Init();

		//クエスト難易度選択
		if (UserSelectQuestInfo.QuestType == QuestTypes.NormalQuest)
		{
			// The label names the other quest type, because pressing the option button switches to
			// it.
			SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("EventQuest"));
			//通常クエスト取得
			List<BrireFen.WebApi.U_QUEST> userQuestList = stageSelectModel.GetUQuest();
			//データを取得できなければエラー
			if (userQuestList == null || userQuestList.Count == 0)
			{
				// Returning here skips the option button wiring below, so on this error the option
				// button is not wired or shown.
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetUserQuestError.ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
				return;
			}
			//通常クエストのエリア別データ作成
			createAreaData(userQuestList);
		}
		else if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
		{
			// In event mode, the label offers a switch back to normal quests.
			SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("NormalQuest"));
			//イベント取得
			List<BrireFen.WebApi.U_EVENT_DETAIL> userEventList = stageSelectModel.GetUEvent();
			//イベントのエリア別のデータを作成
			createEventAreaData(userEventList);
		}
		else
		{
			// Any other quest type leaves the screen empty and never wires the option button.
			return;
		}

		//右ボタン
		SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(OnQuestOptionButtonClick);

		//右ボタン表示
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
	}


	/// <summary>
	/// イベントクエスト用のデータ作成
	/// </summary>
	/// <param name="userEventList">ユーザイベントリスト</param>
	private void createEventAreaData(List<BrireFen.WebApi.U_EVENT_DETAIL> userEventList)
	{
		// The event master rows decide how many entries appear, one per row and in master order.
		// Unlike normal areas, this list is not sorted.
		List<BrireFen.WebApi.M_EVENT> eventList = stageSelectModel.GetMEvent();
		//マスタデータが無かったらエラー
		if (eventList == null || eventList.Count < 1)
		{
			CommonDialogs.CreateOneButtonDialogMedium ("",
				CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetMasterEventError.ToString()),
				CommonText.Get(CloseButtonLabel),
				() => {
				Application.LoadLevel("Title");
			});
			return;
		}
		//楽曲取得
		List<BrireFen.WebApi.M_MUSIC> mm = stageSelectModel.GetMMusic();
		// Missing music master data aborts with code -4, before any entry is built.
		if (mm == null || mm.Count == 0)
		{
			CommonDialogs.CreateOneButtonDialogMedium ("",
				CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetMasterMusicError.ToString()),
				CommonText.Get(CloseButtonLabel),
				() => {
				Application.LoadLevel("Title");
			});
			return;
		}

		// Built once so that each event can look up its song by MUSICID without searching the
		// list.
		Dictionary<int, BrireFen.WebApi.M_MUSIC> mmd = convertMasterMusicData(mm);

		//クエストデータ
		AreaInfo[] areaInfoDatas = new AreaInfo[eventList.Count];
		//対象人物
		List<BrireFen.WebApi.M_TARGET_SET> characterTypes = null;
		//ユーザイベントデータ
		List<BrireFen.WebApi.U_EVENT_DETAIL> uedList = null;
		//SQL条件
		SqlCondition condition = null;
		//イベント毎に設定
		for (int i = 0; i < eventList.Count; i++)
		{
			// An event with at least one user detail record counts as cleared and not new. With no
			// records, it counts as new and uncleared.
			areaInfoDatas[i] = new AreaInfo();
			//ID
			areaInfoDatas[i].AreaId = eventList[i].EVENTID;
			//種別
			areaInfoDatas[i].TypeOfEvent = eventList[i].EVENTTYPE;
			//曜日種別
			areaInfoDatas[i].DayOfWeek = eventList[i].DAYTYPE;
			//開催期間(開始)
			areaInfoDatas[i].EventStart = eventList[i].STARTDATE;
			//開催期間(終了)
			areaInfoDatas[i].EventEnd = eventList[i].ENDDATE;
			//背景画像のパス
			areaInfoDatas[i].AreaImagePath = eventList[i].RESOURCESIMGPATH;
			//背景画像のファイル名
			areaInfoDatas[i].AreaImageFileName = eventList[i].RESOURCESIMGFILENAME;
			//背景楽曲のパス
			areaInfoDatas[i].AreaMusicPath = eventList[i].RESOURCESBGMPATH;
			//背景楽曲のファイル名
			areaInfoDatas[i].AreaMusicFileName = eventList[i].RESOURCESBGMFILENAME;

			//イベントIDからUgerQuestDetailデータを取得
			uedList = userEventList.FindAll (data => { return data.EVENTID == areaInfoDatas[i].AreaId; });
			//未クリアのイベントの場合
			if(uedList == null || uedList.Count == 0)
			{
				//新規
				areaInfoDatas[i].IsNew = true;
				//クリア
				areaInfoDatas[i].IsClear = false;
			}
			else
			{
				//新規
				areaInfoDatas[i].IsNew = false;
				//クリア
				areaInfoDatas[i].IsClear = true;
				//ノーツ数
				areaInfoDatas[i].NoteCount = 0;
				//スコアアタックの時だけノーツ使用数を表示する
				if(eventList[i].EVENTTYPE == 4)
				{
					// Example: two user records with NOTECOUNT 120 and 80 give NoteCount 200.
					// Other event types keep NoteCount 0 even when cleared.
					for(int j=0;j<uedList.Count;j++)
					{
						areaInfoDatas[i].NoteCount += uedList [j].NOTECOUNT;
					}
				}
			}
			//楽曲ID
			if (mmd.ContainsKey (eventList [i].MUSICID)) 
			{
				//楽曲マスターデータ
				areaInfoDatas[i].MasterMusicData = mmd[eventList[i].MUSICID];
				condition = new SqlCondition ();
				// Selects the target set rows whose TARGET_SET_ID equals the song's CHARACTER
				// value.
				condition.Where ("TARGET_SET_ID", mmd [eventList [i].MUSICID].CHARACTER);

				characterTypes = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET> (condition);
				// When no target rows are found, AreaCharacterTypes is left unassigned and the
				// entry is still shown.
				if (characterTypes == null || characterTypes.Count == 0)
				{
				} 
				else 
				{
					//楽曲人物
					areaInfoDatas[i].AreaCharacterTypes = new CharacterType[characterTypes.Count];
					for (int j = 0; j < characterTypes.Count; j++) {
						// TARGETID is cast directly to CharacterType.
						areaInfoDatas[i].AreaCharacterTypes [j] = (CharacterType)characterTypes [j].TARGETID;
					}
				}
			} 
			else 
			{
				// The song is missing from the music master. For example, event 12 gives code
				// -30012. Returning here discards every entry already built, and nothing is
				// displayed.
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, (QuestAreaSelectErrorCode.GetMasterMusicFromAreaIdError - areaInfoDatas[i].AreaId).ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
				return;
			}
		}

		//stageSelectModelの参照参照を外しガベージコレクトさせる
		stageSelectModel = null;
		//今表示しているバナー削除を一時的に削除
		QusetAreaSelectViewInstance.ClearEventObjects();
		//取得したデータを表示する
		QusetAreaSelectViewInstance.ViewSelectEventArea(areaInfoDatas, OnClickAreaImage);
	}




	/// <summary>
	/// 通常クエストエリア毎のデータ作成
	/// </summary>
	/// <param name="userQuestList">ユーザクエストリスト</param>
	private void createAreaData(List<BrireFen.WebApi.U_QUEST> userQuestList)
	{
		// Area master rows are looked up by AREAID inside the loop below.
		List<BrireFen.WebApi.M_AREA> mAreaList = stageSelectModel.GetMArea();
		//エリアMマスタデータが無かったらエラー
		if(mAreaList == null || mAreaList.Count < 1)
		{
			CommonDialogs.CreateOneButtonDialogMedium ("",
				CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetMasterAreaError.ToString()),
				CommonText.Get(CloseButtonLabel),
				() => {
				Application.LoadLevel("Title");
			});
			return;
		}
		//楽曲取得
		List<BrireFen.WebApi.M_MUSIC> mm = stageSelectModel.GetMMusic();
		if (mm == null || mm.Count == 0)
		{
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetMasterMusicError.ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
			return;
		}

		Dictionary<int, BrireFen.WebApi.M_MUSIC> mmd = convertMasterMusicData (mm);

		//ユーザクエスト詳細取得
		List<BrireFen.WebApi.U_QUEST_DETAIL> userQuestDetailList = stageSelectModel.GetUQuestDetailAll();

		// With no user quest detail rows, no area can get its flags, so the build stops with code
		// -6.
		if(userQuestDetailList == null || userQuestDetailList.Count == 0)
		{
			CommonDialogs.CreateOneButtonDialogMedium ("",
				CommonText.Get(NoQuestDataMessage, QuestAreaSelectErrorCode.GetUserQuestDetailError.ToString()),
				CommonText.Get(CloseButtonLabel),
				() => {
				Application.LoadLevel("Title");
			});
			return;
		}


		//エリア情報格納インスタンス
		AreaInfo[] areaInfoDatas = new AreaInfo[userQuestList [0].AREAID];
		//エリアマスタ
		BrireFen.WebApi.M_AREA areaMaster;
		//対象人物
		List<BrireFen.WebApi.M_TARGET_SET> characterTypes = null;
		//エリア毎の情報を保存
		List<BrireFen.WebApi.U_QUEST_DETAIL> userQuestDetail = null;
		//クリアカウント
		int clearCount;
		//SQL条件
		SqlCondition condition = null;
		// Both the array size and the loop bound come from AREAID of the first user quest record.
		// For example, AREAID 3 builds areas 1, 2 and 3 at indices 0 to 2, and AREAID 0 yields an
		// empty array.
		for(int i = 0; i < userQuestList[0].AREAID; i++)
		{
			areaInfoDatas[i] = new AreaInfo ();
			areaInfoDatas [i].AreaId = AreaStartNum + i;
			// Area id with no master row: the build aborts with -10000 minus the id.
			areaMaster = mAreaList.Find (data => data.AREAID == areaInfoDatas[i].AreaId);
			if(areaMaster == null)
			{
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, (QuestAreaSelectErrorCode.GetMasterAreaFromAreaIdError - areaInfoDatas[i].AreaId).ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
				return;
			}
			areaInfoDatas [i].AreaImagePath = areaMaster.RESOURCESIMGPATH;
			areaInfoDatas [i].AreaImageFileName = areaMaster.RESOURCESIMGFILENAME;
			areaInfoDatas [i].AreaMusicPath = areaMaster.RESOURCESBGMPATH;
			areaInfoDatas [i].AreaMusicFileName = areaMaster.RESOURCESBGMFILENAME;

			//エリアIDからユーザクエスト詳細取得
			userQuestDetail = userQuestDetailList.FindAll (data => data.AREAID == areaInfoDatas[i].AreaId);
			//ユーザクエスト詳細データが無かったらエラー
			if(userQuestDetail == null || userQuestDetail.Count == 0)
			{
				// An area with no detail rows aborts with -20000 minus the id. For example, area 2
				// gives -20002.
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, (QuestAreaSelectErrorCode.GetQuestDetailFromAreaIdError - areaInfoDatas[i].AreaId).ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
				return;
			}
			//ノーツカウント
			areaInfoDatas[i].NoteCount = 0;
			clearCount = 0;
			areaInfoDatas [i].IsNew = true;
			areaInfoDatas [i].IsClear = false;
			// IsNew stays true only if no stage has CHALLENGECOUNT of at least 1. Each stage with
			// CLEARCOUNT of at least 1 adds one to clearCount. Example: three stages with
			// CLEARCOUNT 2, 0 and 1 give clearCount 2, which is not 3, so the area is not clear.
			for(int j=0;j<userQuestDetail.Count;j++)
			{
				if(areaInfoDatas[i].IsNew && userQuestDetail[j].CHALLENGECOUNT >= 1)
				{
					areaInfoDatas[i].IsNew = false;
				}
				//ボスをクリアしているかカウント
				clearCount += userQuestDetail [j].CLEARCOUNT >= 1 ? 1 : 0;
				areaInfoDatas[i].NoteCount += userQuestDetail[j].NOTECOUNT;

			}
			//ステージ個数とクリアカウント個数が一緒だったらエリアをCLEARにする
			areaInfoDatas[i].IsClear = ((clearCount == userQuestDetail.Count));
			//楽曲ID
			if (mmd.ContainsKey (areaMaster.MUSICID)) 
			{
				//楽曲マスターデータ
				areaInfoDatas[i].MasterMusicData = mmd[areaMaster.MUSICID];
				condition = new SqlCondition ();
				// Same target set lookup as in the event builder, keyed by the area song's
				// CHARACTER value.
				condition.Where ("TARGET_SET_ID", mmd [areaMaster.MUSICID].CHARACTER);
				//楽曲メンバー
				characterTypes = LocalDataController.GetData<BrireFen.WebApi.M_TARGET_SET> (condition);
				if (characterTypes == null || characterTypes.Count == 0)
				{

				} 
				else 
				{
					//楽曲人物
					areaInfoDatas[i].AreaCharacterTypes = new CharacterType[characterTypes.Count];
					for (int j = 0; j < characterTypes.Count; j++) {
						areaInfoDatas[i].AreaCharacterTypes [j] = (CharacterType)characterTypes [j].TARGETID;
					}
				}
			} 
			else 
			{
				// A missing song aborts the whole normal area build with -30000 minus the area id.
				CommonDialogs.CreateOneButtonDialogMedium ("",
					CommonText.Get(NoQuestDataMessage, (QuestAreaSelectErrorCode.GetMasterMusicFromAreaIdError - areaInfoDatas[i].AreaId).ToString()),
					CommonText.Get(CloseButtonLabel),
					() => {
					Application.LoadLevel("Title");
				});
				return;
			}


		}

		//-1倍してソートすると逆順ソートになる
		Array.Sort<AreaInfo>(areaInfoDatas, (x, y) => -x.AreaId.CompareTo(y.AreaId));

		//stageSelectModelの参照参照を外しガベージコレクトさせる
		stageSelectModel = null;
		//今表示しているバナー削除を一時的に削除
		QusetAreaSelectViewInstance.ClearAreaObjects();
		//取得したデータを表示する
		QusetAreaSelectViewInstance.ViewSelectArea(areaInfoDatas, OnClickAreaImage);
	}

	/// <summary>
	/// 退場
	/// </summary>
	public override void FinalizeScene()
	{
		base.FinalizeScene();
		// The view is disabled after the base finalization.
		QusetAreaSelectViewInstance.Disable();
	}

	/// <summary>
	/// クエストエリア画像タップ
	/// </summary>
	public void OnClickAreaImage ()
	{
		// The callback takes no arguments, so this method itself passes no area id to
		// QuestStageSelect.
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene ("QuestStageSelect");
	}

	/// <summary>
	///バックボタン
	/// </summary>
	public override void OnBackButtonClick ()
	{
		if (!isBackButton) {
			isBackButton = true;
			// BGM stops before the transition request. If ChangeScene returns false, the flag is
			// reset so back can be pressed again, but the BGM stays stopped.
			SingletonMonoBehaviour<SoundPlayer>.Instance.BgmStop ();
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene ("MyRoom")) {
				isBackButton = false;
			}
		}
	}

	/// <summary>
	/// Mマスタ楽曲データ変換
	/// </summary>
	/// <returns>変換したリスト</returns>
	/// <param name="mMusicList">Mマスタ楽曲リスト</param>
	private Dictionary<int, BrireFen.WebApi.M_MUSIC> convertMasterMusicData(List<BrireFen.WebApi.M_MUSIC> mMusicList)
	{
		// Returns null only when the input is null. An empty list gives an empty dictionary.
		Dictionary<int, BrireFen.WebApi.M_MUSIC> resultList = null;
		if (mMusicList != null) 
		{
			resultList = new Dictionary<int, BrireFen.WebApi.M_MUSIC> ();
			for (int i = 0; i < mMusicList.Count; i++) {
				// For a duplicate MUSICID, the first row in list order is kept and later rows are
				// skipped.
				if (resultList.ContainsKey (mMusicList [i].MUSICID))
					continue;
				resultList.Add (mMusicList [i].MUSICID, mMusicList [i]);
			}
		}
		return resultList;
	}

	/// <summary>
	/// クエストの種別変更ボタンクリック時のイベント
	/// </summary>
	public void OnQuestOptionButtonClick()
	{
		// Any type other than NormalQuest, event included, switches to NormalQuest.
		if (UserSelectQuestInfo.QuestType == QuestTypes.NormalQuest) {
			UserSelectQuestInfo.QuestType = QuestTypes.EventQuest;
		} else {
			UserSelectQuestInfo.QuestType = QuestTypes.NormalQuest;
		}
		// The scene is reloaded after the type change so it gets rebuilt for the new quest type.
		SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("QuestAreaSelect");
	}
}
