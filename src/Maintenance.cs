/*
 * Maintenance screen panel. On Start it fills the message text and, if start and end dates were
 * saved in PlayerPrefs, shows the end date and deletes both keys. Update runs the same fade phases
 * as the other panels. The retry button plays a sound and registers and requests a
 * maintenance-check API call through MC_ApiMng. Its callback reads the result code from
 * MC_GameData: if the server still reports maintenance it refreshes the texts, and otherwise it
 * opens a one-button window. Clicking that window clears the dates, closes the window and changes
 * to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Maintenance : MonoBehaviour
{
	//======================================================
	// 内部enum　宣言
	//======================================================
	enum E_PHASE
	{
		START = 0,
		WAIT,
		UPDATE,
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
	public Maintenance()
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
    // @brief Start
    //--------------------------------------------------------------
    void Start () 
    {
        // Start runs once per object lifetime, unlike OnEnable, so the texts are filled on first
        // activation. Later refreshes come from the API callback.
        SetDateMessage();
	}

	//--------------------------------------------------------------
    // @brief Update
    //--------------------------------------------------------------
    void Update ()
    {
	    // UPDATE starts a fade-out and hands over to FADE_OUT, which later deactivates the panel.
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
        case E_PHASE.UPDATE:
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
        
        // Reached only after isFade turns false, so WAIT begins once the fade-in has finished.
        ePhase = E_PHASE.WAIT;
	}
        
    //--------------------------------------------------------------
    // @brief 更新
    //--------------------------------------------------------------
    void updateFadeOut ()
    {
        // Stays in FADE_OUT while the fade is still running.
        if (MC_Loading.getInstance.isFade())
        {
            return ;
        }

        // Deactivation stops Update for this panel before the new fade-in starts.
        gameObject.SetActive(false);
        MC_Loading.getInstance.startFadeIn();
	}

    //--------------------------------------------------------------
    // @brief 再接続ボタンを押したときに呼ばれる。
    //--------------------------------------------------------------
    public void onTapUpdateButton()
    {
        // sound 
        MC_Sound.getInstance.loadPlaySE("ClickSound_OK", string.Empty);

        // Apiコール
        string apiName = System.DateTime.Now.ToString();
        // The key is "CheckMaintenanceAPI " plus the current time as text, and the same key is
        // passed to both createApi and request. Two presses within the same second produce the
        // same key.
        StartAppAPI api = new StartAppAPI(_onCheckMaintenanceAPI);
        MC_ApiMng.getInstance.createApi("CheckMaintenanceAPI " + apiName, api);
        MC_ApiMng.getInstance.request("CheckMaintenanceAPI " + apiName);
    }
    
    //--------------------------------------------------------------
    // @brief 日時テキストを更新する
    //--------------------------------------------------------------
    private void SetDateMessage()
    {
        // メンテナンスの文字を設定
        if(MC_GameMaster.getInstance.sMaintenanceWord != string.Empty)
        {
            // A non-empty maintenance word from MC_GameMaster replaces the built-in default
            // message.
            gameObject.transform.Find("MaintenanceMessage").gameObject.GetComponent<Text>().text = MC_GameMaster.getInstance.sMaintenanceWord;
        }
        else
        {
            // Default message used when MC_GameMaster has no maintenance word set.
            gameObject.transform.Find("MaintenanceMessage").gameObject.GetComponent<Text>().text = "ただいまメンテナンスのため、\n一部サービスを休止させて頂きます。\n"
                                                                                   + "お客様にはご不便をおかけ致しますが、\n何卒ご理解頂きますようお願い申し上げます。";
        }
        
        // 日時
        string startDate = PlayerPrefs.GetString("StartDate", string.Empty);
        // Both keys default to empty, so the date block appears only when both values were stored.
        string endDate = PlayerPrefs.GetString("EndDate", string.Empty);
        
        // 日付が保存されているかどうか
        if(startDate != string.Empty && endDate != string.Empty)
        {
            // Only the end date is displayed. The start date is used only in the presence check.
            gameObject.transform.Find("DateMessage").gameObject.GetComponent<Text>().text = "終了予定時刻\n" + endDate;
            // プレイヤープレファスから削除
            PlayerPrefs.DeleteKey("StartDate");
            PlayerPrefs.DeleteKey("EndDate");
            // The keys are deleted right after display, so the dates show once. A later call from
            // the API callback hides the date objects unless the keys were stored again in the
            // meantime.
            PlayerPrefs.Save();
            
            // オブジェクトをアクティブに
            gameObject.transform.Find("DateMessage").gameObject.SetActive(true);
            gameObject.transform.Find("AttentionMessage").gameObject.SetActive(true);
        }
        else
        {
            // 日付が保存されていない場合は非表示にする
            gameObject.transform.Find("DateMessage").gameObject.SetActive(false);
            // With no saved dates, both the date text and the attention text are hidden.
            gameObject.transform.Find("AttentionMessage").gameObject.SetActive(false);
        }
    }

    //=========================================================================
    // @brief IPへのAPIのコールバック
    // 未ログインで使用するので引数を渡さない/渡すようにしてもどっちでも特にデメリットはない
    private void _onCheckMaintenanceAPI(bool bConnect)
    {
        // On a failed connection the callback returns and the screen is left unchanged.
        if(!bConnect)
        {
            return ;
        }

        // エラーハンドル
        MC_ApiMng.E_SERVER_ERROR eServerError = (MC_ApiMng.E_SERVER_ERROR)MC_GameData.getInstance.cResult.CODE;

        // メンテナンス、緊急メンテナンス
        if(eServerError == MC_ApiMng.E_SERVER_ERROR.MAINTENANCE
           || eServerError == MC_ApiMng.E_SERVER_ERROR.EMERGENCY_MAINTENANCE)
        {
            // The numeric result code is cast to E_SERVER_ERROR. Normal or emergency maintenance
            // keeps the user here and re-runs SetDateMessage to pick up a new word or dates.
            SetDateMessage();
            return;
        }
        // それ以外
        else
        {
            // ダイアログに渡すものを設定
            Dictionary<string, string> dictWindow = new Dictionary<string, string>();
            // Any other code, including success, is treated as maintenance having ended. It opens
            // the end-of-maintenance window with an empty title.
            dictWindow.Add(MC_WindowMng.KEY_TITLE, string.Empty);
            dictWindow.Add(MC_WindowMng.KEY_MESSAGE, MC_CommonText.getInstance.Get("Maintenance_End_DialogMessage"));
            // The window is created with the name Win_MaintenanceEnd, the same string
            // onWindowClick switches on, and onWindowClick is passed as its click callback.
            dictWindow.Add(MC_WindowMng.KEY_C_BTN, MC_CommonText.getInstance.Get("OK"));
            // ウィンドウの表示
            MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_MaintenanceEnd", dictWindow, MC_WindowMng.E_BTN_TYPE.ONE,
                                                     0, null, null, onWindowClick , null);
        }

        //=========================================================================
    }
        
    //--------------------------------------------------------------
    // @brief ウィンドウのクリック時のコールバック関数。
    // @param [in] go クリックされたオブジェクト。
    //--------------------------------------------------------------
    public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
    {
        // Dispatches on the clicked object's name, and any other name is ignored.
        switch (go.name)
        {
        case "Win_MaintenanceEnd":
            // sound 
            MC_Sound.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
            
            // 日付をクリア
            PlayerPrefs.DeleteKey("StartDate");
            PlayerPrefs.DeleteKey("EndDate");
            // The dates are deleted again before leaving, so no stale end date appears on a later
            // maintenance screen.
            PlayerPrefs.Save();

            // ウィンドウを閉じる
            MC_WindowMng.getInstance.closeWindow();

            // タイトルに移動
            MC_GameMain.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
            break;
        default:
            break;
        }
    }
    
	//--------------------------------------------------------------
	// @brief 設定されたツイッターのURLを開く
	//--------------------------------------------------------------
	public void onTwitterBtnClick()
	{
	    // Opens whatever URL MC_CommonSetting returns for the TWITTER_URL key, using Unity's
	    // Application.OpenURL.
	    Application.OpenURL(MC_CommonSetting.getInstance.Get("TWITTER_URL"));
	}
}
