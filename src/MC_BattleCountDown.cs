/*
 * Wraps the battle countdown animation. setup instantiates the prefab from the battle_prefabs
 * bundle, keeps an Animator for triggers, puts sprites on the TELOP sorting layer, adds
 * MC_QuestAnimEvent to the number bubble, and parents it hidden under Battle_UI. draw shows and
 * starts it, pause and play set the speed of every Animator in it, and hide turns it off. bPlay is
 * set by play and cleared only by hide, so isPlay stays true while paused. setup must run before
 * any other method.
 */
using UnityEngine;

//==============================================================================
// @brief   カウントダウンクラス
//==============================================================================
public class MC_BattleCountDown
{
    #region 公開定数
    /// <summary>
    /// Trigger names passed to setAnim for the card-selection stages of the countdown.
    /// </summary>
    public const string SELECT_SECOND_CARD   = "CardSet02";         // カード2枚目選択
    public const string SELECT_LAST_CARD     = "CardSet03";         // カード3枚目選択
    public const string SKIP_SECOUND_CARD    = "CardSetHalfway";    // 2枚目を飛ばしてカードを3枚目を選択
    #endregion

    #region params
    private Quest       cQuest;
    private GameObject  goCountDown;
    private Animator    animCountDown;
    private bool        bPlay;

    #endregion

    //--------------------------------------
    // 初期化
    //--------------------------------------
    public void setup()
    {
        // AssetBundleからロード
        cQuest  = GameObject.Find("Quest").GetComponent<Quest>();

        goCountDown  = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("battle_prefabs").LoadAsset("Countdown_Animation"));
        // animCountDown keeps an Animator found in the prefab, and the delegate returns false once
        // one is held; setAnim fires triggers on it, while getAnimTime reads the Bubble's own
        // Animator.
        MC_Master.actAllGameObject(goCountDown, delegate(GameObject go)
            {
                if (go.GetComponent<Animator>())
                {
                    animCountDown = go.GetComponent<Animator>();
                }

                if (null != animCountDown) return false;
                return true ;
            }
            ,true
        );
        MC_Master.setMaterial_Shader(goCountDown, 9, delegate(GameObject go)
            {
                if (go.GetComponent<SpriteRenderer>())
                {
                    go.GetComponent<SpriteRenderer>().sortingLayerName = "TELOP";
                }

                return true;
            }
        );

        // This path must exist in the prefab; otherwise Find returns null and accessing gameObject
        // throws.
        goCountDown.transform.Find( "Position_Size/Object/Number/Bubble" ).gameObject.AddComponent<MC_QuestAnimEvent>();

        goCountDown.transform.localScale = new Vector3(cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap, cQuest.fGraohucScaleGap);
        goCountDown.transform.SetParent(GameObject.Find( "Battle_UI" ).transform);
        goCountDown.SetActive(false);

        bPlay   = false ;
    }

    //--------------------------------------
    // 表示
    //--------------------------------------
    public void draw()
	{
        // A repeat call on a visible countdown returns early, so it neither restarts the countdown
        // nor resumes a paused one.
        if (goCountDown.activeInHierarchy)
        {
            return;
        }
        goCountDown.SetActive(true);
        play();
    }

    //--------------------------------------
    // 非表示
    //--------------------------------------
    public void hide()
	{
        goCountDown.SetActive(false);
        bPlay = false;
    }

    //--------------------------------------
    // アニメーションセット
    //--------------------------------------
    public void setAnim(string sAnim)
	{
        animCountDown.SetTrigger(sAnim);
    }

    //--------------------------------------
    // アニメーションポーズ
    //--------------------------------------
    public void pause()
	{
        // Does nothing while hidden, and pausing leaves bPlay unchanged.
        if (!goCountDown.activeInHierarchy)
        {
            return;
        }

        MC_Master.actAllGameObject(goCountDown, delegate(GameObject go)
            {
                if (go.GetComponent<Animator>())
                {
                    go.GetComponent<Animator>().speed = 0.0f;
                }

                return true;
            }
            ,true
        );
    }

    //--------------------------------------
    // アニメーションスタート
    //--------------------------------------
    public void play()
	{
        // Does nothing while hidden, so bPlay becomes true only for a visible countdown.
        if (!goCountDown.activeInHierarchy)
        {
            return;
        }

        MC_Master.actAllGameObject(goCountDown, delegate(GameObject go)
            {
                if (go.GetComponent<Animator>())
                {
                    go.GetComponent<Animator>().speed = 1.0f;
                }

                return true;
            }
            ,true
        );

        bPlay   = true;
    }

    //--------------------------------------
    // 再生中かどうか
    //--------------------------------------
    public bool isPlay()
	{
        return bPlay;
    }

    //-----------------------
    // @brief アニメ時間取得
    //-----------------------
    public float getAnimTime()
    {
        // Normalized time of the bubble's current state on layer 0: the integer part counts
        // completed loops and the fraction is progress through the current one.
        return goCountDown.transform.Find("Position_Size/Object/Number/Bubble").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime;
    }
};
