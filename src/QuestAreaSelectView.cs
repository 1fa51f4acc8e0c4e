/*
 * Builds the scrollable list of quest areas for a quest select screen, either normal areas or
 * time-limited event areas, by cloning one area prefab into a shared table under the ScrollView
 * child and filling each clone from an AreaInfo entry. Normal clones are kept in areaObjects and
 * event clones in eventObjects. Each build first destroys the earlier clones of its own kind, then
 * ends with setQuestActive, so only the kind just built is shown and the table is laid out again.
 * Sprites and music are loaded by AssetBundleResources coroutines whose callbacks write into the
 * clones later. Clicking an area stores the choice in static UserSelectQuestInfo and
 * QuestStageSelectView fields, starts its music and then invokes the caller's action, while a
 * separate detail button opens the dialog built by SetMusicDetail.
 */
using BrireFen;
using BrireFen.AssetBundleSystem;
using BrireFen.Dialog;
using BrireFen.Sound;
using UnityEngine;
using BrireFen.WebApi;

/// <summary>
/// クエストのエリア選択ビュー
/// </summary>
public class QuestAreaSelectView : ArcMonoBehaviour {

	#region Resource関連

	//UIパーツのアセットパス
	private const string UIAssetPath = "UIParts";

	//イベント曲のアセットパス接尾語
	private const string EventMusicAssetPath = "_Music";

	//プレハブのパス
	private const string AreaPrefabsPath = "StageSelect/Prefabs/Hierarchy/AreaObj";

	//ノート画像名のスタート番号
	private const int NoteStartNum = 1;

	//キャラアイコン名のスタート番号
	private const int CharacterStartNum = 1;

	#endregion

	#region プレハブ内オブジェクト名

	///area内
	private const string AreaScrollViewObjectName = "ScrollView";
	/// <summary>
	/// Both builds look up this Table child of the ScrollView child; every clone is parented to it,
	/// and setQuestActive repositions it after visibility changes.
	/// </summary>
	private const string AreaTableObjectName = "Table";
	
	//エリア名接頭語
	private const string PreAreaName = "Area_";

	//イベント接頭語
	private const string PreEventName = "Event_";

	//エリアのラベルテキスト情報
	private const string AreaLabelText = "AreaName";

	//オブジェクト名
	private const string MusicDetailButtonObjectName = "MusicDetailButton";
	private const string MusicImageObjectName = "MusicImage";
	private const string AreaZoneObjectName = "AreaZone";
	private const string RemainTimeObjectName = "RemainTime";
	private const string AreaLabelObjectName = "AreaLabel";
	private const string AreaIdObjectName = "AreaId";
	private const string AreaStatusObjectName = "Status";
	private const string NoteParentObjectName = "Notes";
	/// <summary>
	/// Note and Character slots are found by appending a number to these names, so the prefab must
	/// name them Note1, Note2 and so on. The loops that handle unused slots stop at the first
	/// missing number.
	/// </summary>
	private const string NoteObjectName = "Note";
	private const string CharacterParentObjectName = "Characters";
	private const string CharacterObjectName = "Character";

	#endregion

    //曲情報取得モデル
    private QuestModel questModel;

    //GameObjects
    private GameObject[] areaObjects;
    /// <summary>
    /// Has one element per AreaInfo passed to the event build, but areas filtered out by date leave
    /// their element null; setQuestActive skips null elements.
    /// </summary>
    private GameObject[] eventObjects;
	
	/// <summary>
	/// 曲情報のアンカー付きテキスト○アンカー有効にする場合
	/// </summary>
	public bool SetAnchor = false;
	
	/// <summary>
	/// 曲情報のURL色変更（SetAnchorがfalseの場合）
	/// </summary>
	public string UrlColor = "2200CC";
	
	/// <summary>
	/// 曲情報のアンカー付きテキスト○アンカー有効にする場合の表示テキスト
	/// </summary>
	public string AnchorText = "See Detail.";

    /// <summary>
    /// 初期化処理です。
    /// </summary>
    public void Init()
    {
    }

