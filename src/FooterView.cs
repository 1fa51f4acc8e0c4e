/*
 * Drives the footer menu of six buttons: home, quest, card, costume, shop and friend. Awake caches
 * each group's child objects and hides every count badge; Start then loads the background, one
 * badge sprite shared by all six badges, and each button sprite from the asset bundle.
 * MarkingFooterButton resets all buttons to their default look, then enlarges the one matching a
 * scene name and records its object name. The Refresh methods set badge text and visibility from a
 * status record, a friend request count or a quest flag, capping counts at "99+". Awake must have
 * run before any of these, since they use the cached objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FooterView : ArcMonoBehaviour {
	/// <summary>
	/// Both colors are opaque white, so selecting a button changes only its top anchor and scale,
	/// not its tint.
	/// </summary>
	private Color defaultColor = new Color( 1f,1f,1f,1f );
	private Color selectedColor = new Color( 1f,1f,1f,1f );
	
	/// <summary>
	/// Name of the group object last marked as selected, such as "1_Home"; left unchanged when
	/// MarkingFooterButton gets a scene name it does not list.
	/// </summary>
	public string nowSelectedBtnName{ get; private set; }

	private GameObject homeObj;
	private GameObject questObj;
	private GameObject cardObj;
	private GameObject costumeObj;
	private GameObject shopObj;
	private GameObject friendObj;
	
	private GameObject homeButtonObj;
	private GameObject questButtonObj;
	private GameObject cardButtonObj;
	private GameObject costumeButtonObj;
	private GameObject shopButtonObj;
	private GameObject friendButtonObj;
	
	/// <summary>
	/// Count badges, one per group, hidden in InitObject until a Refresh method shows them.
	/// </summary>
	private GameObject homeDisplayCountObj;
	private GameObject questDisplayCountObj;
	private GameObject cardDisplayCountObj;
	private GameObject costumeDisplayCountObj;
	private GameObject shopDisplayCountObj;
	private GameObject friendDisplayCountObj;
	
	private static Dictionary<string, int> bse;
	
	private void Awake()
	{
		InitObject();
	}
	
	private IEnumerator Start() {
		// アセットバンドルのロード
		yield return StartCoroutine( loadAssetBundle() );
	}
	
	public Color getDefaultColor()
	{
		return new Color( defaultColor.r,defaultColor.g,defaultColor.b,defaultColor.a );
	}
	
	public Color getSelectedColor()
	{
		return new Color( selectedColor.r,selectedColor.g,selectedColor.b,selectedColor.a );
	}

	/// <summary>
	/// Find footer objects and hide count icons
	/// </summary>
	private void InitObject()
	{
		// Groups are found by their numbered names; each must hold a Button child and a CountIcon
		// child, which are cached below.
		homeObj = gameObject.SearchChild ("1_Home");
		questObj = gameObject.SearchChild ("2_Quest");
		cardObj = gameObject.SearchChild ("3_Card");
		costumeObj = gameObject.SearchChild ("4_Costume");
		shopObj = gameObject.SearchChild ("5_Shop");
		friendObj = gameObject.SearchChild ("6_Friend");
		
		homeButtonObj = homeObj.SearchChild ("Button");
		questButtonObj = questObj.SearchChild ("Button");
		cardButtonObj = cardObj.SearchChild ("Button");
		costumeButtonObj = costumeObj.SearchChild ("Button");
		shopButtonObj = shopObj.SearchChild ("Button");
		friendButtonObj = friendObj.SearchChild ("Button");
		
		homeDisplayCountObj = homeObj.SearchChild ("CountIcon");
		questDisplayCountObj = questObj.SearchChild ("CountIcon");
		cardDisplayCountObj = cardObj.SearchChild ("CountIcon");
		costumeDisplayCountObj = costumeObj.SearchChild ("CountIcon");
		shopDisplayCountObj = shopObj.SearchChild ("CountIcon");
		friendDisplayCountObj = friendObj.SearchChild ("CountIcon");
		
		// Badges start hidden so none shows before a Refresh method has set its count.
		homeDisplayCountObj.SetActive (false);
		questDisplayCountObj.SetActive (false);
		cardDisplayCountObj.SetActive (false);
		costumeDisplayCountObj.SetActive (false);
		shopDisplayCountObj.SetActive (false);
		friendDisplayCountObj.SetActive (false);
	}

	/// <summary>
	/// Example: "CardMenu" resets all six buttons, then gives the card button top anchor 17 and
	/// scale 1.2 and sets nowSelectedBtnName to "3_Card".
	/// </summary>
	public void MarkingFooterButton (string menuSceneName) {
		
		Vector3 defSca = new Vector3 (1f,1f,1f);
		Vector3 defPos = new Vector3 (0f,0f,0f);
		int defTopAn = 0;
		
		Vector3 selSca = new Vector3 (1.2f,1.2f,1f);
		int selTopAn = 17;
		
		//defolt
		//home
		homeButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		homeButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		homeButtonObj.transform.localPosition = defPos;
		homeButtonObj.transform.localScale = defSca;
		//quest
		questButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		questButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		questButtonObj.transform.localPosition = defPos;
		questButtonObj.transform.localScale = defSca;
		//card
		cardButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		cardButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		cardButtonObj.transform.localPosition = defPos;
		cardButtonObj.transform.localScale = defSca;
		//costume
		costumeButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		costumeButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		costumeButtonObj.transform.localPosition = defPos;
		costumeButtonObj.transform.localScale = defSca;
		//shop
		shopButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		shopButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		shopButtonObj.transform.localPosition = defPos;
		shopButtonObj.transform.localScale = defSca;
		//friend
		friendButtonObj.GetComponent<UI2DSprite>().color = getDefaultColor ();
		friendButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = defTopAn;
		friendButtonObj.transform.localPosition = defPos;
		friendButtonObj.transform.localScale = defSca;
		
		//selected part
		
		switch (menuSceneName) {
		case "MyRoom":
			homeButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			homeButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			homeButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = homeObj.name;
			break;
		case "QuestAreaSelect":
			questButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			questButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			questButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = questObj.name;
			break;
		case "CardMenu":
			cardButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			cardButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			cardButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = cardObj.name;
			break;
		case "CostumeMenu":
			costumeButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			costumeButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			costumeButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = costumeObj.name;
			break;
		case "GachaTypeSelection":
			shopButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			shopButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			shopButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = shopObj.name;
			break;
		case "FriendMenu":
			friendButtonObj.GetComponent<UI2DSprite>().color = getSelectedColor ();
			friendButtonObj.GetComponent<UI2DSprite>().topAnchor.absolute = selTopAn;
			friendButtonObj.transform.localScale = selSca;
			nowSelectedBtnName = friendObj.name;
			break;
		}
	}
	
	/// <summary>
	/// Only the shop badge is driven by the status record; home, card and costume badges are reset
	/// to "0" and hidden on every call, while quest and friend badges are left to their own
	/// methods. A null status returns before any badge is touched.
	/// </summary>
	public void RefreshFooterDisplayCount (BrireFen.WebApi.U_STATUS uStatus) {
		if (uStatus == null) {
			return;
		}
		
		UILabel label = shopDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();
		
		// Example: YELLPOINTCNT 150 shows "99+" at font size 14, 42 shows "42" at size 16, and
		// zero or less hides the badge.
		if (uStatus.YELLPOINTCNT > 0) {
			if (uStatus.YELLPOINTCNT > 99) {
				label.text = "99+";
				label.fontSize = 14;
			} else {
				label.text = uStatus.YELLPOINTCNT.ToString();
				label.fontSize = 16;
			}
			shopDisplayCountObj.SetActive (true);
		} else {
			// The label is reset to "0" even though the badge is hidden.
			label.text = "0";
			shopDisplayCountObj.SetActive (false);
		}
		
		//home
		homeDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>().text = "0";
		homeDisplayCountObj.SetActive (false);
		//card
		cardDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>().text = "0";
		cardDisplayCountObj.SetActive (false);
		//costume
		costumeDisplayCountObj.SearchChild("CountIconLabel").GetComponent <UILabel>().text = "0";
		costumeDisplayCountObj.SetActive (false);
		
	}

	/// <summary>
	/// Same cap as the shop badge: 100 requests show "99+" at size 14, 3 show "3" at size 16, and
	/// zero or a negative count hides the badge.
	/// </summary>
	public void RefreshFooterFriendMenuIconlabel(int appliedFriendCount)
	{
		UILabel friendDisplayLabel = friendDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>();

		if (appliedFriendCount > 0) {
			
			if(appliedFriendCount>99)
			{
				friendDisplayLabel.text="99+";
				friendDisplayLabel.fontSize=14;
			}
			else
			{
				friendDisplayLabel.text=appliedFriendCount.ToString();
				friendDisplayLabel.fontSize=16;
			}
			
			friendDisplayCountObj.SetActive (true);
		} else {
			friendDisplayLabel.text = "0";
			friendDisplayCountObj.SetActive (false);
		}
	}

	/// <summary>
	/// The quest badge shows "!" rather than a number when existMeetEvent is true.
	/// </summary>
	public void RefreshFooterQuestMenuIconlabel(bool existMeetEvent)
	{
		if (existMeetEvent) {
			questDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>().text = "!";
			questDisplayCountObj.SetActive (true);
		} else {
			questDisplayCountObj.SearchChild("CountIconLabel").GetComponent<UILabel>().text = "0";
			questDisplayCountObj.SetActive (false);
		}
	}
	
	/// <summary>
	/// Runs from Start, after Awake has cached the objects, so every field used here is already
	/// set.
	/// </summary>
	public IEnumerator loadAssetBundle()
	{
		//background
		Sprite tempSprite = null;
		// tempSprite is reused: each load overwrites it through the callback before it is read.
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Background", r => tempSprite = r)) ;
		gameObject.GetComponent<UI2DSprite>().sprite2D = tempSprite;

		//CountIconLabel
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Icon_Number", r => tempSprite = r)) ;
		homeDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;
		questDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;
		cardDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;
		costumeDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;
		shopDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;
		friendDisplayCountObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;

		//home
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Home", r => tempSprite = r)) ;
		// Button sprites are kept in locals and assigned together at the end, except the friend
		// sprite, which is set as soon as it loads.
		Sprite HomeSpr = tempSprite;
		//quest
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Quest", r => tempSprite = r)) ;
		Sprite QuestSpr = tempSprite;
		//card
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Card", r => tempSprite = r)) ;
		Sprite CardSpr = tempSprite;
		//costume
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Costume", r => tempSprite = r)) ;
		Sprite CostumeSpr = tempSprite;
		//shop
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Shop", r => tempSprite = r)) ;
		Sprite ShopSpr = tempSprite;
		//friend
		yield return StartCoroutine (BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_Footer_Button_Friend", r => tempSprite = r)) ;
		friendButtonObj.GetComponent<UI2DSprite>().sprite2D = tempSprite;

		// Set sprite.
		homeButtonObj.GetComponent<UI2DSprite>().sprite2D = HomeSpr ;
		questButtonObj.GetComponent<UI2DSprite>().sprite2D = QuestSpr ;
		cardButtonObj.GetComponent<UI2DSprite>().sprite2D = CardSpr ;
		costumeButtonObj.GetComponent<UI2DSprite>().sprite2D = CostumeSpr ;
		shopButtonObj.GetComponent<UI2DSprite>().sprite2D = ShopSpr ;
	}
}
