/*
 * Shows the result of a player-versus-player match as a page driven by a phase machine inherited
 * from PvpPageBase. Start enters SETUP, which loads the match status, opponents and friends from
 * local data, fills the result and reward widgets and starts a fade-in. ACT_IN waits for the fade
 * and then idles in DRAW. From DRAW, the end button either fades out directly or offers a friend
 * request to the opponent, and every path ends in _gotoFadeOut. ACT_OUT then waits for the fade,
 * and HIDE switches the scene to HOME.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 対人戦リザルト.
/// </summary>
public class PvpResult : PvpPageBase {
    /// <summary>
    /// 初期化です.
    /// </summary>
    private void Start()
    {
        // ePhase and cPvp come from PvpPageBase; Update does the real setup on its first frame.
        ePhase = E_PHASE.SETUP;
    }

    /// <summary>
    /// 後始末です.
    /// </summary>
    private void OnDestroy()
    {
    }

    /// <summary>
    /// 更新です.
    /// </summary>
    void Update()
    {
        // Each phase has one handler, called once per frame.
        switch( ePhase ){
        case E_PHASE.SETUP:
            _updateSetup();
            break;
        case E_PHASE.WAIT:
            _updateWait();
            break;
        case E_PHASE.ACT_IN:
            _updateActIn();
            break;
        case E_PHASE.DRAW:
            _updateDraw();
            break;
        case E_PHASE.ACT_OUT:
            _updateActOut();
            break;
        case E_PHASE.HIDE:
            // While in HIDE, setNextScene is called every frame.
            _updateHode();
            break;
        }
    }

    // Updateの処理まとめ
    void _updateSetup()
    {
        // The edit button stays visible only when IS_EDIT is nonzero and the V_0_0_60 version
        // check passes.
        if( Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.IS_EDIT == 0
            || !MC_Master.isVarsion( MC_Master.E_VERSION.V_0_0_60 ) )
        {
            this.transform.Find( "EditButton" ).gameObject.SetActive( false );
        }

        // Ver0.0.60フラグ確認
        if (!MC_Master.isVarsion(MC_Master.E_VERSION.V_0_0_60))
        {
            this.transform.Find( "LogButton" ).gameObject.SetActive( false );        //ログボタンを消します
        }

        // Takes element [0] of the loaded status records, so at least one must be stored locally.
        Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.copy(
            Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0] );

        // The opponent and friend lists are loaded only when empty, so entries already in memory
        // are not added twice.
        if( Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent.Count == 0 )
        {
           Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent.AddRange(
                    Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_PVP_OPPENENT>(null,
                                    MC_LocalData.E_CONDITION.AND) );
        }
        if( Singleton<MC_GameData>.getInstance.listL_Friend.Count == 0 )
        {
           Singleton<MC_GameData>.getInstance.listL_Friend.AddRange(
                    Singleton<MC_LocalData>.getInstance.loadData<L_FRIEND>(null,
                                    MC_LocalData.E_CONDITION.AND) );
        }

        // 対戦相手取得
        L_TEMP_PVP_OPPENENT cL_TempPvpOppenent = null;
        // If several opponents share the player ID, the last match wins. The code below reads this
        // record's fields directly, so setup relies on finding one.
        for( int ii = 0; ii < Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent.Count; ii++ )
        {
            if( Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[ii].USER_ID
                    != Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.PLAYER_ID ) continue;
            cL_TempPvpOppenent = Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[ii];
        }

        // チェンジ
        cPvp.goCanvasBg.transform.Find("Bg").GetComponent<Image>().sprite
                = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpBackground", string.Empty );

        this.transform.Find("Title").GetComponent<Image>().sprite
                = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "title_img.png" );
        this.transform.Find("Result/Base").GetComponent<Image>().sprite
                = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "main_bg.png" );
        this.transform.Find("Result/Label").GetComponent<Image>().sprite
                = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "result_title.png" );
        // The enum value of eIssie indexes MESS_ISSUE to fill the result word in the sentence.
        this.transform.Find("Result/Issue").GetComponent<Text>().text
                = string.Format( "{0}さんに{1}ました"
                    , cL_TempPvpOppenent.FRIEND_NAME, MC_PvPDef.MESS_ISSUE[(int)cPvp.eIssie] );

        // Only a win fills the reward frame; a loss hides it entirely.
        if( cPvp.eIssie == MC_PvPDef.E_ISSUE_STATE.WIN )
        {
            this.transform.Find("Result/Issue_image").GetComponent<Image>().sprite
                    = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "result_win.png" );

            this.transform.Find("Reward/Base").GetComponent<Image>().sprite
                    = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "main_bg.png" );
            this.transform.Find("Reward/Label").GetComponent<Image>().sprite
                    = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "result_item.png" );
            this.transform.Find("Reward/ItemSprite").GetComponent<MC_ImageLoader>().setup_assetBundle(
                    0,
                    cL_TempPvpOppenent.WIN_ITEM_ASSET_PATH, cL_TempPvpOppenent.WIN_ITEM_ASSET_NAME );
            this.transform.Find("Reward/Text").GetComponent<Text>().text
                    = cL_TempPvpOppenent.WIN_ITEM_NUM;
            this.transform.Find("Reward/Caution").GetComponent<Text>().text
                    = @"※報酬は直接付与されます";

            // 属性が設定されていたら属性アイコンも変更します
            if( 0 <= cL_TempPvpOppenent.WIN_CARD_ATTRIBUTE_TYPE )
            {            
                // The attribute icon is added only for a type of 0 or more; a negative value
                // leaves the reward sprite plain.
                MC_Master.createAttributeIcon( cL_TempPvpOppenent.WIN_CARD_ATTRIBUTE_TYPE, "s"
                            , this.transform.Find("Reward/ItemSprite").gameObject
                            , UnityEngine.SpriteAlignment.TopLeft, 0, 0, 26 );
            }
        }
        else
        {
            this.transform.Find("Result/Issue_image").GetComponent<Image>().sprite
                    = Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_PvpTopUI", "result_lose.png" );

            this.transform.Find("Reward").gameObject.SetActive( false );     // 負けた時は報酬枠を非表示にする
        }


        // ACT_IN polls isFade until this fade-in finishes.
        Singleton<MC_Loading>.getInstance.startFadeIn();
        ePhase = E_PHASE.ACT_IN;
    }

    // Updateの処理まとめ
    void _updateWait()
    {
        // 何も無い
    }

    // Updateの処理まとめ
    void _updateActIn()
    {
        if( Singleton<MC_Loading>.getInstance.isFade() )
        {
            return;      // フェードイン中です.
        }

        // DRAW does nothing, so leaving it depends on onClick or a window callback reaching
        // _gotoFadeOut.
        ePhase = E_PHASE.DRAW;
    }

    // Updateの処理まとめ
    void _updateDraw()
    {
        // 何も無い
    }

    //=========================================================================
    // Updateの処理まとめ
    void _updateActOut()
    {
        if( Singleton<MC_Loading>.getInstance.isFade() )
        {
            return;      // フェードアウト中です.
        }

        // HIDE then requests the HOME scene.
        ePhase = E_PHASE.HIDE;
    }

    //=========================================================================
    // Updateの処理まとめ
    void _updateHode()
    {
        cPvp.setNextScene( MC_GameMain.E_SCENE.HOME );
    }

    /// <summary>
    /// フェードアウトに行きます(きりが悪いので)
    /// </summary>
    private void _gotoFadeOut()
    {
        // Every exit from the page goes through here. ACT_OUT waits for this fade-out before HIDE
        // changes the scene.
        Singleton<MC_Loading>.getInstance.startFadeOut();
        ePhase = E_PHASE.ACT_OUT;
    }


    /// <summary>
    /// フレンド申請終わり通知.
    /// </summary>
    public void _onApplyUserFriendAPI( bool bConnect )
    {
        // API正常通信できていない.
        if( !bConnect )
        {
            // On a failed connection no window opens and no fade-out starts.
            return;
        }

        string szMessage;
        // Statuses 1 to 4 pick specific messages; any other value shows the applied-request
        // message.
        switch( Singleton<MC_Config>.getInstance.STATUS )
        {
        case 1: szMessage = Singleton<MC_CommonText>.getInstance.Get( "Message_Limited" ); break;
        case 2: szMessage = Singleton<MC_CommonText>.getInstance.Get( "Message_Applied" ); break;
        case 3: szMessage = Singleton<MC_CommonText>.getInstance.Get( "Message_FriendAlready" ); break;
        case 4: szMessage = Singleton<MC_CommonText>.getInstance.Get( "Message_Friend_Limited" ); break;
        default: szMessage = Singleton<MC_CommonText>.getInstance.Get( "Message_ApplyFriend" ); break;
        }

        // The single-button notice named "Win_Frined_Error" routes back to onWindowClick, which
        // closes it and fades out.
        Dictionary<string,string> dict = new Dictionary<string, string>();
        dict.Add( MC_WindowMng.KEY_TITLE,   string.Empty );
        dict.Add( MC_WindowMng.KEY_MESSAGE, szMessage );
        dict.Add( MC_WindowMng.KEY_C_BTN,   Singleton<MC_CommonText>.getInstance.Get( "OK" ) );

        // お知らせモーダル
        Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE,"Win_Frined_Error"
                                                    , dict, MC_WindowMng.E_BTN_TYPE.ONE, 0f, null, null, onWindowClick, null );
    }
    
    /// <summary>
    /// ボタンが押された時に呼ばれます.
    /// </summary>
    public void onClick( GameObject go )
    {
        // Dispatch is by the name of the clicked GameObject.
        switch( go.name ){
        case "EndButton":
            {
                // The opponent counts as a friend only if an entry with the same USER_ID has TYPE
                // 1, 2 or 7.
                bool bIsFriend = false;
                for( int ii = 0; ii < Singleton<MC_GameData>.getInstance.listL_Friend.Count; ii++ )
                {
                    if( Singleton<MC_GameData>.getInstance.listL_Friend[ii].USER_ID
                            == Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.PLAYER_ID )
                    {
                        if( Singleton<MC_GameData>.getInstance.listL_Friend[ii].TYPE == 1
                            || Singleton<MC_GameData>.getInstance.listL_Friend[ii].TYPE == 2
                            || Singleton<MC_GameData>.getInstance.listL_Friend[ii].TYPE == 7 )
                        {
                            bIsFriend = true;
                            break;
                        }
                    }
                }

                // 既にフレンドだったら終了です.
                if( bIsFriend )
                {
                    _gotoFadeOut();
                    return;
                }

                // 対戦相手取得
                L_TEMP_PVP_OPPENENT cL_TempPvpOppenent = null;
                // This is the same lookup as in setup, where the last matching opponent wins.
                for( int ii = 0; ii < Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent.Count; ii++ )
                {
                    if( Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[ii].USER_ID
                            != Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.PLAYER_ID ) continue;
                    cL_TempPvpOppenent = Singleton<MC_GameData>.getInstance.listL_TempPvpOppenent[ii];
                }

                // ないなら終了です.
                if( cL_TempPvpOppenent == null )
                {
                    // Returning here has the same effect as the return above: the page fades out
                    // without offering a request.
                    _gotoFadeOut();
                    break;
                }
                    
                // 申請確認
                Dictionary<string,string> dict = new Dictionary<string, string>();
                dict.Add( MC_WindowMng.KEY_L_BTN, "いいえ" );
                dict.Add( MC_WindowMng.KEY_R_BTN, "はい" );
                dict.Add( "Name",          cL_TempPvpOppenent.FRIEND_NAME );
                // The opponent's TYPE indexes CHARA_NAME to build the icon name.
                dict.Add( "Chara",         "Costume_Detail_Icon_" + MC_Def.CHARA_NAME[cL_TempPvpOppenent.TYPE] );
                dict.Add( "CardId",        cL_TempPvpOppenent.LEADER_CARD_ID.ToString() );
                dict.Add( "CardAttribute", cL_TempPvpOppenent.CARD_ATTRIBUTE_TYPE.ToString() );
                // Total is the sum of three stats; for example, HP 100, ATT 50 and DEF 30 give
                // "180".
                dict.Add( "Total",    ( cL_TempPvpOppenent.HP + cL_TempPvpOppenent.ATT + cL_TempPvpOppenent.DEF ).ToString() );

                // 選択
                Singleton<MC_WindowMng>.getInstance.addLoadPrefab( MC_WindowMng.E_ADD_MODE.CHANGE
                        ,"Win_PvpFriendRequest", "Graphics/PvP/Prefab/"
                        , dict, onWindowClick ,onWindowClick );
            }
            // The request window reports both of its buttons to onWindowClick.
            break;
        case "LogButton":
            // Opens the log window with cPvp's match log.
            MC_PvpMaster.drawLogWindow( cPvp.listPvpLog );
            break;
        case "EditButton":
            // Switches to the debug edit page.
            cPvp.changePage( PvpMain.E_PAGE.DEBUG_EDIT );        // セットアップ項目です
            break;
        }
    }

    /// <summary>
    /// ウィンドウのボタンが押された時に呼ばれます.
    /// </summary>
    public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType )
    {
        switch( go.name ){
        // お知らせウィンドウ
        case "Win_Frined_Error":
            // ウィンドウ閉じる.
            Singleton<MC_WindowMng>.getInstance.closeWindow();
            _gotoFadeOut();
            return;

        case "Win_PvpFriendRequest":
            // Button type ONE sends the friend request; any other button closes the window and
            // fades out.
            if( eBtnType == MC_WindowMng.E_BTN_TYPE.ONE )
            {
                // フレンド申請
                ApplyUserFriendAPI request
                            = new ApplyUserFriendAPI( Singleton<MC_GameData>.getInstance.cL_TempPvpStatus.PLAYER_ID
                                        , 2, _onApplyUserFriendAPI );
                // The API is registered under a name and then requested by that same name; its
                // result arrives in _onApplyUserFriendAPI, which opens the notice window.
                Singleton<MC_ApiMng>.getInstance.createApi( "ApplyUserFriendAPI", request );
                Singleton<MC_ApiMng>.getInstance.request( "ApplyUserFriendAPI" );
                return;
            }
            else
            {
                // ウィンドウ閉じる.
                Singleton<MC_WindowMng>.getInstance.closeWindow();
                _gotoFadeOut();
            }
            break;
        }
    }
}
