/*
 * A base for UI pages that keeps a phase value and a list of UI part objects, each of which must
 * carry an MC_DrawStyle component. drawParts and hideParts only request a change, from NONE to
 * ACT_IN or from DRAW to ACT_OUT. A subclass's own frame loop then calls updateActIn or
 * updateActOut to start the part animations and move the phase on. drawNatural and hideNatural
 * switch the parts at once, with no animation. isPartsAnimComplete lets callers poll until every
 * active part has finished animating.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PageBaseクラス
/// </summary>
public class PageBase : MonoBehaviour
{
    /// <summary>
    /// フェーズ内容
    /// </summary>
    protected enum E_PHASE
    {
        /// <summary>何もない状態</summary>
        NONE,
        /// <summary>通信接続中</summary>
        CONNECTING,
        /// <summary>何か操作を待っている状態</summary>
        WAIT,
        /// <summary>アクションイン</summary>
        ACT_IN,
        /// <summary>描画</summary>
        DRAW,
        /// <summary>アクションアウト</summary>
        ACT_OUT,
        /// <summary>隠れた</summary>
        HIDE,
    }
    /// <summary>キー</summary>
    public string keyName { get { return GetType().Name; } }

    /// <summary>
    /// The current phase, serialized so it shows in the Inspector; subclasses read and advance it
    /// each frame.
    /// </summary>
    [SerializeField, ReadOnly]
    protected E_PHASE ePhase;
    /// <summary>UIパーツリスト</summary>
    protected List<GameObject> listUiParts;
    /// <summary>
    /// Holds the Home component of the scene object named "Home"; it stays null when no such object
    /// exists.
    /// </summary>
    protected Home age;

    private void Awake()
    {
        listUiParts = new List<GameObject>();
        // Renames the GameObject to the runtime class name, so a TalkMenu component's object
        // becomes "TalkMenu".
        name = keyName;
        if(GameObject.Find("Home"))
        {
            age = GameObject.Find("Home").GetComponent<Home>();
	    }
        ePhase = E_PHASE.NONE;
    }
    // Use this for initialization
    void Start ()
    {
    }
	
	/// <summary>デストラクタ</summary>
    private void OnDestroy()
    {
    }


    /// <summary>
    /// パーツ生成
    /// </summary>
    /// <param name="goParts">パーツ</param>
    protected void addParts(GameObject goParts)
    {
        // Parts added before the list exists are dropped, not queued.
        if (null == listUiParts) { return; }
        listUiParts.Add(goParts);
    }

    /// <summary>
    /// パーツアクションイン
    /// </summary>
    protected void updateActIn()
    {
        if (null == listUiParts) { return; }
        for (int Li = 0; Li < listUiParts.Count; ++Li)
        {
            // GetComponent returns null when the component is missing, so every registered part
            // must carry MC_DrawStyle or this call throws.
            listUiParts[Li].GetComponent<MC_DrawStyle>().startActIn();
        }
        // The phase becomes DRAW as soon as the animations start, not when they end; use
        // isPartsAnimComplete to wait for them.
        ePhase = E_PHASE.DRAW;
	}

    /// <summary>
    /// パーツアクションアウト
    /// </summary>
    protected void updateActOut()
    {
        if (null == listUiParts) { return; }
        // Parts are hidden in reverse order of registration. Destroyed entries compare equal to
        // null in Unity and are skipped.
        for (int Li = listUiParts.Count - 1; 0 <= Li; --Li)
        {
            if (null != listUiParts[Li])
            {
                listUiParts[Li].GetComponent<MC_DrawStyle>().startActOut();
            }
        }
        ePhase = E_PHASE.HIDE;
    }

    /// <summary>パラムセッタ</summary>
    /// <param name="dicParam">パラム</param>
    public virtual void setParam(Dictionary<string, object> dicParam)
    {

    }

    /// <summary>パーツ描画</summary>
    public void drawParts()
    {
        // This only acts from NONE, so a repeat call while the page is drawing or hiding is
        // ignored.
        if (E_PHASE.NONE != ePhase) { return; }
        ePhase = E_PHASE.ACT_IN;
    }
    /// <summary>パーツの隠し</summary>
    public virtual void hideParts()
    {
        // Hiding only starts from DRAW, so a call during ACT_IN or HIDE does nothing.
        if (E_PHASE.DRAW != ePhase) { return; }
        ePhase = E_PHASE.ACT_OUT;
    }
    /// <summary>パーツ描画</summary>
    public void drawNatural()
    {
        if (null == listUiParts) { return; }
        for (int Li = 0; Li < listUiParts.Count; ++Li)
        {
            listUiParts[Li].GetComponent<MC_DrawStyle>().draw();
        }
		ePhase = E_PHASE.DRAW;
	}
    /// <summary>パーツ非表示</summary>
    public void hideNatural()
    {
        if (null == listUiParts) { return; }
        for (int Li = 0; Li < listUiParts.Count; ++Li)
        {
            listUiParts[Li].GetComponent<MC_DrawStyle>().hide();
        }
        ePhase = E_PHASE.HIDE;
    }

    /// <summary>終了しているかどうか</summary>
    /// <returns></returns>
    public bool isEndComplete()
    {
        return E_PHASE.NONE == ePhase;
    }
    /// <summary>パーツのアニメーションが終了しているかどうか</summary>
    /// <returns></returns>
    public bool isPartsAnimComplete()
    {
        // A missing list reports false, while an empty list reports true.
        if (null == listUiParts) { return false; }
        foreach (GameObject currentObject in listUiParts) {
            if (null != currentObject)
            {
                // Inactive parts are ignored, so a disabled part never blocks completion.
                if (currentObject.activeInHierarchy && currentObject.GetComponent<MC_DrawStyle>().isDrawAnim())
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>描画中かどうか</summary>
    /// <returns></returns>
    public bool isDraw()
    {
        return ePhase == E_PHASE.DRAW;
    }
}