    // 非表示する時にコールされます。
    public void Disable()
    {
    }

    /// <summary>
    /// 曲情報をセットする
    /// </summary>
    /// <param name="mMusic">M_music.</param>
    public void SetMusicDetail(BrireFen.WebApi.M_MUSIC mMusic)
	{
		string url = mMusic.URL;
		if(url.IndexOf("http://") > -1 || url.IndexOf("https://") > -1)
		{
			if(SetAnchor)
			{
				// With SetAnchor true, the link target stays the URL, but the visible, colored
				// text is AnchorText instead of the address.
				url = string.Format("[url={0}]["+UrlColor+"]"+AnchorText+"[-][/url]", url);
			}
			else
			{
				// With the default UrlColor, a URL U becomes [url=U][2200CC]U[-][/url]: the link
				// shows its own address in that color, and [-] ends the color.
				url = string.Format("[url={0}]["+UrlColor+"]"+url+"[-][/url]", url);
			}
		}
		// The dialog title is the song name. The body is the MusicDetail text template filled with
		// composer, songwriter, the formatted URL and the comment, and the single button uses the
		// Close text.
		CommonDialogs.CreateOneButtonDialogMedium(mMusic.MUSICNAME,CommonText.Get("MusicDetail",mMusic.COMPOSER,mMusic.SONGWRITER,url, "[url=]" + mMusic.COMMENT + "[/url]"), CommonText.Get("Close"));
	}
	
