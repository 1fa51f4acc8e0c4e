/*
 * Runs a debug scene that plays a chosen BGM track and spawns pairs of note images that slide
 * toward the screen centre in step with its beats, so a tap can be checked against the music's
 * timing. Update drives a phase machine: SETUP builds the UI, loads the clips and fills a pool of
 * 32 notes, FADE_IN waits for the screen fade, PLAY spawns, moves, hits and misses notes, and
 * FADE_OUT returns to the debug menu. Notes move between a pool list and an active list, and the
 * spawn, miss and tap code all share one combo count shown in the Tempo text. Clicks and slider
 * changes are ignored outside PLAY.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 
using UnityEngine.EventSystems;

/////////////////////////////////////////////////////////////
/// @class DebugTempo
/// @brief 音の遅延チェック
/////////////////////////////////////////////////////////////
public class DebugTempo : SceneBase
{
	// @enum フェーズ
	private enum E_PHASE
	{
		SETUP,		///< セットアップ
		FADE_IN,	///< フェードイン
		PLAY,		///< プレイ
		FADE_OUT,	///< フェードアウト
		MAX,		///< 終了
	}

	/// <summary>
	/// Start distance from the centre for a note spawned a full look-ahead window (nThreeSecond)
	/// before its beat; 486 / 5.4 = 90 updates of vecNodeMove to reach x = 0.
	/// </summary>
	private const float X_MAX = 486.0f;
	/// <summary>
	/// A left note at or past this x counts as missed, and its negative is the earliest x a tap
	/// accepts, giving a hit band of -20 to 20.
	/// </summary>
	private const float X_SENSOR = 20.0f;

	/// <summary>
	/// Each entry is a clip name and its resource folder; nBgmNum indexes both this and BGM_INFO,
	/// so the two arrays must keep the same length and order.
	/// </summary>
	private string[][] BGM_LIST = new string[][]
		{
			new string[]{"Ghost_Rule_Master1", "Sound/"},
			new string[]{"Rooters_Song_Master1", "Sound/"},
			new string[]{"Before_the_Snow_melts", "Sound/"},
		};

	// テンポ、再生開始位置
	private int[][] BGM_INFO = new int[][]
		{
			new int[]{210, 30244 + 52172},
			new int[]{170, 5000 + 62920},
			new int[]{167, 0},
		};

	/// <summary>
	/// Clip name and resource folder per SE, selected by nSeNum.
	/// </summary>
	private string[][] SE_LIST = new string[][]
		{
			new string[]{"ClickSound_OK", "Sound/"},
		};


	private E_PHASE ePhase;		///< フェーズ
	/// <summary>
	/// Last seen BGM playing state, compared with AudioMng each PLAY update so the label change and
	/// note reset run only on a change.
	/// </summary>
	private bool bPlayBgm;
	private bool bPlaySe;
	/// <summary>
	/// Index into BGM_LIST and BGM_INFO, wrapped to 0 past the end.
	/// </summary>
	private int nBgmNum;
	private int nSeNum;

	private GameObject goGrid;
	private GameObject goPlayBtnBgm;
	private GameObject goPlayBtnSe;
	private GameObject goBeat;
	private GameObject goTempo;

	/// <summary>
	/// Index of the next beat to spawn a note for; that beat lies nNoteCount * nOneBeatSecond
	/// samples past the start offset.
	/// </summary>
	private int			nNoteCount;
	private int			nNoteCombo;
	/// <summary>
	/// Samples per beat, nBgmSaples * 60 / tempo, set when playback starts.
	/// </summary>
	private int			nOneBeatSecond;
	/// <summary>
	/// Look-ahead window in samples (nBgmSaples * 3); a note spawns once its beat is this close.
	/// </summary>
	private int			nThreeSecond;
	private MusicNote[]	musicNotes;
	/// <summary>
	/// Active notes in spawn order, so index 0 is the one a tap is judged against.
	/// </summary>
	private List<MusicNote> goNoteEntry;
	/// <summary>
	/// Inactive notes; spawning takes index 0 and hit or missed notes are appended back.
	/// </summary>
	private List<MusicNote> goNoteEnpty;

	// 移動値
	Vector3 vecNodeMove = new Vector3(5.4f, 0, 0);

	/// <summary>
	/// Sets start state only; UI and notes are built on the first Update while in SETUP.
	/// </summary>
	void Awake()
	{
		setup();

		bPlayBgm = false;
		bPlaySe = false;
		nBgmNum = 0;
		nSeNum = 0;

		nNoteCombo = 0;
		nNoteCount = 7;

		ePhase = E_PHASE.SETUP;
	}

	/////////////////////////////////////////////////////////////
	/// @brief 開始時呼び出し関数
	/////////////////////////////////////////////////////////////
	void Start()
	{
	}

	/////////////////////////////////////////////////////////////
	/// @brief 削除時の呼び出し関数
	/////////////////////////////////////////////////////////////
	void OnDestroy()
	{
		// Stops playback and releases the clips loaded in SETUP.
		Singleton<AudioMng>.getInstance.stop();
		Singleton<AudioMng>.getInstance.unloadAudioClip(false);
	}

	/////////////////////////////////////////////////////////////
	/// @brief 更新時の呼び出し関数
	/////////////////////////////////////////////////////////////
	void Update()
	{
		// The beat label after this switch is written after dispatch, so on the first frame
		// _updateSetup has already created goBeat.
		switch (ePhase)
		{
		case E_PHASE.SETUP:
			_updateSetup();
			break;
		case E_PHASE.FADE_IN:
			_updateFadeIn();
			break;
		case E_PHASE.PLAY:
			_updatePlay();
			break;
		case E_PHASE.FADE_OUT:
			_updateFadeOut();
			break;
		}

		// 音楽ビート表示
		goBeat.GetComponent<Text>().text = Singleton<AudioMng>.getInstance.nBeat.ToString();
	}

	/////////////////////////////////////////////////////////////
	/// @brief セットアップフェーズ更新
	/////////////////////////////////////////////////////////////
	void _updateSetup()
	{
		GameObject go;

		// Layout cursor: each block is placed at fTopY, then the cursor moves down.
		float fTopY = 500.0f;



		// 音のロード
		for (int i=0; i<BGM_LIST.Length; i++)
		{
			// All BGM clips load up front, so switching tracks in PLAY needs no further load.
			Singleton<AudioMng>.getInstance.loadAudioClip(BGM_LIST[i][0], BGM_LIST[i][1], AudioMng.E_LOAD_TYPE.GAME);
		}

		for (int i=0; i<SE_LIST.Length; i++)
		{
			Singleton<AudioMng>.getInstance.loadAudioClip(SE_LIST[i][0], SE_LIST[i][1], AudioMng.E_LOAD_TYPE.GAME);
		}

		// フォント
		Font font = Resources.Load<Font>("Font/FOT-UDMarugo_LargePro-B");

		// BGMテキスト
		go = GX_ugUtility.createText("bgm_name", goCanvasUI, font, BGM_LIST[0][0], 32,
				Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		go.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, fTopY, 0.0f);

		GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		// Tapping the track name runs the bgm_name case in _onClick, cycling through BGM_LIST.
		GX_ugUtility.addButton_None(go, _onClick);

		fTopY -= 100.0f;

		// BGM再生 ボタン
		goPlayBtnBgm = GX_ugUtility.createButton_none("Button_bgm", goCanvasUI,
				Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_UI_Dialog_S_Button_No"),
				_onClick);

		goPlayBtnBgm.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, fTopY, 0.0f);
		goPlayBtnBgm.GetComponent<RectTransform>().sizeDelta = new Vector2(400.0f, 100.0f);

		fTopY -= 100.0f;

		// BGM再生 テキスト
		go = GX_ugUtility.createText("play", goPlayBtnBgm, font, "Play", 64,
				Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);

		// SEテキスト
		go = GX_ugUtility.createText("se_name", goCanvasUI, font, SE_LIST[0][0], 32,
				Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		go.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, fTopY, 0.0f);

		fTopY -= 100.0f;

		// SE再生 ボタン
		goPlayBtnSe = GX_ugUtility.createImage("Button_se", goCanvasUI,
				Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "_UI_Dialog_S_Button_No"));

		goPlayBtnSe.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, fTopY, 0.0f);
		goPlayBtnSe.GetComponent<RectTransform>().sizeDelta = new Vector2(400.0f, 100.0f);

		fTopY -= 100.0f;

		// SE再生 テキスト
		go = GX_ugUtility.createText("play", goPlayBtnSe, font, "Tap", 64,
				Color.black, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);

		fTopY -= 200.0f;

		// テンポ
		goTempo = GX_ugUtility.createText("Tempo", goCanvasUI, font, "Tempo", 32,
				Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(goTempo, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		// Shows the combo count during play; it is rewritten on each hit, miss and BGM stop.
		GX_ugUtility.addButton_None(goTempo, _onClick);
		goTempo.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 30.0f, 0.0f);

		// ビートカウンター
		goBeat = GX_ugUtility.createText("counter", goCanvasUI, font, "0", 32,
				Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(goBeat, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		GX_ugUtility.addButton_None(goBeat, _onClick);
		goBeat.GetComponent<RectTransform>().localPosition = new Vector3(300.0f, -450.0f, 0.0f);

		// 閉じる
		go = GX_ugUtility.createText("exit", goCanvasUI, font, "Exit", 64,
				Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter);
		GX_ugUtility.addContentSizeFitter(go, ContentSizeFitter.FitMode.PreferredSize, ContentSizeFitter.FitMode.PreferredSize);
		go.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -500.0f, 0.0f);
		GX_ugUtility.addButton_None(go, _onClick);

		// MusicArea must exist before the notes below, because each MusicNote finds it by name to
		// parent itself.
		GX_ugUtility.createGo("MusicArea", goCanvasUI);

		goNoteEntry  = new List<MusicNote>();
		goNoteEnpty  = new List<MusicNote>();

		// ノード生成
		musicNotes = new MusicNote[32];
		// The pool holds 32 notes and spawning creates no more, so at most 32 can be active.
		for (int i=0; i<32; i++)
		{
			musicNotes[i] = new MusicNote(i);

			goNoteEnpty.Add(musicNotes[i]);
			goNoteEnpty[i].go.SetActive(false);
		}

		// オーディオ初期化
		Singleton<AudioMng>.getInstance.setVolumeMaster(1.0f);
		Singleton<AudioMng>.getInstance.setVolumeBgm(0.5f);
		Singleton<AudioMng>.getInstance.setVolumeSe(1.0f);

		// 画面フェードイン
		Singleton<MC_Loading>.getInstance.startFadeIn();

		// フェーズ切替
		ePhase = E_PHASE.FADE_IN;
	}

	/////////////////////////////////////////////////////////////
	/// @brief フェードインフェーズ更新
	/////////////////////////////////////////////////////////////
	void _updateFadeIn()
	{
		if (Singleton<MC_Loading>.getInstance.isFade() == true)			return;

		// フェーズ切替
		ePhase = E_PHASE.PLAY;
	}

	/////////////////////////////////////////////////////////////
	/// @brief プレイフェーズ更新
	/////////////////////////////////////////////////////////////
	void _updatePlay()
	{

		// ビートピッタリに配置
		if (Singleton<AudioMng>.getInstance.isPlayBgm() == true)
		{
			int _beat = nNoteCount; 
			// Samples played since the track's start offset from BGM_INFO; the spawn loop runs
			// only while this is positive.
			int _sabc = Singleton<AudioMng>.getInstance.audioBGM.timeSamples - BGM_INFO[nBgmNum][1];
			int _count = 0;
			// _count stays 0, so each pass spawns at most one note and the loop stops at the first
			// beat still outside the window, catching up if several beats entered it in one frame.
			while (_count < _sabc)
			{
				int beat = nOneBeatSecond * _beat;
				// For instance, with nBgmSaples 44100 and tempo 210, one beat is 12600 samples and
				// the window 132300, so beat 10 (126000) spawns as soon as _sabc is positive.
				if (beat <= _sabc + nThreeSecond)
				{
					// Fraction of the window between now and the beat; its magnitude scales the
					// start distance, e.g. (1 - 126000) / 132300 ≈ -0.95 places the pair near x =
					// ∓463.
					float _s = (float)(_sabc - beat) / (float)nThreeSecond;

					if (_s <= 0.0f)
					{
						_s = -_s; 
					}

					goNoteEnpty[0].goNote[0].GetComponent<RectTransform>().localPosition = new Vector3(-X_MAX * _s, 0, 0);
					goNoteEnpty[0].goNote[1].GetComponent<RectTransform>().localPosition = new Vector3( X_MAX * _s, 0, 0);

					goNoteEnpty[0].go.SetActive(true);
					goNoteEntry.Add(goNoteEnpty[0]);
					// Takes goNoteEnpty[0], so the pool must not be empty here.
					goNoteEnpty.RemoveAt(0);

					nNoteCount++;
				}
				else
				{
					break;
				}

				_beat++;
			}

			// 音符 移動
			for (int i=0; i<goNoteEntry.Count; i++)
			{
				MusicNote go = goNoteEntry[i];

				RectTransform rectTransformNoteL = go.goNote[0].GetComponent<RectTransform>();
				// Left notes move right and right notes move left by a fixed step per update, not
				// scaled by frame time.
				rectTransformNoteL.localPosition = rectTransformNoteL.localPosition + vecNodeMove;
				
				RectTransform rectTransformNoteR = go.goNote[1].GetComponent<RectTransform>();
				rectTransformNoteR.localPosition = rectTransformNoteR.localPosition - vecNodeMove;
				
				// Only the left note is tested; the right one mirrors it.
				if (X_SENSOR <= go.goNote[0].GetComponent<RectTransform>().localPosition.x)
				{
					goNoteEnpty.Add (go);
					goNoteEntry.Remove (go);
					// Steps back so the element that shifted into slot i is not skipped.
					i--;
					go.go.SetActive(false);
					nNoteCombo = 0;
					goTempo.GetComponent<Text>().text = nNoteCombo.ToString();

					if (goNoteEntry.Count == 0)
					{
						break;
					}
				}
			}
		}

		// Detects BGM state transitions, so the label changes and cleanup below run once per
		// change.
		if (Singleton<AudioMng>.getInstance.isPlayBgm() == true)
		{
			if (bPlayBgm == false)
			{
				bPlayBgm = true;
				goPlayBtnBgm.GetComponentInChildren<Text>().text = "Stop";
			}
		}
		else
		{
			if (bPlayBgm == true)
			{
				bPlayBgm = false;
				goPlayBtnBgm.GetComponentInChildren<Text>().text = "Play";

				// i++, i-- leaves i at 0, so each pass removes the first entry until the active
				// list is empty.
				for (int i=0; i<goNoteEntry.Count; i++, i--)
				{
					MusicNote go = goNoteEntry[i];
					goNoteEnpty.Add(go);
					goNoteEntry.Remove(go);

					go.go.SetActive(false);
				}

				// The next play restarts spawning at beat index 10.
				nNoteCount = 10;
				nNoteCombo = 0;
			}
		}

		// Restores the Tap label once the SE has stopped.
		if (Singleton<AudioMng>.getInstance.isPlaySe() == false)
		{
			if (bPlaySe == true)
			{
			bPlaySe = false;
			goPlayBtnSe.GetComponentInChildren<Text>().text = "Tap";
			}
		}
	}

	/////////////////////////////////////////////////////////////
	/// @brief フェードアウトフェーズ更新
	/////////////////////////////////////////////////////////////
	void _updateFadeOut()
	{
		// Waits for the fade-out to finish before switching to DEBUG_MENU.
		if (Singleton<MC_Loading>.getInstance.isFade() == true)			return;

		// シーン遷移
		Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.DEBUG_MENU);
    }

	/////////////////////////////////////////////////////////////
	/// @brief クリック時イベント
	/////////////////////////////////////////////////////////////
	private void _onClick(GameObject go)
	{
		// Taps during setup or fades do nothing.
		if (ePhase != E_PHASE.PLAY)		return;

		switch (go.name)
		{
		case "bgm_name":
			nBgmNum++;

			// Wraps to the first track; the clicked text then shows the new name.
			if (BGM_LIST.Length <= nBgmNum)		nBgmNum = 0;

			go.GetComponent<Text>().text = BGM_LIST[nBgmNum][0];
			break;

		case "Button_bgm":
			if (bPlayBgm == false)
			{
				// BGM
				Singleton<AudioMng>.getInstance.playBGM(BGM_LIST[nBgmNum][0], 0.1f);
				// Spawning restarts from beat 10 with a zero combo.
				nNoteCount = 10;
				nNoteCombo = 0;

				// Multiplying by 60 before dividing by tempo keeps integer precision, e.g. 44100 *
				// 60 / 170 = 15564 samples, truncated from 15564.7.
				nOneBeatSecond = (Singleton<AudioMng>.getInstance.nBgmSaples * 60) / BGM_INFO[nBgmNum][0];
				nThreeSecond = Singleton<AudioMng>.getInstance.nBgmSaples * 3;

			}
			else
			{
				// Shows the final combo before stopping; notes are cleared on the next update,
				// once the stopped state is seen.
				goTempo.GetComponent<Text>().text = nNoteCombo.ToString();
				Singleton<AudioMng>.getInstance.stopBGM(0.0f);
			}
			break;

		case "se_name":
			nSeNum++;

			if (SE_LIST.Length <= nSeNum)		nSeNum = 0;

			go.GetComponent<Text>().text = SE_LIST[nSeNum][0];
			break;

		case "Button_se":
			// Judges only the oldest active note and needs at least one; a hit needs its left x at
			// or past -20, and notes past 20 were already removed as misses.
			if (-X_SENSOR <= goNoteEntry[0].goNote[0].GetComponent<RectTransform>().localPosition.x)
			{
				if (bPlaySe == false)
				{
					Singleton<AudioMng>.getInstance.playSE(SE_LIST[nSeNum][0]);
				}
				else
				{
					Singleton<AudioMng>.getInstance.stopSE();
				}

				// The hit note returns to the pool and the combo grows.
				goNoteEntry[0].go.SetActive(false);
				goNoteEnpty.Add(goNoteEntry[0]);
				goNoteEntry.Remove(goNoteEntry[0]);

				nNoteCombo++;
				goTempo.GetComponent<Text>().text = nNoteCombo.ToString();
			}
			break;

		case "exit":
			// 画面フェードアウト
			Singleton<MC_Loading>.getInstance.startFadeOut();

			// フェーズ切替
			ePhase = E_PHASE.FADE_OUT;
			break;
		}
	}

	/////////////////////////////////////////////////////////////
	/// @brief スライドイベント
	/////////////////////////////////////////////////////////////
	private void _onSlider(GameObject go, float fValue)
	{
		// Volume changes apply only in PLAY and are routed by the slider's object name.
		if (ePhase != E_PHASE.PLAY)		return;

		switch (go.name)
		{
		case "master_volume":
			Singleton<AudioMng>.getInstance.setVolumeMaster(fValue);
			break;
		case "bgm_volume":
			Singleton<AudioMng>.getInstance.setVolumeBgm(fValue);
			break;
		case "se_volume":
			Singleton<AudioMng>.getInstance.setVolumeSe(fValue);
			break;
		}
	}

	/// <summary>
	/// One note: an empty parent under MusicArea holding a left and right image, positioned and
	/// moved as a mirrored pair.
	/// </summary>
	private class MusicNote
	{
		public GameObject go;		// オブジェクト
		public GameObject[] goNote;		// ノート

		public MusicNote(int nId)
		{
			// Looks up MusicArea by name, so construction must follow its creation in
			// _updateSetup.
			go = GX_ugUtility.createGo("Note" + nId, GameObject.Find("MusicArea"));
			goNote = new GameObject[2];
			goNote[0] = GX_ugUtility.createImage("Note_L", go, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "Loading_Gauge_Foreground"));
			goNote[1] = GX_ugUtility.createImage("Note_R", go, Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "Loading_Gauge_Foreground"));
		}
	}
}
