/*
 * Runs a Unity amida (ladder lottery) minigame. Update dispatches on ePhase through setup and
 * fade-in to difficulty selection, where onDiffSelect builds the vertical lines via _setupAmida.
 * In the timed modes, onStart uses _setupSubRoad to lay random rungs, the treasure and the walking
 * character, then enters PLAY: the player drags to add rungs during a countdown, after which
 * _updateChara walks the ladder. Each rung is a pair of crossing records on neighbouring lines, so
 * listRoad, listCrossPoint, listSubRoad and their ID lists must change together, and every insert
 * or removal ends in _sortCrossPoint.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// ミニアミダくじシーンクラス
/// 
/// </summary>
public class MiniAmidaLottery : SceneBase {
	/// <summary>
	/// Distance the character moves per frame along any axis; it also sets the width of each main
	/// line image. The step has no time scaling, so the 60 fps target set in Awake gives a walking
	/// speed of about 960 canvas units a second.
	/// </summary>
	private const float MOVE_SPEED = 16;
    
    // ローカル変数
    private E_PHASE ePhase;                     // フェーズ
    /// <summary>
    /// Scene passed to MC_GameMain when the fade-out phase finishes; only HOME is assigned in this
    /// class.
    /// </summary>
    private MC_GameMain.E_SCENE eNextScene;		// 遷移シーン
    /// <summary>
    /// Chosen in onDiffSelect; its integer value is the row index into DEFF_ROAD_INFO.
    /// </summary>
    private E_DIFFICULTY eDiff;			        //	難易度
    private int nMainLineNum;                   // メインライン数
    /// <summary>
    /// Number of random rungs _setupSubRoad lays; zero in free mode.
    /// </summary>
    private int nSubLineNum;                    // サブライン最大数
    
    //メインラインデータ
    private class MainRoad {
        /// <summary>
        /// Set to the 1-based line number, but rungs and the character refer to lines by their
        /// index in listRoad instead.
        /// </summary>
        public int nId;                         // ユニークID
        /// <summary>
        /// Crossing IDs on this line in top-to-bottom order: the START crossing first, the GOAL
        /// crossing last, and rung ends inserted between them by height.
        /// </summary>
        public List<int> listCloss;             // 接続している交差点
        public GameObject goRoad;               // ライン用オブジェクト
    }
    /// <summary>
    /// Main lines in left-to-right order.
    /// </summary>
    private List<MainRoad> listRoad;            // あみだくじ管理用リスト

    //サブラインデータ
    private class SubRoad {
        public int nId;                         // ユニークID
        /// <summary>
        /// Index in listRoad of the left line; a rung always joins this line and the next one to
        /// its right.
        /// </summary>
        public int nRoadId;                     // スタート地点のライン
        /// <summary>
        /// Crossing on the left line, whose eTurn is RIGHT; nCrossIdR is the matching crossing on
        /// the right line, with eTurn LEFT.
        /// </summary>
        public int nCrossIdL;                   // 交差点のID（左）
        public int nCrossIdR;                   // 交差点のID（右）
        /// <summary>
        /// True only for rungs the player added in free mode; _onShortTap ignores taps on every
        /// other rung.
        /// </summary>
        public bool bRemove;                    // 削除フラグ
        public GameObject goRoad;               // ライン用オブジェクト
    }
    private List<SubRoad> listSubRoad;          // サブラインデータのリスト
    /// <summary>
    /// IDs of live rungs in the same order as listSubRoad, so IndexOf on an ID gives the rung's
    /// index in listSubRoad; entries must be appended to and removed from both lists at the same
    /// positions.
    /// </summary>
    private List<int> listSubRoad_Entry;        // サブラインのID管理
    /// <summary>
    /// Released rung IDs, reused oldest first before any new number is issued.
    /// </summary>
    private List<int> listSubRoad_Enpty;        // 空きになってるID一覧

    //交差点情報
    private class Crossroad {                      // 交差点データ
        public int nId;                             // ユニークID
        /// <summary>
        /// Position of this crossing in its line's listCloss. Removals index by it, so
        /// _sortCrossPoint rewrites it after every insert or delete.
        /// </summary>
        public int nRoadIdx;                        // この交差点が使われているライン　※このアミダで同じサブラインはない前提
        /// <summary>
        /// Rung this crossing belongs to, or 0 for a line's START and GOAL crossings; rung IDs
        /// start at 1, so 0 never names a rung.
        /// </summary>
        public int nSubRoadId;                      // サブラインのIDS
        public Vector2 vecPos;                      // 交差した場所

        //分岐先
        public E_TURN_DIR eTurn;                    // 曲がる方向（１か右、０が左）
    }
    private List<Crossroad> listCrossPoint;     // 交差点データのリスト
    /// <summary>
    /// Crossing IDs in the same order as listCrossPoint, so listCross_Entry.IndexOf(id) is the
    /// record's index in listCrossPoint; every creation and removal touches both lists at the same
    /// position.
    /// </summary>
    private List<int> listCross_Entry;          // 交差点のID管理
    private List<int> listCross_Enpty;          // 空きになってるID一覧

    //探索するキャラクター
    enum E_CHARA_STATE {
        WAIT = 0,                               // 移動待ち
        MOVE,                                   // 移動中(道なり状態)


        GOAL,                                   // ゴール到着
        END                                     // 終了
    }
    private class AmidaChara {
        public Vector3 vecPos;                      // 探索中のポジション
        public GameObject goChara;                  // キャラクターの画像オブジェクト
        public E_CHARA_STATE eState;                // 探索状態　0:移動待ち　1:移動中(次に交差する座標へ)　2:ゴール座標ついた(終わり)
        /// <summary>
        /// Index into MOVE_DIS: DOWN on a main line, RIGHT or LEFT while crossing a rung.
        /// </summary>
        public E_TURN_DIR eDir;                   // 進んでいる方向
        /// <summary>
        /// Value of MC_Math.getDirection for the offset from the character to its target crossing,
        /// taken when the current leg began; a different value later means the target has been
        /// reached or passed.
        /// </summary>
        public float fMoveDir;                      // 移動方向
        
        /// <summary>
        /// Index in listRoad, not the 1-based nId.
        /// </summary>
        public int nMainLine;                       // 今いるメインラインのID
        /// <summary>
        /// Index in the current line's listCloss of the crossing the character is heading for.
        /// </summary>
        public int nCrossIdx;                       // メインラインをたどった時の交差点の番号
        /// <summary>
        /// Rung currently being crossed, or 0 on a main line; _deleteSubLine refuses to remove this
        /// rung.
        /// </summary>
        public int nPassageSubRoadId;               // 分岐を渡った時の通ったサブラインのID
    };
    private AmidaChara cChara;
    /// <summary>
    /// Index of the line the walk starts from; in free mode it is reset to the line last reached.
    /// </summary>
    private int nCharaSetId;


    //お宝データ
    private GameObject goTreasure;              //お宝オブジェクト
    /// <summary>
    /// Line whose goal holds the treasure. Free mode sets it to nMainLineNum, one past the last
    /// line, so no line matches it.
    /// </summary>
    private int nTreasureSetId;                 //お宝がある場所

    //アミダくじのモード
    enum E_MODE {
        /// <summary>
        /// _setupAmida builds start and goal crossings only for UP_DOWN.
        /// </summary>
        UP_DOWN = 0,		//上から
        DOWN_UP,			//	下から
        RIGHT_LEFT,			//	右から
        LEFT_RIGHT,			//	左から
        FRONT_BACK,			//	手前から
        BACK_FRONT,			//	奥から
    };
    private E_MODE eMode;

    //アミダ用オブジェクト
    private GameObject goMess;                 //テキスト表示用オブジェクト
    /// <summary>
    /// Its label reads Reset once a game is built and Home again after onGotoHome tears the game
    /// down.
    /// </summary>
    private GameObject goHome;
    /// <summary>
    /// Its label becomes Retry after a timed round ends.
    /// </summary>
    private GameObject goStart;                //スタート
    private GameObject goTouch;                //メインライン下のタッチ範囲
    /// <summary>
    /// Preview of the rung being placed, tinted COLOR_ADD_ROAD when it can be placed and
    /// COLOR_ADD_ROAD_NG when it overlaps a rung.
    /// </summary>
    private GameObject goAddSubLine;           //追加するライン
    /// <summary>
    /// Half the screen size in pixels; subtracting it from Input.mousePosition measures the pointer
    /// from the screen centre.
    /// </summary>
    private Vector3 vecScreenHalf;             //論理解像度の半分
    /// <summary>
    /// Screen pixels per canvas unit, computed as screen height over canvas height; for example
    /// 1920 over 960 gives 2.
    /// </summary>
    private float fWindowRatio;                //論理解像度の画面サイズ比率用
    /// <summary>
    /// True while the long press on the touch area is held; _updatePlay moves the preview only
    /// while it is set.
    /// </summary>
    private bool bDrag;     
    /// <summary>
    /// Gap under the pointer, meaning a rung between lines nDragRoadId and nDragRoadId + 1, or -1
    /// when the pointer is off the ladder.
    /// </summary>
    private int nDragRoadId;                   //タッチ中のメインライン
    /// <summary>
    /// Set when the preview overlaps an existing rung; a release in _onLongTap then places nothing.
    /// </summary>
    private bool bSetNg;                        //設置可能か
    private float fStartTime;                   //開始時間
    /// <summary>
    /// Seconds left in the countdown, rounded up. Zero or below means the character may move and
    /// rungs can no longer be added.
    /// </summary>
    private int nElapsedTime;                  //経過時間

    //アミダくじ中の難易度
    enum E_DIFFICULTY {
        EASY = 0,
        NORMAL,
        HARD,
        /// <summary>
        /// No treasure and no countdown, and rungs the player adds can be tapped away.
        /// </summary>
        FREE,
    };

    //フェーズ
    enum E_PHASE {
        SETUP = 0,                          //セットアップ
		FADE_IN,                            //フェードイン
		DIFF_SELECT,                        // 難易度選択中
        /// <summary>
        /// Has no Update handler. The scene waits here until onStart is called, both before a round
        /// and after one ends.
        /// </summary>
        START_TELOP,                               // 説明中
        PLAY,                               // プレイ中
        FADE_OUT,                           // フェードアウト

        MAX,
    };
	//交差点から移動する方向
	enum E_TURN_DIR
	{
		/// <summary>
		/// Order matters: RIGHT through DOWN index MOVE_DIS, and several tests compare the integer
		/// value with 0 to mean RIGHT.
		/// </summary>
		RIGHT = 0,
		LEFT,
		UP,
		DOWN,
		START,
		GOAL,
	};


    

    //定数
    private Color COLOR_ADD_ROAD = new Color(1, 1, 0, 0.5f);
    private Color COLOR_ADD_ROAD_NG = new Color(1, 0, 0, 0.5f);
    /// <summary>
    /// Top-left corner of the ladder: start crossings sit at y 300 and goal crossings
    /// SIZE_MAIN_ROAD lower, at y -500.
    /// </summary>
    private Vector2 POS_START_U_D = new Vector2(-300.0f, 300.0f);
    private Vector2 POS_START_L_R = new Vector2(-300.0f, 300.0f);
    /// <summary>
    /// Horizontal spread of the main lines and width of the touch area, giving x from -300 to 300.
    /// </summary>
    private int SIZE_VERTICAL = 600;                            //縦のサイズ
    private int SIZE_HORIZONTAL = 600;                          //横のサイズ
    private int SIZE_MAIN_ROAD = 800;                           //メインラインのサイズ（背景に合わせて調整が必要）
    private int SUB_ROAD_WIDTH = 32;                            //サブロードの太さ
    /// <summary>
    /// Countdown length in seconds before the character sets off.
    /// </summary>
    private int COUNT_DOWN = 3;                                 //進むまでのカウント
    /// <summary>
    /// Added in screen pixels before scaling, so the preview sits above the pointer rather than
    /// under the finger.
    /// </summary>
    private Vector3 ADD_ROAD_POS_BUF = new Vector3(0, 40, 0);   //追加オブジェクトのプレビューの位置調整用
    /// <summary>
    /// Indexed by (int)E_TURN_DIR; only RIGHT, LEFT, UP and DOWN have entries.
    /// </summary>
    private Vector3[] MOVE_DIS = new Vector3[]{		            //探索方向の移動先のまとめ
		new Vector3( MOVE_SPEED, 0, 0),
		new Vector3(-MOVE_SPEED, 0, 0),
		new Vector3(0,  MOVE_SPEED, 0),
		new Vector3(0, -MOVE_SPEED, 0)
	};
	/// <summary>
	/// Indexed by (int)E_DIFFICULTY: EASY has 3 lines and 2 random rungs, NORMAL 4 and 4, HARD 7
	/// and 6, and FREE 10 lines with no random rungs.
	/// </summary>
	private int[][] DEFF_ROAD_INFO = new int[][]{//ラインの数、サブラインの数
		new int[]{ 3, 2 },
		new int[]{ 4, 4 },
		new int[]{ 7, 6 },
		new int[]{10, 0 }
	};
            

    #region MonoBehaviour
    // アウェイク
    void Awake() {
        // The character moves a fixed MOVE_SPEED per Update with no time scaling, so this frame
        // rate sets its pace.
        Application.targetFrameRate = 60;
        ePhase = E_PHASE.SETUP;
        eNextScene = MC_GameMain.E_SCENE.HOME;



        //アミダ用のデータを初期化
		listRoad = new List<MainRoad>();
		// The rung and crossing ID lists start empty, so the first IDs issued are 1.
		listSubRoad = new List<SubRoad>();
		listSubRoad_Entry = new List<int>();
		listSubRoad_Enpty = new List<int>();
        listCrossPoint = new List<Crossroad>();             //交差点データを入れるリスト
        listCross_Entry = new List<int>();
        listCross_Enpty = new List<int>();

        //アミダのセットアップ
        setup();
    }
    // スタート
    void Start() {
    }
    // ディストロイ時
    void OnDestroy() {
    }
    // アップデート
    void Update() {
        // START_TELOP and MAX have no case, so nothing runs per frame in those phases.
        switch (ePhase) {
        // セットアップ
        case E_PHASE.SETUP: _updateSetup(); break;
        // フェードイン
        case E_PHASE.FADE_IN: _updateFadeIn(); break;
        // 難易度選択
        case E_PHASE.DIFF_SELECT: _updateDiffSelect(); break;
        // プレイ中
        case E_PHASE.PLAY: _updatePlay(); break;
        // フェードアウト
        case E_PHASE.FADE_OUT: _updateFadeOut(); break;
        }
    }
    #endregion

    #region private function
    // 更新：セットアップ
    private void _updateSetup() {
		//	セットアップ
        goMess = goCanvasUI.transform.Find("Upper/Count").gameObject;
        goHome = goCanvasUI.transform.Find("Upper/HomeButton").gameObject;
        goStart = goCanvasUI.transform.Find("Upper/StartButton").gameObject;
        // Hidden until a timed difficulty is chosen in onDiffSelect.
        goStart.SetActive(false);

        Singleton<MC_Loading>.getInstance.startFadeIn();
        // 更新フェーズを変える
        ePhase = E_PHASE.FADE_IN;
    }

	// フェードイン
    private void _updateFadeIn() {
        // フェードイン中
        if ( Singleton<MC_Loading>.getInstance.isFade() ) {
            // Stays in FADE_IN until MC_Loading reports that the fade has finished.
            return;
        }

        // 更新フェーズを変える
        ePhase = E_PHASE.DIFF_SELECT;
    }

	//難易度選択
    private void _updateDiffSelect() {}

    //  プレイ中
    private void _updatePlay() {
        // Free mode advances the character every frame and always allows dragging. Timed modes
        // allow dragging only while the countdown is positive and start the character once it runs
        // out.
        if (eDiff == E_DIFFICULTY.FREE) {
            _updateChara();
            if (bDrag) {
                //アミダのラインを再配置出来るかチェックする処理
                Vector3 cursurPos = (Input.mousePosition - (Vector3)vecScreenHalf + ADD_ROAD_POS_BUF) / fWindowRatio;
                float fBuf = cursurPos.x - POS_START_U_D.x;
                nDragRoadId = Mathf.FloorToInt(fBuf / goAddSubLine.GetComponent<RectTransform>().sizeDelta.x);

                // Outside x -300..300, or outside y -450..250 (exclusive), the pointer counts as
                // off the ladder; the 50-unit margins keep rungs away from the start and goal
                // ends.
                if (cursurPos.x < POS_START_U_D.x ||
                    POS_START_U_D.y - 50 <= cursurPos.y ||
                    POS_START_U_D.x + SIZE_VERTICAL < cursurPos.x ||
                    cursurPos.y <= POS_START_U_D.y - SIZE_MAIN_ROAD + 50) {
                    nDragRoadId = -1;
                }
                bSetNg = false;
                // A rung blocks the pointer when x lies from one gap left of the rung's left end
                // to one gap right of its right end and y is within 32 units of the rung, so a new
                // rung cannot sit at nearly the same height on the same or a neighbouring gap. For
                // a rung at x 0, width 300, y 100, this blocks x in (-300, 600] and y in (68,
                // 132).
                for (int i = 0; i < listSubRoad.Count; i++) {
                    RectTransform rt = listSubRoad[i].goRoad.GetComponent<RectTransform>();
                    Vector2 vecTmp = rt.sizeDelta * 2;
                    if (rt.localPosition.x - rt.sizeDelta.x < cursurPos.x &&
                        rt.localPosition.y - rt.sizeDelta.y < cursurPos.y &&
                        cursurPos.x <= rt.localPosition.x + vecTmp.x &&
                        cursurPos.y < rt.localPosition.y + rt.sizeDelta.y) {
                        bSetNg = true;
                        break;
                    }

                }

                if (nDragRoadId < 0) {
                    goAddSubLine.SetActive(false);
                    return;
                }

                if (bSetNg) {
                    goAddSubLine.GetComponent<Image>().color = COLOR_ADD_ROAD_NG;
                }
                else {
                    goAddSubLine.GetComponent<Image>().color = COLOR_ADD_ROAD;
                }

                goAddSubLine.SetActive(true);

                // Snaps the preview's left end onto the gap's left line; y follows the pointer and
                // becomes the new rung's height on release.
                if (listRoad[nDragRoadId].goRoad.activeInHierarchy) {
                    cursurPos.x = listRoad[nDragRoadId].goRoad.transform.localPosition.x;
                }

                goAddSubLine.transform.localPosition = cursurPos;
            }
        }
        else {
            // Rounded-up seconds left: at 0.4 s elapsed CeilToInt(2.6) gives 3, at 2.5 s it gives
            // 1, at 3.2 s CeilToInt(-0.2) gives 0, and after 4 s it is negative.
            nElapsedTime = Mathf.CeilToInt(COUNT_DOWN - (Time.time - fStartTime));
            if (0 < nElapsedTime) {
                if (bDrag) {
                    //アミダのラインを再配置出来るかチェックする処理
                    Vector3 cursurPos = (Input.mousePosition - (Vector3)vecScreenHalf + ADD_ROAD_POS_BUF) / fWindowRatio;
                    float fBuf = cursurPos.x - POS_START_U_D.x;
                    nDragRoadId = Mathf.FloorToInt(fBuf / goAddSubLine.GetComponent<RectTransform>().sizeDelta.x);

                    if (cursurPos.x < POS_START_U_D.x ||
                        POS_START_U_D.y - 50 <= cursurPos.y ||
                        POS_START_U_D.x + SIZE_VERTICAL < cursurPos.x ||
                        cursurPos.y <= POS_START_U_D.y - SIZE_MAIN_ROAD + 50) {
                        nDragRoadId = -1;
                    }
                    bSetNg = false;
                    for (int i = 0; i < listSubRoad.Count; i++) {
                        RectTransform rt = listSubRoad[i].goRoad.GetComponent<RectTransform>();
                        Vector2 vecTmp = rt.sizeDelta * 2;
                        if (rt.localPosition.x - rt.sizeDelta.x < cursurPos.x &&
                            rt.localPosition.y - rt.sizeDelta.y < cursurPos.y &&
                            cursurPos.x <= rt.localPosition.x + vecTmp.x &&
                            cursurPos.y < rt.localPosition.y + rt.sizeDelta.y) {
                            bSetNg = true;
                            break;
                        }

                    }

                    if (nDragRoadId < 0) {
                        goAddSubLine.SetActive(false);
                    }
                    else {
                        if (bSetNg) {
                            goAddSubLine.GetComponent<Image>().color = COLOR_ADD_ROAD_NG;
                        }
                        else {
                            goAddSubLine.GetComponent<Image>().color = COLOR_ADD_ROAD;
                        }

                        goAddSubLine.SetActive(true);

                        if (listRoad[nDragRoadId].goRoad.activeInHierarchy) {
                            cursurPos.x = listRoad[nDragRoadId].goRoad.transform.localPosition.x;
                        }

                        goAddSubLine.transform.localPosition = cursurPos;
                    }
                }
                
                // The text is rewritten only when the shown number changes.
                if (nElapsedTime.ToString() != goMess.GetComponent<Text>().text) {
                    goMess.GetComponent<Text>().text = nElapsedTime.ToString();
                }
            }
            else {
                // From here on the character moves, and any drag in progress is cancelled with its
                // preview hidden; _onLongTap also refuses the release, so nothing is placed.
                _updateChara();
                bDrag = false;
                goAddSubLine.SetActive(false);
                // The count is exactly 0 only during the first second after it runs out, so
                // "Start!!" is written then and left in place.
                if (nElapsedTime == 0) {
                    goMess.GetComponent<Text>().text = "Start!!";
                }
            }
        }
        
    }
    // フェードアウト
    private void _updateFadeOut() {
        // フェードアウト中
        if ( Singleton<MC_Loading>.getInstance.isFade() ) {
            return;
        }

        // eNextScene stays HOME in this class, so finishing the fade-out returns to the home
        // scene.
        Singleton<MC_GameMain>.getInstance.changeScene( eNextScene );
    }

	/// <summary>
	/// Hands out a rung ID: the oldest freed ID if there is one, otherwise the count of live IDs
	/// plus one. With live IDs 1, 2 and 3, removing 2 frees it; the next call returns 2 and the one
	/// after returns 4. While only live IDs are released, live and freed IDs together form 1..N, so
	/// an issued ID is never one still in use.
	/// </summary>
	private int  _createSubId(){
		int nId;
		if (listSubRoad_Enpty.Count == 0) { nId = listSubRoad_Entry.Count + 1; }
		else {
			nId = listSubRoad_Enpty [0];
			listSubRoad_Enpty.RemoveAt (0);
		}

		// This append must be matched by a listSubRoad.Add at the same position, which _addSubLine
		// does at its end.
		listSubRoad_Entry.Add (nId);
		return nId;
	}
	/// <summary>
	/// Removing the ID shifts later entries down by one, so the caller must remove the rung at the
	/// same index from listSubRoad.
	/// </summary>
	private void _removeSubId(int nId){
		listSubRoad_Entry.Remove (nId);
		listSubRoad_Enpty.Add (nId);
	}

    //交差点データ用
    //==================================
    private int _createCrossId() {
        // Same allocation scheme as _createSubId, applied to crossing IDs.
        int nId;
        if (listCross_Enpty.Count == 0) { nId = listCross_Entry.Count + 1; }
        else {
            nId = listCross_Enpty[0];
            listCross_Enpty.RemoveAt(0);
        }

        // The caller must append the new crossing to listCrossPoint next, so the two lists keep
        // matching positions.
        listCross_Entry.Add(nId);
        return nId;
    }
    /// <summary>
    /// The caller must also remove the record at the ID's former index in listCrossPoint, as
    /// _deleteSubLine does.
    /// </summary>
    private void _removeCrossId(int nId) {
        listCross_Entry.Remove(nId);
        listCross_Enpty.Add(nId);
    }
    /// <summary>
    /// An insert or removal shifts every later crossing, so this renumbers nRoadIdx on the rung's
    /// two lines, nRoadId and nRoadId + 1, to match their new positions in listCloss. If the
    /// character is on one of those lines, its target index is recomputed from its height. The code
    /// finds the segment whose upper crossing is at or above the character and whose lower crossing
    /// is below it. When moving down, the target is the lower crossing (i + 1); otherwise it is the
    /// upper one (i).
    /// </summary>
    private void _sortCrossPoint(int nRoadId) {
        //指定されたラインの交差点を並び替える
        int nRId = nRoadId;
        for (int i = 0; i < listRoad[nRId].listCloss.Count; i++) {
            int nIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i]);
            listCrossPoint[nIdx].nRoadIdx = i;
        }
        if (cChara != null && cChara.nMainLine == nRId) {
            for (int i = 0; i < listRoad[cChara.nMainLine].listCloss.Count - 1; i++) {
                int nIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i]);
                int nTmpIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i + 1]);
                if (cChara.vecPos.y <= listCrossPoint[nIdx].vecPos.y && listCrossPoint[nTmpIdx].vecPos.y < cChara.vecPos.y) {
                    if (cChara.eDir == E_TURN_DIR.DOWN) {
                        cChara.nCrossIdx = i + 1;
                    }
                    else {
                        cChara.nCrossIdx = i;
                    }
                    break;
                }
            }
        }

        // Same renumbering and target fix for the gap's right-hand line.
        nRId = nRoadId + 1;
        for (int i = 0; i < listRoad[nRId].listCloss.Count; i++) {
            int nIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i]);
            listCrossPoint[nIdx].nRoadIdx = i;
        }
        if (cChara != null && cChara.nMainLine == nRId) {
            for (int i = 0; i < listRoad[cChara.nMainLine].listCloss.Count - 1; i++) {
                int nIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i]);
                int nTmpIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i + 1]);
                if (cChara.vecPos.y <= listCrossPoint[nIdx].vecPos.y && listCrossPoint[nTmpIdx].vecPos.y < cChara.vecPos.y) {
                    if (cChara.eDir == E_TURN_DIR.DOWN) {
                        cChara.nCrossIdx = i + 1;
                    }
                    else {
                        cChara.nCrossIdx = i;
                    }
                    break;
                }
            }
        }
    }


	//アミダのライン操作
    private void _addSubLine(int nRoadId, float fPosY, bool bRemove) {
		//*************************
		// 位置調整後にアミダのライン準備
		if (nRoadId < 0 || listRoad.Count - 1 <= nRoadId) { return; }
		// Only gap indices 0 to Count - 2 pass the check above, so a gap equal to the last line,
		// which a pointer on the right edge produces, adds nothing. fPosY must be at or below the
		// start height 300 and above the goal height -500, or no segment is found for the
		// crossings; the drag limits (-450..250) and the random heights (-400..250) keep it in
		// that range.
		SubRoad cBuf = new SubRoad ();
		cBuf.nId = _createSubId ();
		cBuf.nRoadId = nRoadId;
        cBuf.bRemove = bRemove;

        //**************************
        //交換点の挿入始点をしらべる（左->右の方向でチェックするからFromToは左右）左がスタート地点のメインライン側、右が終着点のメインライン側
        {
            // Finds the segment of the left line that spans fPosY (upper crossing at or above it,
            // lower crossing below it) and inserts the new crossing between them, so listCloss
            // stays in top-to-bottom order. Its eTurn of RIGHT sends a walker on this line across
            // to the right.
            int nRId = nRoadId;
            for (int i = 0; i < listRoad[nRId].listCloss.Count - 1; i++) {
                //メインラインがどんな風に並んでるか確認して、スタート側セットする
                int nIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i]);
                int nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i + 1]);
                if (fPosY <= listCrossPoint[nIdx].vecPos.y && listCrossPoint[nTmpIdx].vecPos.y < fPosY) {
                    Crossroad cSubBuf = new Crossroad();
                    cSubBuf.nId = _createCrossId();                             //位置調整オブジェクト一応追加時にユニークなIDに
                    cSubBuf.nSubRoadId = cBuf.nId;                              //どのサブラインか
                    cSubBuf.eTurn = E_TURN_DIR.RIGHT;                           //方向探索用の情報を用意
                    // x is copied from the upper crossing, which lies on this line, so the rung
                    // end sits on the line at the chosen height.
                    cSubBuf.vecPos = new Vector2(listCrossPoint[nIdx].vecPos.x, fPosY); //調整位置がどの場所か
                    cBuf.nCrossIdL = cSubBuf.nId;                               //サブラインに登録する
                    listCrossPoint.Add(cSubBuf);                                //調整位置の一時データを登録

                    listRoad[nRId].listCloss.Insert(i + 1, cSubBuf.nId);
                    break;
                }
            }

            // The right line gets the matching crossing with eTurn LEFT, so a walker coming down
            // it crosses to the left.
            nRId = nRoadId + 1;
            for (int i = 0; i < listRoad[nRId].listCloss.Count - 1; i++) {
                int nIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i]);
                int nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[i + 1]);
                if (fPosY <= listCrossPoint[nIdx].vecPos.y && listCrossPoint[nTmpIdx].vecPos.y < fPosY) {
                    Crossroad cSubBuf = new Crossroad();
                    cSubBuf.nId = _createCrossId();                             //位置調整オブジェクト一応追加時にユニークなIDに
                    cSubBuf.nSubRoadId = cBuf.nId;                              //どのサブラインか
                    cSubBuf.eTurn = E_TURN_DIR.LEFT;											//方向探索用の情報を用意
                    cSubBuf.vecPos = new Vector2(listCrossPoint[nIdx].vecPos.x, fPosY);     //調整位置がどの場所か
                    cBuf.nCrossIdR = cSubBuf.nId;                               //サブラインに登録する
                    listCrossPoint.Add(cSubBuf);                                //調整位置の一時データを登録

                    listRoad[nRId].listCloss.Insert(i + 1, cSubBuf.nId);
                    break;
                }
            }
        }
        //サブラインの準備
        {
            
            int nIdx = listCross_Entry.IndexOf(cBuf.nCrossIdL);
            int nTmpIdx = listCross_Entry.IndexOf(cBuf.nCrossIdR);
            Sprite tex = Resources.Load<Sprite>("Graphics/Minigame/Texture/Tex_SubLine");
            cBuf.goRoad = GX_ugUtility.createImage("Sub_" + cBuf.nId, goCanvasUI.transform.Find("SubRoad").gameObject, tex);
            cBuf.goRoad.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            cBuf.goRoad.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
            // With the pivot at the left middle and the position on the left crossing, the width
            // is the x distance between the two lines, so the image spans the gap at height fPosY
            // and is SUB_ROAD_WIDTH thick.
            cBuf.goRoad.GetComponent<RectTransform>().sizeDelta = new Vector2(listCrossPoint[nTmpIdx].vecPos.x - listCrossPoint[nIdx].vecPos.x, SUB_ROAD_WIDTH);
            cBuf.goRoad.transform.localPosition = listCrossPoint[nIdx].vecPos;

            //タップイベントの登録(アミダから消す処理)
            cBuf.goRoad.AddComponent<MC_MouseEvent_Avatar>();
            // A short tap passes this object, named Sub_ plus the ID, to _onShortTap for deletion.
            cBuf.goRoad.GetComponent<MC_MouseEvent_Avatar>().onShortTap = _onShortTap;
            cBuf.goRoad.GetComponent<MC_MouseEvent_Avatar>().setup(1);
            // Added only after both crossings exist, at the same position as its ID in
            // listSubRoad_Entry.
            listSubRoad.Add(cBuf);
        }

		//ライン配置後にアミダのライン準備は終わり
		//*************************

		//ライン再配置したから近くの交差点配置を再配置
        _sortCrossPoint(nRoadId);
    }
    /// <summary>
    /// Removes a rung. Its two crossings are taken out of their lines' listCloss at their stored
    /// nRoadIdx, their IDs are released and their records removed at the matching index. Both lines
    /// are then renumbered before the image and the rung record are removed.
    /// </summary>
    private void _deleteSubLine(int nRoadSubId) {
        int idx = listSubRoad_Entry.IndexOf(nRoadSubId);
        int nId = listSubRoad[idx].nRoadId;
        
        if (cChara != null && cChara.nPassageSubRoadId == nRoadSubId) {//消そうとしたサブラインを通過してる時は、削除しない
            return;
        }

        nId = listSubRoad[idx].nRoadId;
        int nTmpIdx = listCross_Entry.IndexOf(listSubRoad[idx].nCrossIdL);
        // nRoadIdx has to be current here, which _sortCrossPoint ensures after every change;
        // removing the record at the same index as its ID keeps listCrossPoint and listCross_Entry
        // aligned.
        listRoad[nId].listCloss.RemoveAt(listCrossPoint[nTmpIdx].nRoadIdx);
        _removeCrossId(listCrossPoint[nTmpIdx].nId);
        listCrossPoint.RemoveAt(nTmpIdx);

        nId = listSubRoad[idx].nRoadId + 1;
        nTmpIdx = listCross_Entry.IndexOf(listSubRoad[idx].nCrossIdR);
        listRoad[nId].listCloss.RemoveAt(listCrossPoint[nTmpIdx].nRoadIdx);
        _removeCrossId(listCrossPoint[nTmpIdx].nId);
        listCrossPoint.RemoveAt(nTmpIdx);

        nId = listSubRoad[idx].nRoadId;
        // Renumbering must follow both removals, so the remaining crossings and the character's
        // target index point to the right positions.
        _sortCrossPoint(nId);

        Destroy(listSubRoad[idx].goRoad);
        // Releasing the ID removes it from listSubRoad_Entry at index idx, the same slot removed
        // from listSubRoad next.
        _removeSubId(nRoadSubId);
        listSubRoad.RemoveAt(idx);
    }
	//アミダの道を探索する関数
    private int getGoalPoint_fromStartPoint(int nStartPoint) {
        // Follows the ladder downward from line nStartPoint and returns the line whose GOAL
        // crossing it reaches, or -1 for an out-of-range line. At a rung crossing it moves to the
        // neighbouring line and resumes one position below the rung's far end, so it does not
        // cross straight back. At any other crossing it just advances the index. Index 0 is the
        // START crossing, which carries no rung.
        if (nStartPoint < 0 || listRoad.Count - 1 < nStartPoint) { return -1; }
        int nRId = nStartPoint;
        int nIdx = 0;
        E_TURN_DIR eDir = E_TURN_DIR.UP;
        int nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
        while (listCrossPoint[nTmpIdx].eTurn != E_TURN_DIR.GOAL) {
            //交差点を抜けて、次のラインに行く場合があるので、
            Crossroad p = listCrossPoint[nTmpIdx];
            if (0 < p.nSubRoadId) {
                int nSubIdx = listSubRoad_Entry.IndexOf(p.nSubRoadId);
                eDir = listCrossPoint[nTmpIdx].eTurn;
                nRId += (int)eDir == (int)E_TURN_DIR.RIGHT ? 1 : -1;
                // (int)eDir == 0 means RIGHT, so the walk lands on the rung's right end; otherwise
                // it lands on the left end.
                nTmpIdx = listCross_Entry.IndexOf((int)eDir == 0 ? listSubRoad[nSubIdx].nCrossIdR : listSubRoad[nSubIdx].nCrossIdL);
                nIdx = listCrossPoint[nTmpIdx].nRoadIdx + 1;
                nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
            }
            else {
                nIdx++;//進む交差点指定
                nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
            }
        }
        return nRId;//ゴールに必要なのは何番目に登録されてるかではなく、ゴール座標に着く事である
    }
    //指定番目のゴール点からスタート点を取得する関数
    private int getStartPoint_fromGoalPoint(int nGoalPoint) {
        // Mirror of getGoalPoint_fromStartPoint. It starts at the last crossing (GOAL) of line
        // nGoalPoint, walks upward, crosses rungs the same way and resumes one position above the
        // far end, returning the line whose START crossing it reaches. An out-of-range line, such
        // as the free-mode treasure index nMainLineNum, gives -1.
        if (nGoalPoint < 0 || listRoad.Count - 1 < nGoalPoint) { return -1; }
        int nRId = nGoalPoint;
        int nIdx = listRoad[nRId].listCloss.Count - 1;  //ゴールから逆算していく場合＋１進む、つまりマイナスで移動する事になる
        E_TURN_DIR eDir = E_TURN_DIR.UP;
        int nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
        while (listCrossPoint[nTmpIdx].eTurn != E_TURN_DIR.START) {
            Crossroad p = listCrossPoint[nTmpIdx];
            if (0 < p.nSubRoadId) {
                int nSubIdx = listSubRoad_Entry.IndexOf(p.nSubRoadId);
                eDir = listCrossPoint[nTmpIdx].eTurn;
                nRId += (int)eDir == (int)E_TURN_DIR.RIGHT ? 1 : -1;
                nTmpIdx = listCross_Entry.IndexOf((int)eDir == 0 ? listSubRoad[nSubIdx].nCrossIdR : listSubRoad[nSubIdx].nCrossIdL);
                nIdx = listCrossPoint[nTmpIdx].nRoadIdx - 1;
                nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
            }
            else {
                nIdx--;
                nTmpIdx = listCross_Entry.IndexOf(listRoad[nRId].listCloss[nIdx]);
            }
        }
        return nRId;
    }
	/// <summary>
	/// くじのセットアップ
	/// </summary>
	/// <param name="nMainNum">スタートからゴール境界のライン数</param>
	/// <param name="nSubNum">ラインの線の数（番兵含めず)</param>
    private void _setupAmida(int nMainNum, int nSubNum) {
		// Builds nMainNum vertical lines, each with a START crossing at the top and a GOAL
		// crossing SIZE_MAIN_ROAD below, then the invisible touch area and the rung preview. Needs
		// at least two lines: the spacing divides by nMainNum - 1, and the preview width reads
		// listRoad[1].
		listRoad = new List<MainRoad>();
		//********************************
		//アミダ用のデータ初期化
		nMainLineNum = nMainNum;
		nSubLineNum = nSubNum;

        Sprite texSub = Resources.Load<Sprite>("Graphics/Minigame/Texture/Tex_SubLine");
        {
            Sprite tex = Resources.Load<Sprite>("Graphics/Minigame/Texture/Tex_MainLine");
            for (int i = 0; i < nMainLineNum; i++) {
                MainRoad cBuf = new MainRoad();
                cBuf.listCloss = new List<int>();
                // 1-based, while rungs and the character address lines by list index.
                cBuf.nId = i + 1;
                cBuf.goRoad = GX_ugUtility.createImage("Line_" + cBuf.nId, goCanvasUI.transform.Find("MainRoad").gameObject, tex);
                cBuf.goRoad.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                cBuf.goRoad.GetComponent<RectTransform>().sizeDelta = new Vector2(MOVE_SPEED, SIZE_MAIN_ROAD);
                cBuf.goRoad.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);

                switch (eMode) {
                case E_MODE.UP_DOWN:
                    Crossroad cStart = new Crossroad();
                    cStart.nId = _createCrossId();                                       //位置調整オブジェクト一応追加時にユニークなIDに
                    cStart.nSubRoadId = 0;                                              //どのサブラインか
                    cStart.eTurn = E_TURN_DIR.START;                                    //方向探索用の情報を用意
                    cStart.vecPos = new Vector2(POS_START_U_D.x + (i * SIZE_VERTICAL / (nMainLineNum - 1)), POS_START_U_D.y);  //調整位置がどの場所か
                    listCrossPoint.Add(cStart);
                    cBuf.goRoad.transform.localPosition = cStart.vecPos;               //スタート地点に配置
                    // START is added before GOAL, so listCloss starts in top-to-bottom order and
                    // later rung ends are inserted between the two.
                    cBuf.listCloss.Add(cStart.nId);

                    Crossroad cGoal = new Crossroad();
                    cGoal.nId = _createCrossId();                                       //位置調整オブジェクト一応追加時にユニークなIDに
                    cGoal.nSubRoadId = 0;                                              //どのサブラインか
                    cGoal.eTurn = E_TURN_DIR.GOAL;                                    //方向探索用の情報を用意
                    cGoal.vecPos = new Vector2(POS_START_U_D.x + (i * SIZE_VERTICAL / (nMainLineNum - 1)), POS_START_U_D.y - SIZE_MAIN_ROAD);  //調整位置がどの場所か
                    listCrossPoint.Add(cGoal);
                    cBuf.listCloss.Add(cGoal.nId);
                    break;
                }

                listRoad.Add(cBuf);
            }
        }
        

		//********************************
		//ラインをタッチして、線をサブラインに追加する処理（最初の）
		goTouch = GX_ugUtility.createImage("Touch", goCanvasUI.transform.Find("MainRoad").gameObject, null);
		// Covers the whole ladder, 600 wide and SIZE_MAIN_ROAD tall from its top-left corner, is
		// fully transparent, and reports long presses to _onLongTap.
		goTouch.transform.localPosition = POS_START_U_D;
		goTouch.GetComponent<RectTransform>().pivot = new Vector2(0, 1);
		goTouch.GetComponent<RectTransform>().sizeDelta = new Vector2(SIZE_VERTICAL, SIZE_MAIN_ROAD);
		goTouch.GetComponent<Image>().color = new Color(1, 1, 1, 0);
		goTouch.AddComponent<MC_MouseEvent_Avatar>();
		goTouch.GetComponent<MC_MouseEvent_Avatar>().onLongTap = _onLongTap;
		goTouch.GetComponent<MC_MouseEvent_Avatar>().setup(0);

		//ラインを追加する時のプレビューの作成
        goAddSubLine = GX_ugUtility.createImage("Add_Sub", goCanvasUI.transform.Find("SubRoad").gameObject, texSub);
        goAddSubLine.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        goAddSubLine.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
        // The preview is one gap wide, the x distance between the first two lines; _updatePlay
        // divides by this width to find the gap under the pointer.
        goAddSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(listRoad[1].goRoad.transform.localPosition.x - listRoad[0].goRoad.transform.localPosition.x, SUB_ROAD_WIDTH);
        goAddSubLine.SetActive(false);
        vecScreenHalf = new Vector3(Screen.width, Screen.height, 0) * 0.5f;                 //論理解像度を取得
        fWindowRatio = Screen.height / goCanvasUI.GetComponent<RectTransform>().sizeDelta.y;  //論理解像度との倍率計算用



        //くじ引き用のオブジェクト配置
        if (eDiff == E_DIFFICULTY.FREE) {
            //フリーの時＝位置調整用オブジェクトの配置
            //フリーはスタートから進まないのでプレイヤー配置だけする
            List<int> workList = new List<int>();
            // Free mode goes straight to PLAY without _setupSubRoad, so the character is placed
            // here, on a random line other than nTreasureSetId.
            for (int i = 0; i < nMainLineNum; i++) {
                if (i != nTreasureSetId) {
                    workList.Add(i);
                }
            }

            // MC_Math.getNotConflictRandom is given the list size, and its first value picks the
            // index into workList.
            List<int> outValue = MC_Math.getNotConflictRandom(workList.Count);
            nCharaSetId = workList[outValue[0]];
            cChara = new AmidaChara();
            cChara.goChara = Instantiate(Resources.Load<GameObject>("Graphics/Minigame/Trail"));
            cChara.goChara.transform.SetParent(goCanvasUI.transform);
            cChara.goChara.transform.localScale = Vector3.one;
            cChara.vecPos = listRoad[nCharaSetId].goRoad.transform.localPosition;
            cChara.vecPos.z = -1;
            cChara.goChara.transform.localPosition = cChara.vecPos;
            // eState keeps its default of WAIT, so the first _updateChara call starts the walk
            // from line nCharaSetId.
            cChara.nMainLine = 0;
        }
        
    }
    //サブラインの設置(くじ場に通路とお宝設置)
    private void _setupSubRoad() {
        //アミダ用のデータ初期化
		if (0 < nSubLineNum) {
            // Each random value v picks gap v / 7 and height slot v % 7, giving y = 250 - 100 *
            // slot - 50 * (gap % 2); for v = 10 that is gap 1, slot 3 and y -100. Even gaps use
            // heights from 250 down to -350 and odd gaps from 200 down to -400, so rungs on
            // neighbouring gaps are staggered by 50.
            List<int> outValue = MC_Math.getNotConflictRandom((nMainLineNum - 1) * 7);
			int j;
			for (int i = 0; i < nSubLineNum; i++) {
				j = outValue [i] / 7;
				// Random rungs are added with bRemove false, so the player cannot tap them away.
				_addSubLine (j, 250 - 100 * (outValue [i] % 7) - 50 * (j % 2), false);
			}
		}
		
        //お宝、プレイヤー配置領域
        Sprite soleil = Resources.Load<Sprite>("Graphics/Minigame/Texture/TEX_MassItem");
        if (eDiff != E_DIFFICULTY.FREE) {
            //フリーの時は配置しない
            List<int> outValue = MC_Math.getNotConflictRandom(nMainLineNum);
            nTreasureSetId = outValue[0];
            goTreasure = GX_ugUtility.createImage("Treasure", goCanvasUI, soleil);
            goTreasure.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
            goTreasure.GetComponent<RectTransform>().localScale = Vector3.one;
            // With the pivot at the top centre, the treasure image hangs from the line's goal
            // point, SIZE_MAIN_ROAD below the line's top.
            goTreasure.transform.localPosition = new Vector3(
            listRoad[nTreasureSetId].goRoad.transform.localPosition.x,
            listRoad[nTreasureSetId].goRoad.transform.localPosition.y - SIZE_MAIN_ROAD, 0);
        }
        else {
            nTreasureSetId = nMainLineNum;
        }

        {
            List<int> workList = new List<int>();

            // The line whose walk currently ends at the treasure is left out of the possible
            // starting lines, so with the rungs as laid the character would miss; the player has
            // to add rungs to change the route. When nTreasureSetId is out of range, the call
            // returns -1 and no line is left out.
            int nIdx = getStartPoint_fromGoalPoint(nTreasureSetId);
            for (int i = 0; i < nMainLineNum; i++) {
                if (i != nIdx) {
                    workList.Add(i);
                }
            }

            List<int> outValue = MC_Math.getNotConflictRandom(workList.Count);
            nCharaSetId = workList[outValue[0]];
            // Reuses the character object if one exists, otherwise creates it; onStart destroys it
            // first, so each round started there gets a new one.
            if (cChara == null) {
                cChara = new AmidaChara();
                cChara.goChara = Instantiate(Resources.Load<GameObject>("Graphics/Minigame/Trail"));
                cChara.goChara.transform.SetParent(goCanvasUI.transform);
                cChara.goChara.transform.localScale = Vector3.one;
                cChara.nMainLine = 0;
            }
            cChara.vecPos = listRoad[nCharaSetId].goRoad.transform.localPosition;
            cChara.vecPos.z = -1;
            cChara.goChara.transform.localPosition = cChara.vecPos;
            // WAIT makes the next _updateChara call restart the walk from line nCharaSetId.
            cChara.eState = E_CHARA_STATE.WAIT;
        }
    }

    //キャラクター操作用
    private void _updateChara() {
        // State machine advanced once per PLAY frame. WAIT sets up a walk from the top of line
        // nCharaSetId toward its crossing 1. MOVE steps MOVE_SPEED per frame and switches legs at
        // crossings. GOAL either restarts the walk in free mode or ends the round with a result
        // message.
        switch (cChara.eState) {
        case E_CHARA_STATE.WAIT:
            cChara.eState = E_CHARA_STATE.MOVE;

            cChara.nCrossIdx = 1;
            cChara.nMainLine = nCharaSetId;
            cChara.nPassageSubRoadId = 0;
            {
                int nStartIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[0]);
                int nTmpIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[1]);
                cChara.eDir = E_TURN_DIR.DOWN;
                cChara.vecPos = listCrossPoint[nStartIdx].vecPos;
                cChara.vecPos.z = -1;
                // Stores the direction toward the first target; MOVE compares against it to detect
                // arrival.
                cChara.fMoveDir = MC_Math.getDirection(cChara.vecPos.x - listCrossPoint[nTmpIdx].vecPos.x, cChara.vecPos.y - listCrossPoint[nTmpIdx].vecPos.y);
            }
            cChara.goChara.transform.localPosition = cChara.vecPos;
            
            cChara.goChara.SetActive(true);
            cChara.goChara.transform.Find("Line").GetComponent<TrailRenderer>().time = 1.0f;
            break;
        case E_CHARA_STATE.MOVE:
            // Position after this frame's step in the current direction.
            Vector2 now = (Vector2)(cChara.vecPos + MOVE_DIS[(int)cChara.eDir]);

            int nIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[cChara.nCrossIdx]);
            // A different direction value for the offset from the current position to the target
            // means the character reached or passed the target crossing on the previous step.
            if (cChara.fMoveDir != MC_Math.getDirection(cChara.vecPos.x - listCrossPoint[nIdx].vecPos.x, cChara.vecPos.y - listCrossPoint[nIdx].vecPos.y)) {
                switch (cChara.eDir) {
                case E_TURN_DIR.UP:
                case E_TURN_DIR.DOWN:
                    Crossroad p = listCrossPoint[nIdx];
                    int nSubIdx = listSubRoad_Entry.IndexOf(p.nSubRoadId);
                    if (p.eTurn == E_TURN_DIR.GOAL) {
                        //ゴールまで行ったら終わり
                        cChara.eState = E_CHARA_STATE.GOAL;
                    }
                    else {
                        // The overshoot is carried onto the rung: vecBuf.y is the distance from
                        // the crossing to the stepped position, and it is added along x in the
                        // turn direction after snapping to the crossing. For a crossing at y 0 and
                        // a character at y -8, the step goes to -24, so the character lands 24
                        // units along the rung.
                        Vector2 vecBuf = listCrossPoint[nIdx].vecPos - now;
                        now = listCrossPoint[nIdx].vecPos;
                        // eTurn 0 is RIGHT, so the next target is the rung's right end on the line
                        // to the right; otherwise it is the left end on the line to the left.
                        if ((int)p.eTurn == 0) {
                            now.x += vecBuf.y;
                            cChara.nCrossIdx = listCrossPoint[listCross_Entry.IndexOf(listSubRoad[nSubIdx].nCrossIdR)].nRoadIdx;
                        }
                        else {
                            now.x -= vecBuf.y;
                            cChara.nCrossIdx = listCrossPoint[listCross_Entry.IndexOf(listSubRoad[nSubIdx].nCrossIdL)].nRoadIdx;
                        }
                        cChara.eDir = p.eTurn;
                        cChara.nMainLine += cChara.eDir == E_TURN_DIR.RIGHT ? 1 : -1;

                        nIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[cChara.nCrossIdx]);
                        cChara.fMoveDir = MC_Math.getDirection(now.x - listCrossPoint[nIdx].vecPos.x, now.y - listCrossPoint[nIdx].vecPos.y);
                        // Marks the rung as in use, so it cannot be deleted while being crossed.
                        cChara.nPassageSubRoadId = p.nSubRoadId;
                    }
                    break;
                case E_TURN_DIR.RIGHT:
                case E_TURN_DIR.LEFT:
                    //対抗にサブラインがあるかチェック、あったら進む
                    Crossroad nextCross = null;
                    // On arrival at the far line, the character's y equals the rung end's height.
                    // The matching segment therefore starts at that crossing, and the target
                    // becomes the crossing below it rather than the one just reached.
                    for (int i = 0; i < listRoad[cChara.nMainLine].listCloss.Count - 1; i++) {
                        //メインラインがどんな風に並んでるか確認して、スタート側セットする
                        int n1 = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i]);
                        int n2 = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i + 1]);
                        if (cChara.vecPos.y <= listCrossPoint[n1].vecPos.y && listCrossPoint[n2].vecPos.y < cChara.vecPos.y) {

                            nextCross = listCrossPoint[listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[i + 1])];
                            cChara.nCrossIdx = i + 1;
                            break;
                        }
                    }
                    {
                        // Horizontal overshoot becomes downward movement: after snapping to the
                        // crossing, y drops by the x distance past it.
                        Vector2 vecBuf = now - listCrossPoint[nIdx].vecPos;
                        now = listCrossPoint[nIdx].vecPos;
                        now.y -= Mathf.Abs(vecBuf.x); //y座標の調整
                        // The character is back on a main road, so no rung is held against
                        // deletion.
                        cChara.nPassageSubRoadId = 0;

                        nIdx = listCross_Entry.IndexOf(listRoad[cChara.nMainLine].listCloss[cChara.nCrossIdx]);
                        cChara.fMoveDir = MC_Math.getDirection(now.x - listCrossPoint[nIdx].vecPos.x, now.y - listCrossPoint[nIdx].vecPos.y);
                        cChara.eDir = E_TURN_DIR.DOWN;  //移動方向はデフォは下
                    }
                    break;
                }
            }

            cChara.vecPos = now;
            cChara.vecPos.z = -1;
            cChara.goChara.transform.localPosition = cChara.vecPos;
            break;
        case E_CHARA_STATE.GOAL:
            // Free mode loops: the reached line becomes the next start, and WAIT restarts the walk
            // from its top.
            if (eDiff == E_DIFFICULTY.FREE) {
                cChara.eState = E_CHARA_STATE.WAIT;
                nCharaSetId = cChara.nMainLine;
            }
            else {
                cChara.eState = E_CHARA_STATE.END;
                // The round succeeds when the walk ends on the treasure's line.
                if (cChara.nMainLine == nTreasureSetId) {
                    goMess.GetComponent<Text>().text = "おめでとう！";
                }
                else {
                    goMess.GetComponent<Text>().text = "ざんねん！";
                }
                goStart.transform.Find("Text").GetComponent<Text>().text = "Retry";
                // START_TELOP stops the per-frame updates and lets the Retry button call onStart
                // for a new round.
                ePhase = E_PHASE.START_TELOP;
            }
        //キャラクター終了
            break;
        case E_CHARA_STATE.END:
            //終了の時は何もしない
            break;
        }
    }

    //サブラインタップ時のイベント
    private void _onShortTap(GameObject go) {
        // The rung ID is recovered from the object name (Sub_ plus the ID) by removing every
        // non-digit, so Sub_12 gives 12.
        int nSubId = int.Parse(Regex.Replace(go.name, "[^0-9]", string.Empty));
        // Only rungs with bRemove true, which are player rungs added in free mode, are deleted.
        if (!listSubRoad[listSubRoad_Entry.IndexOf(nSubId)].bRemove) {
            return;
        }
        _deleteSubLine(nSubId);
    }
    //長押し実行中や終了時のイベント（アミダラインの設置
    private void _onLongTap(GameObject go, bool bTap) {
        // In timed modes, presses are ignored once the count is zero or below. Before Start it is
        // also zero or below, and onStart sets it to 0 until the next Update computes it, so rungs
        // can be placed only while 3, 2 or 1 is shown.
        if (eDiff != E_DIFFICULTY.FREE && nElapsedTime <= 0) {
            return;
        }

        // bDrag follows the press; while it is set, _updatePlay moves the preview and recomputes
        // nDragRoadId and bSetNg.
        bDrag = bTap;
        if (!bTap) {
            goAddSubLine.SetActive(false);
            if (!bSetNg) {
                // Uses the gap and height from the last preview update; _addSubLine discards a gap
                // of -1. Player rungs can be deleted only in free mode.
                _addSubLine(nDragRoadId, goAddSubLine.transform.localPosition.y, E_DIFFICULTY.FREE == eDiff);
            }
        }
    }
    //間違えた場所と登録された情報を追加して、戻す
    public void onStart() {
        // Runs only in START_TELOP, both for the first Start and for Retry.
        if (ePhase != E_PHASE.START_TELOP) {
            return;
        }
        // Each _deleteSubLine call removes the first rung, so the loop takes index 0 as many times
        // as there were rungs.
        int nRoadSubMax = listSubRoad.Count;
        for (int i = 0; i < nRoadSubMax; i++) {
            _deleteSubLine(listSubRoad[0].nId);
        }
        nRoadSubMax = listRoad.Count;

        //キャラ削除
        if (cChara != null) {
            Destroy(cChara.goChara);
            cChara = null;
        }
        if (goTreasure) {
            Destroy(goTreasure);
        }
        goMess.GetComponent<Text>().text = string.Empty;

        // Lays fresh random rungs, the treasure and the character, which starts in WAIT.
        _setupSubRoad();
        ePhase = E_PHASE.PLAY;
        // The countdown in _updatePlay measures from this time. nElapsedTime is zeroed, so presses
        // are refused until the next Update computes the count.
        fStartTime = Time.time;
        nElapsedTime = 0;
    }
    /// <summary>
    /// Maps the pressed button's name to a difficulty; any other name leaves eDiff unchanged. It
    /// then builds the lines from that row of DEFF_ROAD_INFO. Free mode enters PLAY directly with
    /// the character already placed, while the timed modes show Start and wait in START_TELOP.
    /// </summary>
    public void onDiffSelect(GameObject go) {
        switch (go.name) {
        case "EasyButton":
            eDiff = E_DIFFICULTY.EASY;
            break;
        case "NormalButton":
            eDiff = E_DIFFICULTY.NORMAL;
            break;
        case "HardButton":
            eDiff = E_DIFFICULTY.HARD;
            break;
        case "FreeButton":
            eDiff = E_DIFFICULTY.FREE;
            break;

        }

        goCanvasUI.transform.Find("Difficulty").gameObject.SetActive(false);
        _setupAmida(DEFF_ROAD_INFO[(int)eDiff][0], DEFF_ROAD_INFO[(int)eDiff][1]);
        if (eDiff == E_DIFFICULTY.FREE) {
            //フリー用の処理（配列
            ePhase = E_PHASE.PLAY;
            goMess.GetComponent<Text>().text = "タップで自由に\nラインを追加・削除出来ます";
        }
        else {
            goStart.SetActive(true);
            ePhase = E_PHASE.START_TELOP;
            goMess.GetComponent<Text>().text = "Startでカウント開始します\nカウント０でメロピィが移動します\nカウント内にタップでラインを追加し、\nメロピィをゴールに連れてってね！";
        }
        // From here on, the home button resets to difficulty selection instead of leaving the
        // scene.
        goHome.transform.Find("Text").GetComponent<Text>().text = "Reset";
        goStart.transform.Find("Text").GetComponent<Text>().text = "Start";
    }
    //リトライ
    public void onGotoHome() {
        // Before a game is built, the button leaves the scene through a fade-out. During
        // START_TELOP or PLAY, it tears down the ladder and returns to difficulty selection.
        switch (ePhase) {
        case E_PHASE.SETUP:
        case E_PHASE.FADE_IN:
        case E_PHASE.DIFF_SELECT:
            Singleton<MC_Loading>.getInstance.startFadeOut();
            ePhase = E_PHASE.FADE_OUT;
            break;
        case E_PHASE.START_TELOP:
        case E_PHASE.PLAY:
            ePhase = E_PHASE.DIFF_SELECT;
            goStart.SetActive(false);
            goHome.transform.Find("Text").GetComponent<Text>().text = "Home";
            goMess.GetComponent<Text>().text = "モードをえらんでね";

            // The character is removed before the rungs, so the passage check in _deleteSubLine
            // cannot keep any rung.
            if (cChara != null) {
                Destroy(cChara.goChara);
                cChara = null;
            }
            int nRoadSubMax = listSubRoad.Count;
            for (int i = 0; i < nRoadSubMax; i++) {
                _deleteSubLine(listSubRoad[0].nId);
            }
            nRoadSubMax = listRoad.Count;
            // Lines are cleared and destroyed after the rungs, because _deleteSubLine needs each
            // line's listCloss.
            for (int i = 0; i < nRoadSubMax; i++) {
                listRoad[i].nId = 0;
                listRoad[i].listCloss.Clear();
                listRoad[i].listCloss = null;
                Destroy(listRoad[i].goRoad);
            }
            listRoad.Clear();
            if (goAddSubLine) {
                Destroy(goAddSubLine);
            }
            if (goTouch) {
                Destroy(goTouch);
            }
            if (goTreasure) {
                Destroy(goTreasure);
            }

            // Shows the difficulty buttons again; the phase is already DIFF_SELECT, which does
            // nothing per frame.
            goCanvasUI.transform.Find("Difficulty").gameObject.SetActive(true);
            break;
        }
    }

    #endregion
}