    /// <summary>
    /// イベントエリア選択画面を表示します。
    /// </summary>
    /// <param name="areaInfoDatas">AREA情報一覧.</param>
    /// <param name="areaImageOnClickEvent">AREA画像押下時イベント.</param>
    public void ViewSelectEventArea(AreaInfo[] areaInfoDatas, System.Action areaImageOnClickEvent)
    {
        // Null input logs an error and builds nothing, leaving any earlier clones and their
        // visibility as they were.
        if (areaInfoDatas == null)
        {
            Log4u.Log("QuestAreaSelectView: イベントエリアの情報が渡されませんでした。", LogErrorLevel.ERROR);
            return;
        }
        // A new QuestModel is made on each event build; it supplies the weekday, start and end
        // checks and the remaining-time text used below.
        questModel = new QuestModel();
        //エリアViewオブジェクト取り込み
        var areaResources = Resources.Load(AreaPrefabsPath) as GameObject;

        //スクロールマスター
        var scrollViewMaster = GameObjectExtensions.SearchChild(gameObject, AreaScrollViewObjectName);
        // If the ScrollView or Table child is missing, the method returns before clearing
        // anything, so earlier event clones stay in place.
        if (scrollViewMaster == null)
        {
            return;
        }
        //スクロールViewのテーブルオブジェクトを取得する
        var scrollViewTable = GameObjectExtensions.SearchChild(scrollViewMaster, AreaTableObjectName);
        if (scrollViewTable == null)
        {
            return;
        }
        //催し物クエストエリアオブジェクトを削除
        ClearEventObjects();
        //エリア分のview生成
        eventObjects = new GameObject[areaInfoDatas.Length];
        for (int i = 0; i < areaInfoDatas.Length; i++)
        {
            // The switch only decides whether the area gets a clone; continue skips it and leaves
            // its element null.
            switch (areaInfoDatas[i].TypeOfEvent)
            {
                // Type 1 is shown only on its own weekday and while EventEnd has not passed. If
                // DayOfWeek equals today's value and the end is still ahead, a clone is made; on
                // any other weekday the area is skipped.
                case 1:     // EventType1(最終日に催し物として1週間オープン)
                    // 開催日判定
                    if(questModel.GetDayOfWeek() != areaInfoDatas[i].DayOfWeek || !questModel.CheckEventEnd(areaInfoDatas[i].EventEnd))
                    {
                        continue;
                    }
                    break;
                // Types 2 to 5 share one rule: shown only after EventStart and before EventEnd, as
                // judged by questModel.
                case 2:     // EventType2(開催期間中ずっと挑戦できるもの
                case 3:     // EventType3(スペシャル曲開催時
                case 4:     // EventType4(期間指定イベント
                case 5:     // EventType5
                    // 開催日判定
                    if(!questModel.CheckEventStart(areaInfoDatas[i].EventStart) || !questModel.CheckEventEnd(areaInfoDatas[i].EventEnd))
                    {
                        continue;
                    }
                    break;
                // Any other type is shown without a date check.
                default:
                    break;
            }

            //催し物AREA生成
            eventObjects[i] = Instantiate(areaResources, scrollViewTable.transform) as GameObject;
            //名前変更
            eventObjects[i].name = PreEventName + areaInfoDatas[i].AreaId;

            //親の幅に広げる
            UIWidget SVWidget = eventObjects[i].GetComponent<UIWidget>();
            if (SVWidget != null)
            {
                // The left edge is anchored at relative 0 and the right edge at relative 1 of the
                // scroll view, both with zero offset, so the clone stretches across the scroll
                // view's width.
                SVWidget.SetLeftAnchor(scrollViewMaster, 0, 0);
                SVWidget.SetRightAnchor(scrollViewMaster, 1f, 0f);
            }

            //BGMパス
            var areaId = areaInfoDatas[i].AreaId;
            // The loop index is copied to a local declared in the loop body so each click closure
            // keeps its own index; a closure over i itself would see the value the loop ended
            // with.
            var areaObjectIndex = i;
            var areaCharacterTypes = areaInfoDatas[i].AreaCharacterTypes;
            string musicAssetPath = areaInfoDatas[i].AreaMusicPath;
            // Joins file name and note count, so AreaMusicFileName "song" with NoteCount 4 gives
            // "song_4"; for event areas the path also gets the "_Music" suffix below.
            string musicAssetFileName = areaInfoDatas[i].AreaMusicFileName + "_" + areaInfoDatas[i].NoteCount;

            //AREA押下コールバック設定
            Common.setButtonClickEvent(
                eventObjects[i]
                , new EventDelegate.Callback(() =>
                {
                    // The selection is published through static fields that other screens read
                    // after the click.
                    UserSelectQuestInfo.SelectAreaId = areaId;
                    UserSelectQuestInfo.AreaCharacterTypes = areaCharacterTypes;
                    // Stores the clicked clone so the stage select view can refer back to the
                    // entry that was chosen.
                    QuestStageSelectView.SelectAreaObject = eventObjects[areaObjectIndex];
                    // 曲情報セット
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadAudioClip(
                        musicAssetPath + EventMusicAssetPath
                        , musicAssetFileName
                        , (r) => {
                            UserSelectQuestInfo.AreaMusicClip = r;
                            SingletonMonoBehaviour<SoundPlayer>.Instance.BgmPlay(r);
                        })
                    );
                    // The caller's action runs after the selection fields are set, so it can read
                    // them.
                    areaImageOnClickEvent();
                }));

            //オーナー画像
            GameObject musicImageObject = GameObjectExtensions.SearchChild(eventObjects[i], MusicImageObjectName);
            // The sprite is set whenever the load calls back; the closure uses this iteration's
            // musicImageObject local, so each clone gets its own image.
            if (musicImageObject != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                     areaInfoDatas[i].AreaImagePath
                     , areaInfoDatas[i].AreaImageFileName
                     , (r) => { musicImageObject.GetComponent<UI2DSprite>().sprite2D = r; }
                 ));
            }
            //曲情報アイコン
            GameObject musicDetailButtonObject = GameObjectExtensions.SearchChild(eventObjects[i], MusicDetailButtonObjectName);
            if (musicDetailButtonObject != null)
            {
                //曲情報アイコン画像
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                    UIAssetPath
                    , ResourceName.MusicDetailButton
                    , (r) => { musicDetailButtonObject.GetComponent<UI2DSprite>().sprite2D = r; }
                ));

                //押下コールバック設定
                var masterMusicData = areaInfoDatas[i].MasterMusicData;
                // MasterMusicData is copied to a per-iteration local, so each detail button opens
                // the song of its own area.
                Common.setButtonClickEvent(musicDetailButtonObject
                    , new EventDelegate.Callback(() =>
                    {
                        SetMusicDetail(masterMusicData);
                    }));
            }

            //エリア情報の場所取得
            GameObject areaZoneObject = GameObjectExtensions.SearchChild(eventObjects[i], AreaZoneObjectName);
            // Event entries hide the zone holding area number, status mark and notes, which only
            // the normal build fills.
            if (areaZoneObject != null)
            {
                //非表示
                areaZoneObject.SetActive(false);
            }

            //エリア残り時間の場所取得
            GameObject remainTimeObject = GameObjectExtensions.SearchChild(eventObjects[i], RemainTimeObjectName);
            // Event entries show the remaining-time label instead, with text computed by
            // questModel.CalDate from the event end.
            if (remainTimeObject != null)
			{
				//表示
				remainTimeObject.SetActive(true);
                var eventRemainTimeText = GameObjectExtensions.SearchChild(remainTimeObject, "Label").GetComponent<UILabel>();
                if (eventRemainTimeText != null)
                {
                    eventRemainTimeText.text = questModel.CalDate(areaInfoDatas[i].EventEnd);
                }
            }

            //残りのキャラアイコンの場所取得
            setCharacterIcon(eventObjects[i], areaInfoDatas[i]);

            // Types 1 to 5 whose end has passed were already skipped above, so this only affects
            // areas of other types. Their button is disabled and the entry is faded to alpha 0.6
            // instead of being hidden.
            if (!questModel.CheckEventEnd(areaInfoDatas[i].EventEnd))
            {
                // 終了済みのクエストを押せないようにする
                eventObjects[i].GetComponent<UIButton>().enabled = false;
                // 灰色に近い色に変更
                eventObjects[i].GetComponent<UIWidget>().alpha = 0.6f;
            }
            // Runs last for each clone. Children deactivated above are not found, because
            // GetComponentsInChildren skips inactive objects by default.
            setAllDragScrollView(eventObjects[i],scrollViewMaster.GetComponent<UIScrollView>());
        }
        // Shows the event clones, hides any normal ones and lays the table out again.
        ShowEventQuest();
    }

    /// <summary>
    /// AREA選択画面を表示します。
    /// </summary>
    /// <param name="areaInfoDatas">AREA情報一覧.</param>
    /// <param name="areaImageOnClickEvent">AREA画像押下時イベント.</param>
    public void ViewSelectArea(AreaInfo[] areaInfoDatas, System.Action areaImageOnClickEvent)
    {
        // The same null guard as the event build. This build applies no date filter, so every
        // AreaInfo gets a clone and areaObjects has no null elements.
        if (areaInfoDatas == null)
        {
            Log4u.Log("QuestAreaSelectView: エリアの情報が渡されませんでした。", LogErrorLevel.ERROR);
            return;
        }

        //エリアViewオブジェクト取り込み
        var areaResources = Resources.Load(AreaPrefabsPath) as GameObject;

        //スクロールマスター
        var scrollViewMaster = GameObjectExtensions.SearchChild(gameObject, AreaScrollViewObjectName);
        if (scrollViewMaster == null)
        {
            return;
        }
        //スクロールViewのテーブルオブジェクトを取得する
        var scrollViewTable = GameObjectExtensions.SearchChild(scrollViewMaster, AreaTableObjectName);
        if (scrollViewTable == null)
        {
            return;
        }
        //通常クエストエリアオブジェクトを削除
        ClearAreaObjects();
        //エリア分のview生成
        areaObjects = new GameObject[areaInfoDatas.Length];
        for (int i = 0; i < areaInfoDatas.Length; i++)
        {
            //AREAクエスト生成
            areaObjects[i] = Instantiate(areaResources, scrollViewTable.transform) as GameObject;
            //名前変更
            areaObjects[i].name = PreAreaName + areaInfoDatas[i].AreaId;

            //親の幅に広げる
            UIWidget SVWidget = areaObjects[i].GetComponent<UIWidget>();
            if (SVWidget != null)
            {
                SVWidget.SetLeftAnchor(scrollViewMaster, 0, 0);
                SVWidget.SetRightAnchor(scrollViewMaster, 1f, 0f);
            }

            //BGMパス
            var areaId = areaInfoDatas[i].AreaId;
            // Copied per iteration for the same closure reason as in the event build.
            var areaObjectIndex = i;
            var areaCharacterTypes = areaInfoDatas[i].AreaCharacterTypes;
            string musicAssetPath = areaInfoDatas[i].AreaMusicPath;
            string musicAssetFileName = areaInfoDatas[i].AreaMusicFileName + "_" + areaInfoDatas[i].NoteCount;

            //AREA押下コールバック設定
            Common.setButtonClickEvent(
                areaObjects[i]
                , new EventDelegate.Callback(() =>
                {
                    UserSelectQuestInfo.SelectAreaId = areaId;

                    UserSelectQuestInfo.AreaCharacterTypes = areaCharacterTypes;

                    QuestStageSelectView.SelectAreaObject = areaObjects[areaObjectIndex];
                    // 曲情報セット
                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadAudioClip(
                        musicAssetPath
                        , musicAssetFileName
                        , (r) => {
                            UserSelectQuestInfo.AreaMusicClip = r;
                            SingletonMonoBehaviour<SoundPlayer>.Instance.BgmPlay(r);
                        })
                    );
                    areaImageOnClickEvent();
                }));

            //オーナー画像
            GameObject musicImageObject = GameObjectExtensions.SearchChild(areaObjects[i], MusicImageObjectName);
            if (musicImageObject != null)
            {
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                     areaInfoDatas[i].AreaImagePath
                     , areaInfoDatas[i].AreaImageFileName
                     , (r) => { musicImageObject.GetComponent<UI2DSprite>().sprite2D = r; }
                 ));
            }
            //曲情報アイコン
            GameObject musicDetailButtonObject = GameObjectExtensions.SearchChild(areaObjects[i], MusicDetailButtonObjectName);
            if (musicDetailButtonObject != null)
            {
                //曲情報アイコン画像
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                    UIAssetPath
                    , ResourceName.MusicDetailButton
                    , (r) => { musicDetailButtonObject.GetComponent<UI2DSprite>().sprite2D = r; }
                ));

                //押下コールバック設定
                var masterMusicData = areaInfoDatas[i].MasterMusicData;
                Common.setButtonClickEvent(musicDetailButtonObject
                    , new EventDelegate.Callback(() =>
                    {
                        SetMusicDetail(masterMusicData);
                    }));
            }
            //エリア情報の場所取得
            GameObject areaZoneObject = GameObjectExtensions.SearchChild(areaObjects[i], AreaZoneObjectName);
            if (areaZoneObject != null)
            {
                //背景
                StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(
                    UIAssetPath
                    , ResourceName.AreaZoneBackground
                    , (r) => { areaZoneObject.GetComponent<UI2DSprite>().sprite2D = r; }
                ));
                //AREA文言
                GameObject labelObject = GameObjectExtensions.SearchChild(areaZoneObject, AreaLabelObjectName);
                if (labelObject != null)
                {
                    labelObject.GetComponent<UILabel>().text = CommonText.Get(AreaLabelText);
                }
                //AREA ID
                GameObject areaObject = GameObjectExtensions.SearchChild(areaZoneObject, AreaIdObjectName);
                if (areaObject != null)
                {
                    // The area number is shown as the plain AreaId value.
                    areaObject.GetComponent<UILabel>().text = areaInfoDatas[i].AreaId.ToString();
                }
                //クエスト情報
                GameObject statusObject = GameObjectExtensions.SearchChild(areaZoneObject, AreaStatusObjectName);
                if (statusObject != null)
                {
                    // Clear takes precedence over New: an area flagged as both shows the clear
                    // mark, and an area with neither flag hides the status object.
                    if (areaInfoDatas[i].IsClear)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectClearMark, 
                            (r) => { statusObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                    }
                    else if (areaInfoDatas[i].IsNew)
                    {
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.QuestSelectNewMark, 
                            (r) => { statusObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                    }
                    else
                    {
                        statusObject.SetActive(false);
                    }
                }
                //WarpNoteモデルの場所取得
                GameObject warpNoteObject = GameObjectExtensions.SearchChild(areaZoneObject, NoteParentObjectName);
                if (warpNoteObject != null)
                {
                    //有効なリソース
                    var noteNumber = NoteStartNum;
                    // Slots Note1 to NoteCount get the enabled icon, and missing slots in that
                    // range are skipped. With NoteCount 3 and Note1 to Note5 in the prefab, Note1
                    // to Note3 are enabled and noteNumber leaves this loop as 4.
                    for (; noteNumber <= areaInfoDatas[i].NoteCount; noteNumber++)
                    {
                        //WarpNoteモデルの場所取得
                        GameObject enableNoteObject = GameObjectExtensions.SearchChild(warpNoteObject, NoteObjectName + noteNumber);
                        if (enableNoteObject != null)
                        {
                            //背景
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.NoteEnableIcon, 
                                (r) => { enableNoteObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                        }
                    }
                    //無効なリソース
                    GameObject disableNoteObject;
                    // Continues from where the first loop stopped and gives each further slot the
                    // disabled icon until a number has no child. With NoteCount 3 and five slots,
                    // Note4 and Note5 get it, and the search for Note6 ends the loop. With
                    // NoteCount 0, every slot is disabled.
                    while ((disableNoteObject = GameObjectExtensions.SearchChild(warpNoteObject, NoteObjectName + noteNumber)) != null)
                    {
                        //背景
                        var currentDisableNoteObject = disableNoteObject;
                        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.NoteDisableIcon, 
                            (r) => { currentDisableNoteObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                        noteNumber++;
                    }
                }
            }
            //残り時間の場所取得
            GameObject remainTimeObject = GameObjectExtensions.SearchChild(areaObjects[i], RemainTimeObjectName);
            if (remainTimeObject != null)
            {
                //非表示
                remainTimeObject.SetActive(false);
            }

            //残りのキャラアイコンの場所取得
            GameObject charactersObject = GameObjectExtensions.SearchChild(areaObjects[i], CharacterParentObjectName);
            if (charactersObject != null)
            {
                // A zero-based index whose slot number is CharacterStartNum plus it. It is
                // declared outside the loop so the hiding loop below carries on after the last
                // filled slot; it stays 0 when AreaCharacterTypes is null, so every slot is
                // hidden.
                var characterNumber = 0;
                //有効なリソース
                if (areaInfoDatas[i].AreaCharacterTypes != null)
                {
                    for (characterNumber = 0; characterNumber < areaInfoDatas[i].AreaCharacterTypes.Length; characterNumber++)
                    {
                        GameObject characterObject = GameObjectExtensions.SearchChild(charactersObject, CharacterObjectName + (CharacterStartNum + characterNumber));
                        if (characterObject != null)
                        {
                            // A known character type loads its icon sprite into the slot; any
                            // other value hides the slot.
                            switch (areaInfoDatas[i].AreaCharacterTypes[characterNumber])
                            {
                                case CharacterType.Miku:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.MikuIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                case CharacterType.Rin:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.RinIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                case CharacterType.Len:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.LenIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                case CharacterType.Meiko:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.MeikoIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                case CharacterType.Luka:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.LukaIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                case CharacterType.Kaito:
                                    StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.KaitoIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                                    break;
                                default:
                                    characterObject.SetActive(false);
                                    break;
                            }
                        }
                    }
                }
                //無効なリソース
                GameObject disableCharacterObject;
                // With two character types and slots Character1 to Character4, the loop above
                // fills 1 and 2, this loop hides 3 and 4, and it stops because Character5 is
                // missing.
                while ((disableCharacterObject = GameObjectExtensions.SearchChild(charactersObject, CharacterObjectName + (CharacterStartNum + characterNumber))) != null)
                {
                    disableCharacterObject.SetActive(false);
                    characterNumber++;
                }
            }
            setAllDragScrollView(areaObjects[i], scrollViewMaster.GetComponent<UIScrollView>());
        }
        // Shows the normal clones, hides any event ones and lays the table out again.
        ShowQuest();
    }

    /// <summary>
    /// パネルをスクロールビューにセットする
    /// 
    /// ボタンもスクロールできるように
    /// </summary>
    /// <param name="target"></param>
    /// <param name="scrollView"></param>
    private void setAllDragScrollView(GameObject target,UIScrollView scrollView)
    {
        // Points every active UIDragScrollView under the clone at the shared scroll view, so
        // dragging on buttons inside an entry scrolls the list.
        UIDragScrollView[] uiDragScrollViews = target.GetComponentsInChildren<UIDragScrollView>();
        if (uiDragScrollViews != null)
        {
            for (int i = 0; i < uiDragScrollViews.Length; i++)
            {
                uiDragScrollViews[i].scrollView = scrollView;
            }
        }
    }


    /// <summary>
    /// ストーリー上のキャラアイコンを表示する。
    /// </summary>
    /// <param name="areaGameObjects">Area Game objects.</param>
    /// <param name="areaInfo">ストーリー上利用キャラクターを入れる.</param>
    private void setCharacterIcon(GameObject areaGameObjects, AreaInfo areaInfo)
    {
        // Here characterNumber is the one-based slot number itself, unlike the zero-based counter
        // in ViewSelectArea; the slots filled and hidden are the same.
        GameObject charactersObject = GameObjectExtensions.SearchChild(areaGameObjects, CharacterParentObjectName);
        if (charactersObject != null)
        {
            //有効なリソース
            var characterNumber = CharacterStartNum;
            // As in the normal view, a null AreaCharacterTypes hides every Character slot.
            for (; areaInfo.AreaCharacterTypes != null && characterNumber <= areaInfo.AreaCharacterTypes.Length; characterNumber++)
            {
                GameObject characterObject = GameObjectExtensions.SearchChild(charactersObject, CharacterObjectName + characterNumber);
                if (characterObject != null)
                {
                    // Slot number minus one is the array index, so Character1 shows element 0.
                    switch (areaInfo.AreaCharacterTypes[characterNumber-1])
                    {
                        case CharacterType.Miku:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.MikuIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        case CharacterType.Rin:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.RinIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        case CharacterType.Len:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.LenIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        case CharacterType.Meiko:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.MeikoIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        case CharacterType.Luka:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.LukaIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        case CharacterType.Kaito:
                            StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite(UIAssetPath, ResourceName.KaitoIcon, (r) => { characterObject.GetComponent<UI2DSprite>().sprite2D = r; }));
                            break;
                        default:
                            characterObject.SetActive(false);
                            break;
                    }
                }
            }
            //無効なリソース
            GameObject disableCharacterObject;
            // Starts at the first slot number beyond the types filled above and hides slots until
            // a number has no child.
            while ((disableCharacterObject = GameObjectExtensions.SearchChild(charactersObject, CharacterObjectName + (characterNumber))) != null)
            {
                disableCharacterObject.SetActive(false);
                characterNumber++;
            }
        }
    }

    /// <summary>
    /// AREAのオブジェクトを削除します。
    /// </summary>
    public void ClearAreaObjects()
    {
        // Destroy removes the objects at the end of the frame; the elements and the field are
        // cleared so later calls to setQuestActive and this method do nothing with the old array.
        if (areaObjects != null)
        {
            for (var i = 0; i < areaObjects.Length; i++)
            {
                Destroy(areaObjects[i]);
                areaObjects[i] = null;
            }
            areaObjects = null;
        }
    }

    /// <summary>
    /// 催し物AREAのオブジェクトを削除します。
    /// </summary>
    public void ClearEventObjects()
    {
        // The same teardown for event clones; the elements left null by filtered areas are passed
        // to Destroy as they are.
        if (eventObjects != null)
        {
            for (var i = 0; i < eventObjects.Length; i++)
            {
                Destroy(eventObjects[i]);
                eventObjects[i] = null;
            }
            eventObjects = null;
        }
    }

    /// <summary>
    /// クエストを表示します。
    /// </summary>
    public void ShowQuest()
    {
        // Normal areas are shown and event areas are hidden.
        setQuestActive(true, false);
    }

    /// <summary>
    /// イベントクエストを表示します。
    /// </summary>
    public void ShowEventQuest()
    {
        // Event areas are shown and normal areas are hidden.
        setQuestActive(false, true);
    }

    /// <summary>
    /// クエストの切り替えを行います。
    /// </summary>
    /// <param name="normalStatus">通常クエストAREAの表示状態.</param>
    /// <param name="eventStatus">イベントクエストAREAの表示状態.</param>
    private void setQuestActive(bool normalStatus, bool eventStatus)
    {
        // Either array may be null before its first build or after being cleared, and event arrays
        // may hold null elements for filtered areas.
        if (areaObjects != null)
        {
            foreach(GameObject areaObject in areaObjects)
            {
                if(areaObject != null)
                {
                    areaObject.SetActive(normalStatus);
                }
            }
        }
        if (eventObjects != null)
        {
            foreach (GameObject eventObject in eventObjects)
            {
                if (eventObject != null)
                {
                    eventObject.SetActive(eventStatus);
                }
            }
        }
        // The table is re-laid out after visibility changes so its layout matches the now active
        // entries, and the scroll view is asked to reset its position.
        var scrollViewMaster = GameObjectExtensions.SearchChild(gameObject, AreaScrollViewObjectName);

        if (scrollViewMaster != null)
        {
            //レポジション
            var scrollViewTable = GameObjectExtensions.SearchChild(scrollViewMaster, AreaTableObjectName);
            scrollViewTable.GetComponent<UITable>().Reposition();
            scrollViewMaster.GetComponent<UIScrollView>().resetPositionNow = true;
        }
    }

    /// <summary>
    /// optionボタンのラベルテキストをセットする
    /// </summary>
    /// <param name="isNormal">通常クエスト選択時の処理を行うかどうか</param>
    public void SetQuestOptionLabelText(bool isNormal)
    {
        // Only the text key differs: NormalQuest when isNormal is true, otherwise EventQuest.
        if (isNormal)
        {
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("NormalQuest"));
        }
        else
        {
            SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(CommonText.Get("EventQuest"));
        }
    }

    /// <summary>
    /// リソースパスの定義です。
    /// </summary>
    private struct ResourceName
    {
        // 曲情報アイコン
        public const string MusicDetailButton = "QuestSelect_Button_MusicInformation";

        // エリア背景
        public const string AreaZoneBackground = "QuestSelect_AreaNumber_Background";

        // クエスト上のマーク
        public const string QuestSelectNewMark = "QuestSelect_Text_New";
        /// <summary>
        /// These mark sprites are loaded into the Status object, and the clear mark is chosen over
        /// the new mark.
        /// </summary>
        public const string QuestSelectClearMark = "QuestSelect_Text_Clear";

        // Warpピース
        public const string NoteEnableIcon = "QuestSelect_Note_Enable";
        /// <summary>
        /// The enable sprite goes to slots Note1 to NoteCount and the disable sprite to each
        /// existing slot after them.
        /// </summary>
        public const string NoteDisableIcon = "QuestSelect_Note_Disable";

        // 話に出てくるキャラのアイコン表示
        public const string MikuIcon = "_UI_Header_AvatarIcon_Miku";
        /// <summary>
        /// Each icon name is picked by the CharacterType switches in ViewSelectArea and
        /// setCharacterIcon and loaded from the UIParts path.
        /// </summary>
        public const string KaitoIcon = "_UI_Header_AvatarIcon_Kaito";
        public const string LenIcon = "_UI_Header_AvatarIcon_Len";
        public const string LukaIcon = "_UI_Header_AvatarIcon_Luka";
        public const string MeikoIcon = "_UI_Header_AvatarIcon_Meiko";
        public const string RinIcon = "_UI_Header_AvatarIcon_Rin";
    }
}
