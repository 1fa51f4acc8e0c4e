/*
 * Builds the player profile page. Once the phase machine reaches WAIT, InitializeScene finds the
 * child UI objects and skins them with sprites from the "uiparts" and "uiparts02" asset bundles.
 * It fills their texts from the first local U_STATUS row and the main deck's totals, then places a
 * 3D avatar named "ProfileCharacter" under "3DWorld_Costume". Start registers the parts that carry
 * an MC_DrawStyle and sets ACT_IN; each button handler sets one flag and switches to ACT_OUT. When
 * HIDE sees isPartsAnimComplete return true, that flag picks the next Home page. OnDestroy hides
 * the home background stand and destroys the avatar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using System;

public class ProfileSetting : PageBase
{
	/// <summary>
	/// Set by OnBackButtonClick and reset in InitializeScene. HIDE checks it first, so it wins over
	/// the other two flags when more than one is set.
	/// </summary>
	private bool isBackButton = false;
	/// <summary>
	/// Set by OnProfileEditButtonClick. HIDE reads it only when isBackButton is false and then
	/// opens the message edit page.
	/// </summary>
	private bool isProfileEdit = false;
	/// <summary>
	/// Set by OnUserNameEditButtonClick. HIDE checks it last and then opens the name edit page.
	/// </summary>
	private bool isUserNameChange = false;

    // カードの詳細パラメータ用.
    public DeckStatus deckStatus;

	// リソース.
	private GameObject profileBox { get; set; } // プロフィールボックス
	/// <summary>
	/// Most of these references are filled by name lookups in InitializeScene. Each block there
	/// skips its box when the reference is null.
	/// </summary>
	private GameObject cardSprite { get; set; } // カード画像              
	private GameObject nameBox { get; set; } // ネームボックス
	private GameObject lvBox { get; set; } // レベルボックス
	private GameObject attBox { get; set; } // 総合攻撃力
	private GameObject defBox { get; set; } // 総合防御力
	private GameObject hpBox { get; set; } // 総合HP
	private GameObject inviteBox { get; set; } // 招待ID            
	private GameObject commentBox { get; set; } // コメント
    private GameObject profileEditButton { get; set; } // プロフィール編集ボタン
    private GameObject invitationButton { get; set; }// 招待ボタン
	private GameObject UserNameChangeButton { get; set; } // ユーザー名変更ボタン
	private GameObject BackgroundBubble { get; set; } // オーバーレイ背景メッセージ表示
																						
	// リソースパス.
	private const string UIAssetPath = "uiparts";   
	/// <summary>
	/// Second bundle, switched to after all "uiparts" sprites are set; the invitation button and
	/// bubble background load from it.
	/// </summary>
	private const string UIAssetPath02 = "uiparts02";

	// ローカルリソース名.
	public struct ResourceName 
	{
		/// <summary>
		/// Sprite names without extension. InitializeScene appends ".png" before loading them from
		/// a bundle.
		/// </summary>
		public const string PlayerDetailStatusBackground = "Player_Detail_Status_Background";
		public const string PlayerDetailCommentBackground = "Player_Detail_Comment_Background";
		public const string UIDialogSButtonNo = "_UI_Dialog_S_Button_No";
		public const string PlayerDetailBackground = "Player_Detail_Background";
		public const string SortCardButtonBlue = "Sort_Card_Button_Blue";
		public const string ButtonInvite = "Button_Invite";
		public const string BubbleTwoButton = "Bubble_TwoButton";
    }

    /// <summary>
    /// Start
    /// </summary>
    private void Awake()
	{
	}
	/// <summary>
	/// Goes through the page's objects with actAllGameObject. Each object carrying an MC_DrawStyle
	/// is registered with addParts and deactivated, then ACT_IN is set so the next Update runs the
	/// intro.
	/// </summary>
	private void Start()
    {
		if( this.listUiParts == null ){
			this.listUiParts = new List<GameObject>();
		}
		MC_Master.actAllGameObject( this.gameObject, (UnityEngine.GameObject go) => {
			// Unity's bool conversion makes this true when the component is missing, so objects
			// without MC_DrawStyle are skipped.
			if( go.GetComponent<MC_DrawStyle>() == false ) return;
			this.addParts( go );	
			go.SetActive( false );	
		}, true);
		this.ePhase = PageBase.E_PHASE.ACT_IN;	
	}

	/// <summary>
	/// OnDestroy
	/// </summary>
	private void OnDestroy()
    {
        // Turns off the background stand that InitializeScene turned on. The step is skipped when
        // no Home parent is found.
        Home home = GetComponentInParent<Home>();
        if (null != home)
        {
            home.cHomeBg.drawStand( false );
        }

        // プレイヤーキャラクター削除.
        var character = GameObject.Find("ProfileCharacter");
        if (character != null)
        {
            Destroy(character);
        }
    }

    /// <summary>
    /// Update is called once per frame.
    /// </summary>
    private void Update()
    {
		// ACT_IN, WAIT and DRAW follow each other on consecutive frames. DRAW then idles until a
		// button handler sets ACT_OUT.
		switch (this.ePhase)
		{
			case PageBase.E_PHASE.ACT_IN:
				{
					// updateActIn runs for a single frame before the phase moves on.
					this.updateActIn();
					this.ePhase = PageBase.E_PHASE.WAIT;
				}
				break;
		    case PageBase.E_PHASE.WAIT:
			    {
				    // The phase is set to DRAW before InitializeScene runs, so later frames never
				    // call it again.
				    this.ePhase = PageBase.E_PHASE.DRAW;

                    //アセットバンドルのロード処理.
                    this.InitializeScene ();

                    // The page becomes visible only after every element has been filled. This
                    // needs a CanvasGroup on the same object.
                    this.gameObject.GetComponent<CanvasGroup>().alpha = 1;
                }
				break;
			case PageBase.E_PHASE.DRAW:
				break;
			case PageBase.E_PHASE.ACT_OUT:
				{
					this.updateActOut();
				}
				break;
			case PageBase.E_PHASE.HIDE:
				{
					// Checked every frame until the part animations report done. NONE then stops
					// any further transition.
					if( this.isPartsAnimComplete() ){
						this.ePhase = PageBase.E_PHASE.NONE;

                        // 親Compornentを取得し、ページ遷移.
                        Home home = GetComponentInParent<Home>();
						// Only the first flag that is set decides the target page. If none is set,
						// the page stays in NONE without changing.
						if (this.isBackButton) 
						{
                            home.changePage(Home.E_PAGE.MY_PAGE, null);
                        }
						else if (this.isProfileEdit) 
						{
							home.changePage(Home.E_PAGE.PROFILE_EDIT_MESSAGE, null);
						}
						else if (this.isUserNameChange) 
						{
							home.changePage(Home.E_PAGE.PROFILE_EDIT_NAME, null);
						}
					}
				}
				break;
			default:
				break;
		}
	}
	//--------------------------------------------------------------------
	// シーンの初期化.
	public void InitializeScene()
    {
		// Only the back flag is cleared here; the two edit flags keep their values.
		this.isBackButton = false;

        // ユーザーステータス取得.
        List <U_STATUS> listS_U_Status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		// Expects at least one status row; an empty list throws here.
		U_STATUS s_u_Status = listS_U_Status[ 0 ];

		// Each lookup reads .gameObject from Find's result without a check, so a missing child
		// throws here.
		this.profileBox = this.gameObject.transform.Find( "ProfileBox" ).gameObject;
        this.cardSprite = this.profileBox.transform.Find( "CardSprite" ).gameObject;
		this.lvBox = this.profileBox.transform.Find( "LvBox" ).gameObject;
		this.nameBox = this.profileBox.transform.Find( "NameBox" ).gameObject;
		this.attBox = this.profileBox.transform.Find( "AttBox" ).gameObject;
		this.defBox = this.profileBox.transform.Find( "DefBox" ).gameObject;
		this.hpBox = this.profileBox.transform.Find( "HpBox" ).gameObject;
        this.commentBox = this.profileBox.transform.Find( "CommentBox" ).gameObject;
		this.BackgroundBubble = this.gameObject.transform.Find( "BackgroundBubble" ).gameObject;
        this.profileEditButton = this.BackgroundBubble.transform.Find("ProfileEditBtn").gameObject;
		this.UserNameChangeButton = this.BackgroundBubble.transform.Find("UserNameChangeBtn").gameObject;

        // The attack, defense and HP totals come from the main deck named in the status row. This
        // needs an MC_Deck on this object.
        DeckStatus deckStatus = gameObject.GetComponent<MC_Deck>().GetUserDeckStatus(s_u_Status.MAIN_DECK_ID);


        UnityEngine.AssetBundle assetBundle = null;
		Sprite sp = null;

		// Every sprite up to the invitation button comes from this bundle. The variable is reused
		// later for "uiparts02".
		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

		// ナビゲーションバーの背景.
		GameObject navi = this.gameObject.transform.Find( "NavigationBar" ).gameObject;
		// Names get a ".png" suffix, e.g. "_UI_Title_Background" becomes
		// "_UI_Title_Background.png". A null result leaves the existing sprite in place.
		sp = assetBundle.LoadAsset<Sprite>( string.Format("{0}.png", "_UI_Title_Background" ) );
		if( null != sp ){
			navi.GetComponent<Image>().sprite = sp;
		}
		// 戻るボタン.
		GameObject goBackButton = navi.transform.Find( "BackButton" ).gameObject;
		//　＜　(images : _UI_Title_Button_Back.png).
		sp = assetBundle.LoadAsset<Sprite>( string.Format("{0}.png", "_UI_Title_Button_Back" ) );
		if( null != sp ){
			goBackButton.GetComponent<Image>().sprite = sp;
		}
		UnityAction bkBtnAct = () => this.OnBackButtonClick ();
		// The listener is added each time InitializeScene runs and calls the same handler as the
		// back navigation.
		goBackButton.GetComponent<Button>().onClick.AddListener(bkBtnAct);

        Home home = GetComponentInParent<Home>();
        // OnDestroy turns this off again. Unlike OnDestroy, this line assumes a Home parent
        // exists.
        home.cHomeBg.drawStand(true);

        // プロフィールボックス.
        if (this.profileBox != null)
		{
			Image img = this.profileBox.GetComponent<Image>();
			if (img != null)
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailBackground));
			}
		}
        // カード画像.
		if (this.cardSprite != null )
        {
            UserCard[] c_UserCardDatas = base.gameObject.GetComponent<MC_Deck>().GetUserDeckCardDatas(s_u_Status.MAIN_DECK_ID);

            // Only the first card of the main deck is shown. A null array or a null first entry
            // leaves the card image unset.
            if (c_UserCardDatas != null && c_UserCardDatas[0] != null)
            {
                this.cardSprite.GetComponent<MC_Card>().setup(MC_Def.E_CARD_TYPE.CARD_S, c_UserCardDatas[0].CardId);
                // Overlays the attribute icon of that same first card at the card's top-left
                // corner.
                MC_Master.createAttributeIcon((int)c_UserCardDatas[0].Attribute, "s", this.cardSprite.gameObject, SpriteAlignment.TopLeft, 0, 0, 26.0f);
            }
        }

        //名前.
        if (this.nameBox != null)
        {
            Image img = this.nameBox.GetComponent<Image>();
            if (img != null)
            {
                img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailCommentBackground));
            }

            // 取得した名前で表示を更新
            Text text = this.nameBox.transform.Find("Text").gameObject.GetComponent<Text>();
            if (text != null)
            {
                // The name comes straight from the status row, with no formatting.
                text.text = s_u_Status.USER_NAME;
            }
        }

		//レベル.
        if (this.lvBox != null) 
		{
			Image img = this.lvBox.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailCommentBackground));
			}

            // 取得したレベルで表示を更新
            Text text = this.lvBox.transform.Find("Text").gameObject.GetComponent<Text>();
			if (text != null) 
			{
                // Joins the "LevelHead" text and the level with no separator, e.g. a header "Lv."
                // and LV 12 give "Lv.12".
                text.text = Singleton<MC_CommonText>.getInstance.Get("LevelHead" ) + s_u_Status.LV.ToString();
			}
		}
		
		//総合攻撃力.
        if (this.attBox != null) 
		{
			Image img = this.attBox.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailStatusBackground));
			}

			// タイトル.
			Text text = this.attBox.transform.Find("Title").gameObject.GetComponent<Text>();
			if (text != null)
			{
                text.text = Singleton<MC_CommonText>.getInstance.Get( "SongPower" );
			}
			// 値.
			text = this.attBox.transform.Find("Value").gameObject.GetComponent<Text>();
			if (text != null)
			{
                // Reads the local deckStatus from GetUserDeckStatus, not the public field of the
                // same name.
                text.text = deckStatus.TotalAttack.ToString();
            }
        }
		
		//総合防御力.
		if (this.defBox != null) 
		{
			Image img = this.defBox.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailStatusBackground));
			}

            //タイトルなどを初期値に
            Text text = this.defBox.transform.Find("Title").gameObject.GetComponent<Text>();
            if (text != null)
            {
                text.text = Singleton<MC_CommonText>.getInstance.Get( "Def" );
            }

			// 取得した防御力で表示を更新.
			text = this.defBox.transform.Find("Value").gameObject.GetComponent<Text>();
			if (text != null)
			{
                text.text = deckStatus.TotalDefense.ToString();
            }
        }
		
		//総合HP.
		if (this.hpBox != null) 
		{
			Image img = this.hpBox.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailStatusBackground));
			}

            // タイトルを"HP"で初期化
            Text text = this.hpBox.transform.Find("Title").gameObject.GetComponent<Text>();
            if (text != null)
            {
                text.text = Singleton<MC_CommonText>.getInstance.Get( "HP" );
            }

            // 取得したHPで表示を更新
            text = this.hpBox.transform.Find("Value").gameObject.GetComponent<Text>();
            if (text != null)
            {
                text.text = deckStatus.TotalHp.ToString();
			}
		}

        //招待ID.
        if (this.inviteBox != null)
        {
            Image img = this.inviteBox.GetComponent<Image>();
            if (img != null)
            {
                img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailStatusBackground));
            }

			Text text = this.inviteBox.transform.Find("Title").gameObject.GetComponent<Text>();
            if (text != null)
            {
                // Shows the title text and, below, the invite code from the status row.
                text.text = Singleton<MC_CommonText>.getInstance.Get("InviteID");
            }
			text = this.inviteBox.transform.Find("Value").gameObject.GetComponent<Text>();
			if( text != null ){
				text.text = s_u_Status.INVITE_CODE;
			}
		}

        //コメント.
        if (this.commentBox != null) 
		{
			Image img = this.commentBox.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.PlayerDetailCommentBackground));
			}
			Text text = this.commentBox.transform.Find("Text").gameObject.GetComponent<Text>();
			if (text != null) 
			{
				// The comment text comes from the status row as stored.
				text.text = s_u_Status.COMMENT;
			}
		}
		
        //プロフィール編集ボタン.
        if (this.profileEditButton != null)
        {
            Image img = this.profileEditButton.GetComponent<Image>();
            if (img != null)
            {
                // Both action buttons inside the bubble use the same blue button sprite and differ
                // only in their text keys.
                img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SortCardButtonBlue));
            }

            Text text = this.profileEditButton.transform.Find("Text").gameObject.GetComponent<Text>();
            if (text != null)
            {
                text.text = Singleton<MC_CommonText>.getInstance.Get("Profile_EditComment");
            }
        }

		// ユーザー名変更ボタン.
		if (this.UserNameChangeButton != null) 
		{
			Image img = this.UserNameChangeButton.GetComponent<Image>();
			if (img != null) 
			{
				img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.SortCardButtonBlue));
			}

			Text text = this.UserNameChangeButton.transform.Find("Text").gameObject.GetComponent<Text>();
			if (text != null) 
			{
				text.text = Singleton<MC_CommonText>.getInstance.Get("Profile_ChangeUserName");
			}
		}

        // Switches bundles; the invitation button and bubble background sprites load from
        // "uiparts02".
        assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath02);

        //招待ボタン.
        if (invitationButton != null)
        {
            // The button is shown and skinned only when the common setting allows it; otherwise it
            // is deactivated.
            if (checkInvitationButtonEnabled())
            {
                invitationButton.SetActive(true);

                Image img = invitationButton.GetComponent<Image>();
                if (img != null)
                {
                    img.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.ButtonInvite));
                }

                Text text = invitationButton.transform.Find("Text").gameObject.GetComponent<Text>();
                if (text != null)
                {
                    text.text = Singleton<MC_CommonText>.getInstance.Get("Profile_Invite");
                }
            }
            else
            {
                invitationButton.SetActive(false);
            }
        }

        //BackgroundBubble
        if (this.BackgroundBubble != null)
        {
			// 背景.
			Image bubbleImage = this.BackgroundBubble.GetComponent<Image>();
			if (bubbleImage != null)
			{
				// The two-button bubble image sits behind the profile edit and user name change
				// buttons found under it.
				bubbleImage.sprite = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", ResourceName.BubbleTwoButton));
            }

		}

        // プレイヤーを取得する
        var character = GameObject.Find("ProfileCharacter");
        // ローカルファイルからプレイヤーアバター取得.
        Dictionary<string, object> w_Avatar_Cond = new Dictionary<string, object>();
        // Filters the local avatar rows to IS_ACTIVE equal to 1. The first matching row is the one
        // displayed.
        w_Avatar_Cond.Add("IS_ACTIVE", 1);//アクティブフラグ.

        GameObject obj_U_User;
        // プレイヤーなければ生成する
        if (character == null)
        {
            // プレイヤー生成.
            List<L_USER_AVATAR> listAvatar = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(w_Avatar_Cond, MC_LocalData.E_CONDITION.AND);

            // Picks the older prefab when the hair or clothing ID is above 0 and its master item
            // has VERSION 0. Each ID maps through the user item table to an AVATAR_ITEM_ID, then
            // to the master item. E.g. hair 0 with a VERSION 0 clothing item takes the first
            // branch; with both items at other versions, CharacterV2 is used.
            bool isV1 = ((0 < listAvatar[ 0 ].HAIR_ID) && (Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[listAvatar[ 0 ].HAIR_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0)) ||
                                    ((0 < listAvatar[ 0 ].CLOTHE_ID) && (Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[listAvatar[ 0 ].CLOTHE_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0));
            if( true == isV1 )
            {
                // The older prefab comes from Resources, with its "Avatar" child enabled and a
                // uniform scale of 0.46.
                obj_U_User = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("Graphics/Common/Prefab/Character"));
                obj_U_User.transform.Find("Avatar").gameObject.SetActive(true);
                obj_U_User.transform.localScale = new Vector3(0.46f, 0.46f, 0.46f);
                obj_U_User.GetComponent<MC_Avatar>().setup(listAvatar[0]);
            }
            else
            {
                // The newer prefab comes from the "common" bundle. MC_AvatarV2 is added if it is
                // absent, and the animator controller is chosen by character name plus
                // "Anim_Ctrl".
                obj_U_User = GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2"));

                if (!obj_U_User.GetComponent<MC_AvatarV2>())
                {
                    obj_U_User.AddComponent<MC_AvatarV2>();
                }

                UnityEngine.RuntimeAnimatorController animController = Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<UnityEngine.RuntimeAnimatorController>(MC_Def.CHARA_NAME[listAvatar[0].CHARACTER_ID] + "Anim_Ctrl");
                obj_U_User.GetComponent<MC_Avatar>().setAnimator(animController);

                obj_U_User.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                obj_U_User.GetComponent<MC_Avatar>().setup(listAvatar[0]);
            }
        }
        // プレイヤーがいた場合はそのまま使う
        else
        {
            // Reuses an existing avatar, so re-entering the page does not create a second one.
            obj_U_User = character;
        }

        // Runs for both new and reused avatars. It reparents, resets the local position and sets
        // the name that OnDestroy and later lookups search for.
        obj_U_User.transform.SetParent(GameObject.Find("3DWorld_Costume").transform);
        obj_U_User.GetComponent<Transform>().localPosition = new Vector3(0.00f, -0.200f, 0.00f);
        obj_U_User.name = "ProfileCharacter";
    }

    /// <summary>
    /// カード詳細を生成.
    /// </summary>
    public void ShowCardDetail()
    {
    }
	
    /// <summary>
    /// プロフィール編集ボタン".
    /// </summary>
    public void OnProfileEditButtonClick()
    {
        // The page change waits until the exit animations finish and HIDE reads this flag.
        this.isProfileEdit = true;
		// SE再生.
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK", string.Empty );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// ユーザー名変更ボタン
	/// </summary>
	public void OnUserNameEditButtonClick()
	{
		// Same sequence as the profile edit button, but this flag leads to the name edit page.
		this.isUserNameChange = true;
		// SE再生.
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK", string.Empty );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// 招待ボタンが有効かどうか.
	/// </summary>
	/// <returns>招待ボタンが有効の時、True.</returns>
	private bool checkInvitationButtonEnabled ()
	{
		// A value that parses as 1 enables the button and any other number disables it. A missing
		// or non-numeric value falls back to enabled.
		int enabled = 1;
		if( int.TryParse( Singleton<MC_CommonSetting>.getInstance.Get( "InviteFriendButtonEnabled" ), out enabled ) == true ) {
			return (enabled == 1);
		}
		return true;
	}

	/// <summary>
	/// 戻るボタン.
	/// </summary>
	public void OnBackButtonClick()
	{
		// Plays the click sound and starts the exit; HIDE then returns to MY_PAGE.
		this.isBackButton = true;
		// SE再生.
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK", string.Empty );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}
}
