/*
 * Drives a form with a user ID field and a password field through a per-frame phase machine.
 * OnEnable finds both InputFields by object name, clears them and the cached strings, and starts
 * in START, which triggers a fade-in through MC_Loading and then waits in WAIT. End-edit events
 * copy field text into the cached strings. The OK and Cancel handlers only play a sound and set a
 * phase, leaving the work to the next Update. On OK the cached ID is compared with MC_Config's
 * sUserId and the password with DEBUG_PASS. A match fades out and deactivates the panel, and a
 * mismatch opens an error window and returns to WAIT.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Inheriting : MonoBehaviour
{
	//======================================================
	// 内部enum　宣言
	//======================================================
	enum E_PHASE
	{
		START = 0,
		WAIT,
		CANCEL,
		END_EDIT,
		FADE_IN,
		FADE_OUT,
	}
	
	//======================================================
	// メンバ変数　宣言
	//======================================================
 
 	// フェーズ
	private E_PHASE ePhase;
	
    //--------------------------------------------------------------
    // @brief ユーザーIDを入力するフィールド
    //--------------------------------------------------------------
	private GameObject goUserIdField;
	
    //--------------------------------------------------------------
    // @brief パスワードを入力するフィールド
    //--------------------------------------------------------------
	private GameObject goPasswordField;
	
    //--------------------------------------------------------------
    // @brief 入力されたユーザーID
    //--------------------------------------------------------------
	private string sInputedUserId;

    //--------------------------------------------------------------
    // @brief 入力されたパスワード
    //--------------------------------------------------------------
	private string sInputedPassword;

	//--------------------------------------------------------------
	// @brief デバッグ用のパスワード
	//--------------------------------------------------------------
	private readonly string DEBUG_PASS = "pass";
	
	//--------------------------------------------------------------
	// @brief コンストラクタ
	//--------------------------------------------------------------
	public Inheriting()
	{
	}

    //--------------------------------------------------------------
    // @brief OnEnable
    //--------------------------------------------------------------
    void OnEnable () 
    {
        // 初期フェーズはスタート
        ePhase = E_PHASE.START;
        
        // フィールドを取得
        goUserIdField = GameObject.Find("UserIdField");
        // GameObject.Find only returns active objects with that exact name. If either field is not
        // found, the GetComponent calls below throw on the null reference.
        goPasswordField = GameObject.Find("PasswordField");

        // 変数の初期化
        sInputedUserId = string.Empty;
        // Resetting to empty keeps the Equals calls in the check methods from running on null when
        // OK is pressed before any field has been edited.
        sInputedPassword = string.Empty;
        
   	    // Inputフィールドの初期化
        goUserIdField.GetComponent<InputField>().text = string.Empty;
        // The visible InputField text is cleared too, so it matches the cleared cached values
        // every time the panel is re-enabled.
        goPasswordField.GetComponent<InputField>().text = string.Empty;
    }

	//--------------------------------------------------------------
    // @brief Update
    //--------------------------------------------------------------
    void Update () 
    {
	    // OK and Cancel only set END_EDIT or CANCEL, and the matching case here does the actual
	    // work on the next frame.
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
	    // 入力終了したとき
        case E_PHASE.END_EDIT:
            // UserIdとPasswordが間違っていなかったら、フェードアウト
            if(isCorrectUserId() && isCorrectPassword())
            {
                // Both checks must pass. Because && short-circuits, a wrong user ID skips the
                // password check and its logging.
                MC_Loading.getInstance.startFadeOut();
                ePhase = E_PHASE.FADE_OUT;
            }
            // 間違っていたらエラーダイアログを出す
            else
            {
                // After the error window opens, the phase goes back to WAIT. The cached values are
                // kept, so the user can correct one field and press OK again.
                openErrorDialog();
                ePhase = E_PHASE.WAIT;
            }
            break;
	    // キャンセル
        case E_PHASE.CANCEL:
            // Cancel skips validation and takes the same fade-out path as a successful entry.
            MC_Loading.getInstance.startFadeOut();
            ePhase = E_PHASE.FADE_OUT;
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
        // Stays in FADE_OUT until MC_Loading reports that the fade has ended.
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }

        // Once the panel deactivates itself, Update stops. Re-enabling it runs OnEnable again,
        // which clears the form and restarts at START.
        gameObject.SetActive(false);
        MC_Loading.getInstance.startFadeIn();
	}
	
	//--------------------------------------------------------------
	// @brief 入力されたユーザーIDが正しいか
	//--------------------------------------------------------------
	private bool isCorrectUserId()
	{
        // string.Equals here is an exact, case-sensitive ordinal comparison. A mismatch writes a
        // log line and returns false.
        if(!sInputedUserId.Equals(MC_Config.getInstance.sUserId))
        {
            Debug.Log("UserIdが間違っています。");
            return false;
        }
        return true;
	}
	
	//--------------------------------------------------------------
	// @brief 入力されたパスワードが正しいか
	//--------------------------------------------------------------
	private bool isCorrectPassword()
	{
        // The password is compared with the DEBUG_PASS field, not with a value from MC_Config.
        if(!sInputedPassword.Equals(DEBUG_PASS))
        {
            return false;
        }
        return true;
	}
	
	//--------------------------------------------------------------
	// @brief エラーダイアログを出現
	//--------------------------------------------------------------
	private void openErrorDialog()
	{
        // メッセージ
        Dictionary<string, string> dictWindow = new Dictionary<string, string>();
        // The message goes to the window manager in the dictionary under KEY_MESSAGE, together
        // with CHANGE mode, the prefab name and folder, and four null arguments.
        string sMessage = "引継ぎコード または パスワードが\n間違っているか、有効期限が切れて"
            + "\nいます。";
        dictWindow.Add(MC_WindowMng.KEY_MESSAGE, sMessage);

        // ウィンドウの表示
        MC_WindowMng.getInstance.addLoadPrefab
        (
        	MC_WindowMng.E_ADD_MODE.CHANGE       // 表示はすぐさま
            , "Win_InheritingError"                          // プレハブ名
            , "Graphics/Common/Prefab/"         // ファイルパス
            , dictWindow                        // dictionaryを渡す
            , null
            , null
            , null
            , null
        );
	}
	
	//======================================================
	// ボタンのイベント
	//======================================================

    //--------------------------------------------------------------
    // @brief ユーザーIDフィールドを編集した時に呼ばれる。
    //------------------------------
	public void onEndInputUserId()
	{
	    // Called from the field's end-edit event. Only the text at that moment is cached, so text
	    // typed without ending the edit is not what validation sees.
	    sInputedUserId = goUserIdField.GetComponent<InputField>().text;
	    // The log includes the entered ID value.
	    Debug.Log(sInputedUserId + "が入力されました。");
	}
	
    //--------------------------------------------------------------
    // @brief パスワードフィールドを編集した時に呼ばれる。
    //------------------------------
	public void onEndInputPassword()
	{
	    // Same caching rule as the ID handler, but the log line leaves out the value.
	    sInputedPassword = goPasswordField.GetComponent<InputField>().text;
	    Debug.Log("パスワードが入力されました。");
	}
	
    //--------------------------------------------------------------
    // @brief キャンセルボタンを押したときに呼ばれる。
    //--------------------------------------------------------------
    public void onTapCancelButton()
    {
        // sound 
        MC_Sound.getInstance.loadPlaySE("ClickSound_Cancel", string.Empty);

        // Only sets the phase. Update starts the fade-out on the next frame.
        ePhase = E_PHASE.CANCEL;
    }

    //--------------------------------------------------------------
    // @brief OKボタンを押したときに呼ばれる。
    //--------------------------------------------------------------
    public void onTapOkButton()
    {
        // sound 
        MC_Sound.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

        // END_EDIT makes the next Update validate the values cached by the end-edit handlers.
        ePhase = E_PHASE.END_EDIT;
    }
}
