/*
 * Shows short floating text at world positions, with a preset or custom gradient and outline, a
 * start delay, and a motion, fade or zoom pattern. setup creates the parent object that both
 * convenience create overloads use, so it has to run before them. Each create builds a hidden UI
 * Text with its components and queues a FryMess in SETUP state. update must be called every frame:
 * it reveals a message once its delay has passed, animates it by elapsed time over fDrawTime,
 * hides it at the end, then destroys it and removes it from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_PvpFryMess
{
    /*!
     *  @brief  文字列表示の描画パターン
     */
    public enum E_DRAW_PATTERN
    {
        /// <summary>
        /// In the MOVE state, NORMAL and ZOOM_IN_OUT leave the position unchanged; RANDOM_MOVE
        /// picks a direction when the message is revealed.
        /// </summary>
        NORMAL = 0,
        RANDOM_MOVE,
        UP_MOVE,            // 上に移動しながら
        DOWN_MOVE,           // 下に移動しながら
        UP_FADE,            // 上に移動しながらフェードで消えて行く
        DOWN_FADE,           // 下に移動しながらフェードで消えて行く
        ZOOM_IN_OUT,        // ズームイン・アウト
    }

    // ============================================
    /*!
     *  @brief  文字列表示の色
     */
    public enum E_FONT_COLOR
    {
        NORMAL = 0,
        DAMAGE,
        DAMAGE_WEAK,
        DAMAGE_RESIST,
        DAMAGE_CRITICAL,
        HEAL,
        STAR,
    }
    // ===========================================================
    // フリーメッセージ
    private class FryMess
    {
        /// <summary>
        /// Messages progress only forward: SETUP, then MOVE, then DELETE.
        /// </summary>
        public E_STATE eState;           // 状態
        public GameObject goMess;        // メッセージオブジェクト
        public E_DRAW_PATTERN ePattern;  // 描画パターン
        public Vector3 vecPosSt;         // 開始位置
        /// <summary>
        /// The end position is filled in update when the message is revealed, based on the pattern
        /// and fDistance.
        /// </summary>
        public Vector3 vecPosEd;         // 終了位置
        public Vector3 vecPos;           // 移動位置
        /// <summary>
        /// fDistance is a movement length for the move patterns but the middle scale value for
        /// ZOOM_IN_OUT.
        /// </summary>
        public float fDistance;          // 距離
        public float fDrawTime;          // 描画時間
        public float fMoveStartTime;     // 移動開始時間
        /// <summary>
        /// Holds an absolute Time.time value, not a duration.
        /// </summary>
        public float fDelayTime;         // 描画までの時間
    }
    // 状態
    private enum E_STATE
    {
        SETUP = 0,
        MOVE,       // 移動
        DELETE,     // 削除
    }
    // ===========================================================

    // 現在画面上に描かれているメッセージリスト
    List<FryMess> listFryMess;
    GameObject goParent;

    /// <summary>
    /// Name of the child object created by setup to hold all messages.
    /// </summary>
    private string HIERARCHY_PARENT_NAME = "FryMess";

    // 色
    private Color[][] colorMess = new Color[][]{
		new Color[]{
			Color.white,
			Color.white,
			Color.black
		},
		new Color[]{
			Color.white,
			new Color(0.75f,0.75f,0.75f),
			new Color(0.25f,0.25f,0.25f)
		},
		new Color[]{
			new Color(1.0f,0.901961f,0.0f),
			new Color(1.0f,0.2f,0.0f),
			new Color(0.392157f,0.117647f,0.0f)
		},
		new Color[]{
			new Color(0.1757813f,0.8789063f,0.8789063f),
			new Color(0.0f,0.234375f,1.0f),
			new Color(0.0f,0.0f,0.5f)
		},
		new Color[]{
			new Color(1.0f,1.0f,0.8f),
			new Color(1.0f,0.9f,0.0f),
			new Color(0.7f,0.558594f,0.085938f)
		},
		new Color[]{
			new Color(0.560784f,1.0f,0.65098f),
			new Color(0.0f,0.670588f,1.0f),
			new Color(0.0f,0.388235f,0.34902f)
		},
		new Color[]{
			new Color(1.0f,0.980392f,0.568627f),
			new Color(0.74902f,1.0f,0.878431f),
			new Color(1.0f,0.470588f,0.0f)
		}
	};


    // コンストラクタ
    public MC_PvpFryMess()
    {
        // listFryMess being null is what makes the full create overload return without doing
        // anything.
        this.listFryMess = new List<FryMess>();
    }

    // ファイナライザ
    ~MC_PvpFryMess()
    {
        // The finalizer only drops the list reference; Text objects are not destroyed here.
        this.listFryMess = null;
    }

    // フリーメッセージの移動処理
    private void _updateMove(FryMess fryMess, float fValue)
    {
        GameObject goMess = fryMess.goMess;
        // x and y are driven toward vecPosEd from the same progress value; z is never changed, so
        // it keeps the start position's z.
        fryMess.vecPos.x = MC_Math.getBezPoint(fryMess.vecPosSt.x, fryMess.vecPosEd.x, fryMess.vecPosEd.x, fValue);
        fryMess.vecPos.y = MC_Math.getBezPoint(fryMess.vecPosSt.y, fryMess.vecPosEd.y, fryMess.vecPosEd.y, fValue);
        goMess.transform.position = fryMess.vecPos;
    }
    // フリーメッセージのフェード処理
    private void _updateFade(FryMess fryMess, float fValue)
    {
        GameObject goMess = fryMess.goMess;
        // Alpha falls linearly with progress: at 0.25 of fDrawTime the text is 0.75 opaque, and at
        // 1.0 it is fully transparent.
        goMess.GetComponent<CanvasGroup>().alpha = 1 - fValue;
    }
    // フリーメッセージのズーム処理
    private void _updateZoom(FryMess fryMess, float fValue)
    {
        GameObject goMess = fryMess.goMess;
        // Scale uses 1 at both ends and fDistance as the middle control value, so fDistance sets
        // how far the text zooms between the two.
        float fScale = MC_Math.getBezPoint(1.0f,
                                            fryMess.fDistance,
                                            1.0f,
                                            fValue);
        // z stays 1 so only the on-screen size changes.
        goMess.transform.localScale = new Vector3(fScale, fScale, 1);
    }

    /// <summary>
    /// Must run before either convenience create overload, which pass this.goParent.
    /// </summary>
    public void setup(GameObject goParent)
    {
        // メッセージ表示用親オブジェクト作成
        this.goParent = GX_ugUtility.createGo(this.HIERARCHY_PARENT_NAME, goParent);
    }


    // 指定ポイントで初期化と同時に色を変更するやつ 遅延付き
    public void create(string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, E_FONT_COLOR eColor, float fDelay = 0.0f)
    {
        // Each row of colorMess matches an E_FONT_COLOR value and gives, in order, the two
        // gradient colours and the outline colour.
        this.create(sMess, goParent, vecWorldPos, ePattern, nDrawTime, nFontSize, fDistance, colorMess[(int)eColor][0], colorMess[(int)eColor][1], colorMess[(int)eColor][2], fDelay);
    }

    // 指定ポイントで初期化と同時に色を変更するやつ
    public void create(string sMess, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, Color colorFont, Color colorLine, float fDelay = 0.0f)
    {
        // Passing colorFont as both gradient colours gives a single solid text colour.
        this.create(sMess, goParent, vecWorldPos, ePattern, nDrawTime, nFontSize, fDistance, colorFont, colorFont, colorLine, fDelay);
    }

    // フリーメッセージ作成関数
    public void create(string sMess, GameObject goParent, Vector3 vecWorldPos, E_DRAW_PATTERN ePattern, float nDrawTime, int nFontSize, float fDistance, Color colorFont1, Color colorFont2, Color colorLine, float fDelay)
    {
        // Once the finalizer has cleared the list, create does nothing.
        if (this.listFryMess == null)
        {
            return;
        }
        FryMess tmpData = new FryMess();
        // The object name is "Fry_" plus the message text, so identical messages produce
        // identically named objects.
        tmpData.goMess = GX_ugUtility.createText("Fry_" + sMess, goParent, (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font"),
                sMess, nFontSize, Color.white, FontStyle.Normal, 0.5f, TextAnchor.MiddleCenter, null, true);
        // Ray判定にかからないように
        tmpData.goMess.GetComponent<UnityEngine.UI.Text>().raycastTarget = false;

        // 色変更スクリプトを入れる
        MC_UguiColorEffect colorEffect = tmpData.goMess.AddComponent<MC_UguiColorEffect>();
        // Both setters are applied to the single component added above.
        colorEffect.setGradationDir(MC_UguiColorEffect.E_DIRECTION.VERTICAL);
        colorEffect.setGradationColor(colorFont1, colorFont2);
        // アウトライン
        tmpData.goMess.AddComponent<UnityEngine.UI.Outline>();
        // The outline has a 1-unit offset in each direction and takes the outline colour chosen by
        // the caller.
        tmpData.goMess.GetComponent<UnityEngine.UI.Outline>().effectDistance = new Vector2(1.0f, 1.0f);
        tmpData.goMess.GetComponent<UnityEngine.UI.Outline>().effectColor = colorLine;
        // レイヤー変更
        tmpData.goMess.AddComponent<Canvas>();
        // The nested Canvas overrides sorting, so the text draws on the "FG" layer at order 2,
        // independent of its parent's order.
        tmpData.goMess.GetComponent<Canvas>().overrideSorting = true;
        tmpData.goMess.GetComponent<Canvas>().sortingLayerName = "FG";
        tmpData.goMess.GetComponent<Canvas>().sortingOrder = 2;
        // サイズを自動調整するフィルター
        tmpData.goMess.AddComponent<UnityEngine.UI.ContentSizeFitter>();
        // Preferred-size fitting sizes the rect to the text, so long strings are not clipped.
        tmpData.goMess.GetComponent<UnityEngine.UI.ContentSizeFitter>().horizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
        tmpData.goMess.GetComponent<UnityEngine.UI.ContentSizeFitter>().verticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize;
        // フェード用
        tmpData.goMess.AddComponent<CanvasGroup>();
        // 指定ポイントに配置して
        tmpData.goMess.transform.position = vecWorldPos;
        // レイヤーも同期
        tmpData.goMess.layer = goParent.layer;
        // 表示前は非表示にしとく
        tmpData.goMess.SetActive(false);

        // 状態
        tmpData.eState = E_STATE.SETUP;
        // 開始位置設定
        tmpData.vecPos = tmpData.vecPosSt = vecWorldPos;
        // 描画パターン設定
        tmpData.ePattern = ePattern;
        // 描画時間設定
        tmpData.fDrawTime = nDrawTime;
        // 距離設定
        tmpData.fDistance = fDistance;

        // 表示開始までの時間
        tmpData.fDelayTime = Time.time + fDelay;

        // メッセージ登録
        this.listFryMess.Add(tmpData);
    }

    // 更新
    public void update()
    {
        // 削除数
        int nCnt = 0;
        // Entries are only modified inside this loop; removal is left to the second loop, because
        // changing a list while foreach runs over it throws.
        foreach (FryMess fryMess in this.listFryMess)
        {
            switch (fryMess.eState)
            {
                case E_STATE.SETUP:
                    // 指定時間が経過したら描画
                    if (fryMess.fDelayTime <= Time.time)
                    {
                        // 移動状態に
                        fryMess.eState = E_STATE.MOVE;
                        // 移動開始時間を決める
                        fryMess.fMoveStartTime = Time.time;
                        // 表示
                        fryMess.goMess.SetActive(true);

                        // 描画パターンから移動位置決定
                        switch (fryMess.ePattern)
                        {
                            case E_DRAW_PATTERN.NORMAL:
                                // 移動位置は初期位置のまま
                                break;
                            case E_DRAW_PATTERN.RANDOM_MOVE:
                                // ランダムな所に移動
                                fryMess.vecPosEd = fryMess.vecPosSt + MC_Math.getPos_fromDirAndDis(MC_BattleMaster.getRandom(0, 359), fryMess.fDistance);
                                break;
                            case E_DRAW_PATTERN.UP_MOVE:
                                // 上に移動
                                fryMess.vecPosEd = fryMess.vecPosSt + MC_Master.setVector(0.0f, fryMess.fDistance, 0.0f);
                                break;
                            case E_DRAW_PATTERN.DOWN_MOVE:
                                // 下に移動
                                fryMess.vecPosEd = fryMess.vecPosSt + MC_Master.setVector(0.0f, -fryMess.fDistance, 0.0f);
                                break;
                            case E_DRAW_PATTERN.UP_FADE:
                                // 上に移動
                                fryMess.vecPosEd = fryMess.vecPosSt + MC_Master.setVector(0.0f, fryMess.fDistance, 0.0f);
                                break;
                            case E_DRAW_PATTERN.DOWN_FADE:
                                // 下に移動
                                fryMess.vecPosEd = fryMess.vecPosSt + MC_Master.setVector(0.0f, -fryMess.fDistance, 0.0f);
                                break;
                            case E_DRAW_PATTERN.ZOOM_IN_OUT:
                                // 移動位置は初期位置のまま
                                break;
                        }
                    }
                    break;
                case E_STATE.MOVE:
                    // Progress is elapsed time over fDrawTime: with fDrawTime 2 and 1 s elapsed,
                    // fValue1 is 0.5, and the message ends once fValue1 reaches 1.
                    float fValue1 = (Time.time - fryMess.fMoveStartTime) / fryMess.fDrawTime;

                    // 描画パターン更新
                    switch (fryMess.ePattern)
                    {
                        case E_DRAW_PATTERN.NORMAL:
                            // 移動位置は初期位置のまま
                            break;
                        case E_DRAW_PATTERN.RANDOM_MOVE:
                        case E_DRAW_PATTERN.UP_MOVE:            // 上に移動しながら
                        case E_DRAW_PATTERN.DOWN_MOVE:          // 下に移動しながら
                            this._updateMove(fryMess, fValue1);
                            break;
                        case E_DRAW_PATTERN.UP_FADE:            // 上に移動しながらフェードで消えて行く
                        case E_DRAW_PATTERN.DOWN_FADE:          // 下に移動しながらフェードで消えて行く
                            this._updateMove(fryMess, fValue1);
                            this._updateFade(fryMess, fValue1);
                            break;
                        case E_DRAW_PATTERN.ZOOM_IN_OUT:
                            this._updateZoom(fryMess, fValue1);
                            break;
                    }
                    
                    // 終了位置になると終了状態に
                    if (1.0f <= fValue1)
                    {
                        // 非表示
                        fryMess.goMess.SetActive(false);
                        // 終了状態へ
                        fryMess.eState = E_STATE.DELETE;
                    }
                    break;
                case E_STATE.DELETE:
                    // DELETE entries are destroyed here and counted, so the removal pass below can
                    // be skipped when the count is zero.
                    GameObject.Destroy(fryMess.goMess);
                    ++nCnt;
                    break;
            }
        }

        //　終了状態になったメッセージをリストから破棄
        if (nCnt == 0)
        {
            return;
        }
        // Only the first DELETE entry is removed per call; the break is needed because Remove
        // inside foreach would invalidate the enumerator, and the others go on later calls.
        foreach (FryMess fryMess in this.listFryMess)
        {
            if (fryMess.eState == E_STATE.DELETE)
            {
                this.listFryMess.Remove(fryMess);
                break;
            }
        }
    }
}
