/*
 * Runs a small per-frame phase machine for a panel. When the panel is enabled it asks the shared
 * MC_Loading fader to fade in, polls isFade until the fade ends, and then idles in WAIT. In
 * FADE_OUT it waits for the fade to finish, deactivates this object and starts a new fade-in.
 */
using UnityEngine;

public class CacheClear : MonoBehaviour
{
	//======================================================
	// 内部enum　宣言
	//======================================================
	enum E_PHASE
	{
		START = 0,
		WAIT,
		FADE_IN,
		FADE_OUT,
	}
	
	//======================================================
	// メンバ変数　宣言
	//======================================================
 
 	// フェーズ
	private E_PHASE ePhase;
	
	//--------------------------------------------------------------
	// @brief コンストラクタ
	//--------------------------------------------------------------
	public CacheClear()
	{
	}

    //--------------------------------------------------------------
    // @brief OnEnable
    //--------------------------------------------------------------
    void OnEnable () 
    {
        // 初期フェーズはスタート
        ePhase = E_PHASE.START;
    }

	//--------------------------------------------------------------
    // @brief Update
    //--------------------------------------------------------------
    void Update ()
    {
	    // Each case does at most one step per frame, so START calls startFadeIn only once and
	    // later frames poll the fade in FADE_IN.
	    switch (ePhase)
	    {
	    // 開始
        case E_PHASE.START:
            MC_Loading.getInstance.startFadeIn();
            ePhase = E_PHASE.FADE_IN;
            break;
	    // 待機中
        case E_PHASE.WAIT:
            break;
            
        case E_PHASE.FADE_IN:
            updateFadeIn();
            break;
        case E_PHASE.FADE_OUT:
            updateFadeOut();
            break;
	    default:
            break;
        }
    }
    
    //--------------------------------------------------------------
    // @brief 更新
    //--------------------------------------------------------------
    void updateFadeIn ()
    {
        // While isFade is true the phase stays unchanged, so this check repeats on the next frame.
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }
        
        ePhase = E_PHASE.WAIT;
	}
        
    //--------------------------------------------------------------
    // @brief 更新
    //--------------------------------------------------------------
    void updateFadeOut ()
    {
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }

        // Deactivating the object stops Update. If it is enabled again, OnEnable resets ePhase to
        // START and the cycle restarts from the fade-in.
        gameObject.SetActive(false);
        // The fade-in starts after SetActive(false), and since this object no longer updates,
        // nothing here waits for it.
        MC_Loading.getInstance.startFadeIn();
	}
}
