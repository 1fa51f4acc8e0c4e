/*
 * Shows the purchase history page. InitializeScene skins the navigation bar and history box with
 * "uiparts" sprites, then fills four texts from common text keys. Two of those texts carry the
 * paid and free stone counts from the first local U_STATUS row. Start registers the MC_DrawStyle
 * parts and sets ACT_IN, and Update steps through the same phases as other PageBase pages. The
 * back button sets a flag and ACT_OUT; once HIDE sees the animations done, the Home parent
 * switches to MY_PAGE.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class PurchaseHistory : PageBase 
{
	/// <summary>
	/// The only flag HIDE reads. When it is unset, the page ends in NONE without changing page.
	/// </summary>
	private bool isBackButton = false;

	// リソースパス.
	private const string UIAssetPath = "uiparts";   

	/// <summary>
	/// Start(デフォ)
	/// </summary>
	private void Awake()
	{
	}
	private void Start()
	{
		if( this.listUiParts == null ){
			this.listUiParts = new List<GameObject>();
		}
		// Each object with an MC_DrawStyle is registered with addParts and hidden until the intro
		// runs.
		MC_Master.actAllGameObject( this.gameObject, (UnityEngine.GameObject go) => {
			if( go.GetComponent<MC_DrawStyle>() == false ) return;
			this.addParts( go );	
			go.SetActive( false );	
		}, true);
		this.ePhase = PageBase.E_PHASE.ACT_IN;	
	}

	private void OnDestroy()
	{
	}
	private void Update()
	{
		switch (this.ePhase)
		{
			case PageBase.E_PHASE.ACT_IN:
				{
					this.updateActIn();
					this.ePhase = PageBase.E_PHASE.WAIT;
				}
				break;
			case PageBase.E_PHASE.WAIT:
				{
					// Setting DRAW first keeps InitializeScene from running again on later frames.
					this.ePhase = PageBase.E_PHASE.DRAW;

                    //アセットバンドルのロード処理.
                    this.InitializeScene ();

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
					if( this.isPartsAnimComplete() ){
						this.ePhase = PageBase.E_PHASE.NONE;
						// Home is looked up only when a page change is actually needed.
						if( this.isBackButton == true ){
							// 親Compornentを取得し、ページ遷移.
							Home home   = GetComponentInParent<Home>();
							home.changePage( Home.E_PAGE.MY_PAGE, null );
                        }
					}
				}
				break;
			default:
				break;
		}
	}
	//--------------------------------------------------------------------
	// 各種表示モーダル画面.
	private void showMessageDialog()
	{
		// 購入履歴ボックス.
		GameObject purchaseHistoryBox = this.gameObject.transform.Find( "PurchaseHistoryBox" ).gameObject;
		UnityEngine.AssetBundle assetBundle = null;
		Sprite sp = null;

		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		// The name already includes ".png", and the result is assigned without a null check.
		sp = assetBundle.LoadAsset<Sprite>( "_UI_StripePanel_LL_Background.png" );
		purchaseHistoryBox.GetComponent<Image>().sprite = sp;
	}

	/// <summary>
	/// 戻るボタンを押した時の処理
	/// </summary>
	public void OnBackButtonClick()
	{
		this.isBackButton = true;
		// SE再生.
		Singleton<MC_Sound>.getInstance.loadPlaySE( "ClickSound_OK", string.Empty );
		this.ePhase = PageBase.E_PHASE.ACT_OUT;
	}

    /// <summary>
    /// 各リソースの初期化
    /// </summary>
    public void InitializeScene()
    {
		this.isBackButton = false;
		// ナビゲーションバーの背景.
		GameObject navi = this.gameObject.transform.Find( "NavigationBar" ).gameObject;
		UnityEngine.AssetBundle assetBundle = null;
		Sprite sp = null;

		assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		// A sprite is applied only when it loads; otherwise the existing image stays.
		sp = assetBundle.LoadAsset<Sprite>( "_UI_Title_Background.png" );
		if( null != sp ){
			navi.GetComponent<Image>().sprite = sp;
		}
		// 戻るボタン.
		GameObject goBackButton = navi.transform.Find( "BackButton" ).gameObject;
		//　＜　(images : _UI_Title_Button_Back.png).
		sp = assetBundle.LoadAsset<Sprite>( "_UI_Title_Button_Back.png" );
		if( null != sp ){
			goBackButton.GetComponent<Image>().sprite = sp;
		}
		UnityAction bkBtnAct = () => this.OnBackButtonClick ();
		// The listener is added on each InitializeScene call.
		goBackButton.GetComponent<Button>().onClick.AddListener(bkBtnAct);

		// 確認メッセージ.
		this.showMessageDialog();

		// ローカルファイルからステータス取得.
		List<U_STATUS> 					listS_U_Status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null, MC_LocalData.E_CONDITION.AND );
		// Needs at least one status row; the stone counts below come from it.
		U_STATUS						s_u_Status = listS_U_Status[ 0 ];


		// Same box that showMessageDialog just skinned, looked up again for its child texts.
		GameObject purchaseHistoryBox = this.gameObject.transform.Find( "PurchaseHistoryBox" ).gameObject;

		// メッセージ.
		Text messageTitleText = purchaseHistoryBox.transform.Find ("PurchaseHistoryMessage").gameObject.transform.Find ("Text").gameObject.GetComponent<Text> ();
		messageTitleText.text = Singleton<MC_CommonText>.getInstance.Get ( "PurchaseHistory_MessageTitle" );

		// 有償スキービーズ.
		Text purchasedStoneText = purchaseHistoryBox.transform.Find ("PurchasedStoneQuantity").gameObject.transform.Find ("Text").gameObject.GetComponent<Text> ();
		// The paid stone count is passed as an extra argument to the text lookup for that label.
		purchasedStoneText.text = Singleton<MC_CommonText>.getInstance.Get ( "PurchaseHistory_LabelPurchasedStoneQuantity", s_u_Status.PURCHASE_STONE.ToString() );

		// 無償スキービーズ.
		Text freeStoneText = purchaseHistoryBox.transform.Find ("FreeStoneQuantity").gameObject.transform.Find ("Text").gameObject.GetComponent<Text> ();
		// Same pattern as the paid count, using FREE_STONE.
		freeStoneText.text = Singleton<MC_CommonText>.getInstance.Get ( "PurchaseHistory_LabelFreeStoneQuantity", s_u_Status.FREE_STONE.ToString() );

		// 説明.
		Text descriptionText = purchaseHistoryBox.transform.Find ("Description").gameObject.transform.Find ("Text").gameObject.GetComponent<Text> ();
		descriptionText.text = Singleton<MC_CommonText>.getInstance.Get ( "PurchaseHistory_MessageDescription" );
	}
    
}
