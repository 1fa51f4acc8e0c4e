/*
 * Plain class, not a MonoBehaviour, holding a phase that the owner drives by calling init and then
 * update. Every case in update is empty and nothing here changes ePhase, so update only reads the
 * field.
 */
using UnityEngine;

// シーン遷移時の待機時間をごまかすためのサンプル
public class Loading
{
	//======================================================
	// 内部enum　宣言
	//======================================================
	enum E_PHASE
	{
	    WAIT = 0,
	    LOADING,
	    FADE_IN,
	    FADE_OUT,
	}
	
	//======================================================
	// メンバ変数　宣言
	//======================================================
 
 	// フェーズ
	private E_PHASE ePhase;

    //--------------------------------------------------------------
    // @brief 初期化
    //--------------------------------------------------------------
    public void init ()
    {
        // WAIT is 0, so the field already holds WAIT by default; init sets it explicitly for
        // reuse.
        ePhase = E_PHASE.WAIT;
    }

    //--------------------------------------------------------------
    // @brief 更新
    //--------------------------------------------------------------
    public void update ()
    {
        switch (ePhase)
        {
        case E_PHASE.WAIT:
            break;
        case E_PHASE.LOADING:
            break;
        case E_PHASE.FADE_IN:
            break;
        case E_PHASE.FADE_OUT:
            break;
        default:
            break;
        }
	}
}
