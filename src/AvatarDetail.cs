/*
 * Shows the detail screen for one avatar item: a catalogue entry when Type is "AvatarBook", or an
 * item the user owns for any other Type. Start skins the navigation bar, reads the user id and
 * loads the matching local row. Init then draws the previews, the equippable-character icons, the
 * skill text, the cost and the rank, and InitLoad adds the fixed sprites. The favourite button
 * inverts the stored FAVORITE value, saves it locally and sends it to the server, and the callback
 * either confirms the change or writes the old value back. The back button calls SetEnd, which
 * re-sorts the calling list if a favourite changed and destroys this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アバター詳細
/// </summary>
public class AvatarDetail : MonoBehaviour {
	/// <summary>
	/// The values match the character ids returned by GetTargetSetIdToCharacterIds, and Init maps
	/// each one to one of the six icon buttons.
	/// </summary>
	private enum characterList : int
	{
		Miku   = 1,
		Rin    = 2,
		Len    = 3,
		Luka   = 4,
		Kaito  = 5,
		Meiko  = 6,
	};



#region 変数

	/// <summary>
	/// アバター内容
	/// アバターアイテムのid
	/// </summary>
	public int ItemId;

	/// <summary>
	/// 画面が呼び出された時の表示画面に対しての処理を変える用
	/// </summary>
	public string Type;

	/// <summary>
	/// 上記同様
	/// コスチュームボックス
	/// </summary>
	private GameObject costumeScene;


	/// <summary>
	/// お気に入り状態かの判断用
	/// </summary>
	private bool isLock;

	/// <summary>
	/// 最高ランクかの判断用
	/// </summary>
	private bool isMaxRank;

	/// <summary>
	/// 最高状態(4)かアイテム進化後(6)かの判断用
	/// </summary>
	private bool isMaxView;

	/// <summary>
	/// ユーザーID
	/// </summary>
	private int userId;

	/// <summary>
	/// L_USER_AVATAR_ITEMにあるデータ
	/// </summary>
	L_USER_AVATAR_ITEM vAvatarItem;

	/// <summary>
	/// L_USER_AVATAR_BOOKにあるデータ
	/// AvatarBox以外の時に利用
	/// </summary>
	L_USER_AVATAR_BOOK uBook;

	/// <summary>
	/// 最大ランク用
	/// メインから飛ばされる最大数値を決めるためにだけ利用
	/// </summary>
	private const int MAX_RARE = 5;

	/// <summary>
	/// お気に入りを変更時にAvatarBoxの処理有無を判断する変数
	/// </summary>
	private bool isLockChange;

	/// <summary>
	/// 一回だけのタップしか実行しないように制御する用
	/// </summary>
	private bool isBackButton;

	/// <summary>
	/// 一回だけのタップしか実行しないように制御する用
	/// </summary>
	private bool isLockButton;




#endregion	// 変数



#region メソッド

	/// <summary>
	/// 表示初期化処理.
	/// </summary>
	void Start () {
		// パンくずリストの変更
		Singleton<MC_Navigation>.getInstance.drawNavigation( "CostumeEnhanceDetail", string.Empty, false );

		// Start reads Type and ItemId, so whoever creates this screen must assign both before its
		// first frame.
		GameObject navigation = this.gameObject.transform.Find("NavigationBar").gameObject;
		
		AssetBundle myAssetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

		// Each sprite is assigned only if it is found, so a missing asset leaves the image already
		// in the scene.
		Sprite titleSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if(titleSprite != null) {
			navigation.GetComponent<Image>().sprite = titleSprite;
		}
	
		GameObject titleUIState_Sub = navigation.transform.Find("BackButton").gameObject;
		Sprite titleUISprite_Sub = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(titleUISprite_Sub != null) {
			titleUIState_Sub.GetComponent<Image>().sprite = titleUISprite_Sub;
		}
		
		Sprite backSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Background"));
		if(backSprite != null) {
			this.gameObject.transform.Find("Background").GetComponent<Image>().sprite = backSprite;
		}








		// ユーザーID
		U_STATUS userDataAry = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null, MC_LocalData.E_CONDITION.AND )[0];
		// The first U_STATUS row supplies the user id, which is used for the item query below and
		// later for the favourite update.
		userId = userDataAry.USER_ID;
	
		// dic is the AND filter passed to loadData, and each key names a column that must match.
		Dictionary<string, object> dic = new Dictionary<string, object>();
		// A catalogue entry is keyed by AVATAR_ITEM_ID alone, while an owned item is keyed by both
		// owner and row ID. Each branch fills only one of uBook or vAvatarItem, and later methods
		// choose between them with the same Type test, so a matching row is expected here.
		if (Type == "AvatarBook") {
			dic.Add ("AVATAR_ITEM_ID", ItemId);
			uBook = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_BOOK>( dic, MC_LocalData.E_CONDITION.AND )[0];
			navigation.transform.Find("Text").gameObject.GetComponent<Text>().text = uBook.ITEM_NAME;
		} else {
			dic.Add ("USER_ID", userId);
			dic.Add ("ID", ItemId);
			vAvatarItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>( dic, MC_LocalData.E_CONDITION.AND )[0];
			navigation.transform.Find("Text").gameObject.GetComponent<Text>().text = vAvatarItem.ITEM_NAME;
		}

		// 初期化処理
		Init();
	}

	/// <summary>
	/// 初期化処理.
	/// </summary>
	private void Init() {
		// 初期化
		string assetName = string.Empty;
		// The fields needed from uBook or vAvatarItem are first copied into these locals, so that
		// the drawing code below is shared by both sources.
		string assetNameSub = string.Empty;
		string assetNameSubSub = string.Empty;
		string skillNameMain = string.Empty;
		string skillNameMainSub = string.Empty;
		string skillNameSub = string.Empty;
		string skillNameSubSub = string.Empty;
		int targetSetId = 0;
		int cost = 0;
		int lockMark = 0;

		// AvatarBookとそれ以外で処理を分ける
		if (Type == "AvatarBook") {
			// アセットネームとアセットネームサブの取得
			assetName = uBook.ICON_ASSET_PATH.ToLower();
			assetNameSub = uBook.ICON_ASSET_PATH.ToLower();
			assetNameSubSub = uBook.AVATAR_ITEM_ID.ToString() + "_Preview";
			targetSetId = uBook.TARGET_SET_ID;
			cost = uBook.MIN_ITEM_COST;
			skillNameMain = uBook.MIN_PRIMARY_SKILL_NAME;
			skillNameMainSub = uBook.MIN_PRIMARY_SKILL_EXPLAIN;
			skillNameSub = uBook.MIN_SECONDARY_SKILL_NAME;
			skillNameSubSub = uBook.MIN_SECONDARY_SKILL_EXPLAIN;
			// AvatarBookの最大ランクか否かの比較処理
			if (uBook.IS_MAX_RANK == 1) {
				// For a catalogue entry the max flag comes from IS_MAX_RANK, which swaps in the
				// MAX_ cost and skill fields while the icon path stays the same.
				isMaxRank = true;
				assetName = uBook.ICON_ASSET_PATH.ToLower();
				cost = uBook.MAX_ITEM_COST;
				skillNameMain = uBook.MAX_PRIMARY_SKILL_NAME;
				skillNameMainSub = uBook.MAX_PRIMARY_SKILL_EXPLAIN;
				skillNameSub = uBook.MAX_SECONDARY_SKILL_NAME;
				skillNameSubSub = uBook.MAX_SECONDARY_SKILL_EXPLAIN;
			}
		} else {
			assetName = vAvatarItem.ICON_ASSET_PATH.ToLower();
			assetNameSub = vAvatarItem.ICON_ASSET_PATH.ToLower();
			assetNameSubSub = vAvatarItem.AVATAR_ITEM_ID.ToString() + "_Preview";
			targetSetId = vAvatarItem.TARGET_SET_ID;
			cost = vAvatarItem.ITEM_COST;
			lockMark = vAvatarItem.FAVORITE;
			skillNameMain = vAvatarItem.PRIMARY_SKILL_NAME;
			skillNameMainSub = vAvatarItem.PRIMARY_SKILL_EXPLAIN;
			skillNameSub = vAvatarItem.SECONDARY_SKILL_NAME;
			skillNameSubSub = vAvatarItem.SECONDARY_SKILL_EXPLAIN;
			// AvatarBook以外の最大ランクか否かの比較処理
			if (vAvatarItem.RANK == vAvatarItem.MAX_RANK) {
				// An owned item counts as max only when RANK equals MAX_RANK, as in 5/5, and its
				// cost and skills stay as stored for that row.
				isMaxRank = true;
			}
		}	// if
		// isMaxView starts true because the max preview is now shown in ItemMaxRank, and
		// OnItemButtonClick reads and toggles this flag.
		if (isMaxRank) {
			isMaxView = true;
			this.gameObject.transform.Find ("ItemMaxRank").gameObject.SetActive (true);
			// Only max-rank items activate ItemMaxRank here, and it loads "<id>_Max_Preview" from
			// the lower-cased icon path, for example "1203_Max_Preview" for item 1203.
			this.gameObject.transform.Find ("ItemMaxRank").GetComponent<MC_ImageLoader> ().setup_assetBundle (0, assetName, (Type == "AvatarBook" ? uBook.AVATAR_ITEM_ID : vAvatarItem.AVATAR_ITEM_ID).ToString() + "_Max_Preview");
		}
	
		// The normal preview is loaded for every item as "<id>_Preview" from the same path.
		this.gameObject.transform.Find("Item").GetComponent<MC_ImageLoader>().setup_assetBundle(0, assetNameSub, assetNameSubSub);
		// 使用可能キャラクターアバターの表示処理、最初は非表示にして使用可能なアバターのみ色を付け表示する
		GameObject graphArea = GameObject.Find("CharacterSelectionWindowGrid");
		// All six icons are greyed first so that only the characters returned for the target set
		// are recoloured below; an id outside 1 to 6 matches no case and leaves every icon grey.
		graphArea.transform.Find("Button01MikuIcon").GetComponent<Image>().color = Color.gray;
		graphArea.transform.Find("Button02RinIcon").GetComponent<Image>().color = Color.gray;
		graphArea.transform.Find("Button03LenIcon").GetComponent<Image>().color = Color.gray;
		graphArea.transform.Find("Button04LukaIcon").GetComponent<Image>().color = Color.gray;
		graphArea.transform.Find("Button05KaitoIcon").GetComponent<Image>().color = Color.gray;
		graphArea.transform.Find("Button06MeikoIcon").GetComponent<Image>().color = Color.gray;
		int[] targetSetIdAssem={targetSetId};
		// The lookup takes an array, so the single set id is wrapped in a one-element array.
		int[] setList = GetComponent<MC_AvatarItem>().GetTargetSetIdToCharacterIds(targetSetIdAssem);
		foreach (int characterId in setList) {
			switch (characterId) {
			case (int)characterList.Miku:
				graphArea.transform.Find("Button01MikuIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			case (int)characterList.Rin:
				graphArea.transform.Find("Button02RinIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			case (int)characterList.Len:
				graphArea.transform.Find("Button03LenIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			case (int)characterList.Luka:
				graphArea.transform.Find("Button04LukaIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			case (int)characterList.Kaito:
				graphArea.transform.Find("Button05KaitoIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			case (int)characterList.Meiko:
				graphArea.transform.Find("Button06MeikoIcon").GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);
				break;
			}
		}
		// スキル説明を表示
		string skillExplain = string.Empty;
		// For example, main skill "A" with text "x" and no sub skill gives "< A > \n x"; a sub
		// skill adds a blank line and then its own block in the same form.
		if (skillNameMain != null && skillNameMain.Length > 0) {
			skillExplain = "< " + skillNameMain + " > \n";
			skillExplain = skillExplain + " " + skillNameMainSub;
		}
		// サブスキルが設定されているか否かの比較処理
		if (skillNameSub != null && skillNameSub.Length > 0) {
			skillExplain += "\n\n";
			skillExplain = skillExplain + "< " + skillNameSub + " > \n";
			skillExplain = skillExplain + " " + skillNameSubSub;
		}
		// それでもスキルが設定されていない場合、「スキルなし」を表示
		if (skillExplain.Length <= 0) {
			// This text is used when both skill names are null or empty.
			skillExplain = Singleton<MC_CommonText>.getInstance.Get("CostumeDetaiil_NoSkill");
		}
		GameObject.Find("DiscriptionScroll").transform.Find("Description").GetComponent<Text>().text = skillExplain;

		// アバターによって表示処理を変える
		string rank = string.Empty;
		// Catalogue entries have no favourite state and no rank, so the lock button and the rank
		// label are hidden and rank stays empty.
		if (Type == "AvatarBook") {
			this.gameObject.transform.Find("Lock").gameObject.SetActive(false);
			this.gameObject.transform.Find("Cost").transform.Find("LockText").gameObject.SetActive(false);
		} else {
			// FAVORITE 1 means favourite, and any other value is treated as not favourite.
			if (lockMark == 1) {
				isLock = true;
			} else {
				isLock = false;
			}
			// LockMarkChange draws the icon from isLock, so isLock has to be set just before this
			// call.
			LockMarkChange();
			// For example, RANK 3 and MAX_RANK 5 give "3/5".
			rank = vAvatarItem.RANK + "/" + vAvatarItem.MAX_RANK;
		}
		this.gameObject.transform.Find("Cost").transform.Find("CostTextData").GetComponent<Text>().text = cost.ToString();
		this.gameObject.transform.Find("Cost").transform.Find("LockText").GetComponent<Text>().text = rank;

		// 初期読み込み
		InitLoad();
	}

	/// <summary>
	/// 初期読み込み.
	/// </summary>
	private void InitLoad() {
		// ボーン画像の読み込み用
		AssetBundle myAssetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// InitLoad fills the sprites and labels that do not depend on the item, and it sets
		// sprites on the same character images whose colours Init has just set.
		Sprite myUiSprite = null;

		// 金額ボタンの画像の読み込み
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Background_Cost"));
		this.gameObject.transform.Find("Cost").GetComponent<Image>().sprite = myUiSprite;
		// 金額の表示
		this.gameObject.transform.Find("Cost").transform.Find("CostText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel");
		// お気に入りボタンの画像の読み込み
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		this.gameObject.transform.Find("Lock").GetComponent<Image>().sprite = myUiSprite;

		// 使用可能キャラ表示エリアの背景画像と文字の表示
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Background_Chara"));
		this.gameObject.transform.Find("CharacterSelectionWindow").GetComponent<Image>().sprite = myUiSprite;
		this.gameObject.transform.Find("CharacterSelectionWindow").transform.Find("CharacterSelectionWindowText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_CharacterEquipAble");
		// 使用可能キャラクター画像の読み込み、Miku < Rin < Len < Luka < Kaito < Meiko
		GameObject characterList = GameObject.Find("CharacterSelectionWindowGrid");
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku"));
		characterList.transform.Find("Button01MikuIcon").GetComponent<Image>().sprite = myUiSprite;
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin"));
		characterList.transform.Find("Button02RinIcon").GetComponent<Image>().sprite = myUiSprite;
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len"));
		characterList.transform.Find("Button03LenIcon").GetComponent<Image>().sprite = myUiSprite;
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka"));
		characterList.transform.Find("Button04LukaIcon").GetComponent<Image>().sprite = myUiSprite;
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito"));
		characterList.transform.Find("Button05KaitoIcon").GetComponent<Image>().sprite = myUiSprite;
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko"));
		characterList.transform.Find("Button06MeikoIcon").GetComponent<Image>().sprite = myUiSprite;

		// スキル説明エリアの背景の読み込み
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Background_Text"));
		this.gameObject.transform.Find("DiscriptionArea").GetComponent<Image>().sprite = myUiSprite;
	}

	/// <summary>
	/// 戻り
	/// </summary>
	public void OnBackButtonClick() {

		// isBackButton blocks repeat taps until SetEnd clears it.
		if (isBackButton == false) {
			isBackButton = true;
			SetEnd(false);
		}
	}

	/// <summary>
	/// お気に入り処理
	/// </summary>
	public void OnLockButtonClick() {
		// The flag is cleared when the favourite request answers, so taps are ignored while it
		// is pending.
		if (isLockButton) {
			return;
		}
		isLockButton = true;
		LockAvatarItems(userId, ItemId);
	}

	/// <summary>
	/// アバター表示変更
	/// </summary>
	public void OnItemButtonClick() {
		// The skill text is rebuilt from the same fields Init uses, and the two previews are then
		// swapped only for a max-rank item.
		string assetName = string.Empty;
		string assetNameMax = string.Empty;
		string assetNameMin = string.Empty;
		string assetNameMinSub = string.Empty;
		string skillNameMain = string.Empty;
		string skillNameMainSub = string.Empty;
		string skillNameSub = string.Empty;
		string skillNameSubSub = string.Empty;

		// assetName and assetNameMin hold the same lower-cased path and differ only in the file
		// name each is paired with.
		if (Type == "AvatarBook") {
			assetName = uBook.ICON_ASSET_PATH.ToLower();
			assetNameMax = uBook.AVATAR_ITEM_ID.ToString() + "_Max_Preview";
			assetNameMin = uBook.ICON_ASSET_PATH.ToLower();
			assetNameMinSub = uBook.AVATAR_ITEM_ID.ToString() + "_Preview";
			skillNameMain = uBook.MIN_PRIMARY_SKILL_NAME;
			skillNameMainSub = uBook.MIN_PRIMARY_SKILL_EXPLAIN;
			skillNameSub = uBook.MIN_SECONDARY_SKILL_NAME;
			skillNameSubSub = uBook.MIN_SECONDARY_SKILL_EXPLAIN;
			// AvatarBookの最大ランクか否かの比較処理
			if (uBook.IS_MAX_RANK == 1) {
				isMaxRank = true;
				skillNameMain = uBook.MAX_PRIMARY_SKILL_NAME;
				skillNameMainSub = uBook.MAX_PRIMARY_SKILL_EXPLAIN;
				skillNameSub = uBook.MAX_SECONDARY_SKILL_NAME;
				skillNameSubSub = uBook.MAX_SECONDARY_SKILL_EXPLAIN;
			}
		} else {
			assetName = vAvatarItem.ICON_ASSET_PATH.ToLower();
			assetNameMax = vAvatarItem.AVATAR_ITEM_ID.ToString() + "_Max_Preview";
			assetNameMin = vAvatarItem.ICON_ASSET_PATH.ToLower();
			assetNameMinSub = vAvatarItem.AVATAR_ITEM_ID.ToString() + "_Preview";
			skillNameMain = vAvatarItem.PRIMARY_SKILL_NAME;
			skillNameMainSub = vAvatarItem.PRIMARY_SKILL_EXPLAIN;
			skillNameSub = vAvatarItem.SECONDARY_SKILL_NAME;
			skillNameSubSub = vAvatarItem.SECONDARY_SKILL_EXPLAIN;
			// AvatarBook以外の最大ランクか否かの比較処理
			if (vAvatarItem.RANK == vAvatarItem.MAX_RANK) {
				isMaxRank = true;
			}
		}
		// スキル説明を表示
		string skillExplain = string.Empty;
		if (skillNameMain != null && skillNameMain.Length > 0) {
			skillExplain = "< " + skillNameMain + " > \n";
			skillExplain = skillExplain + " " + skillNameMainSub;
		} else {
			skillNameMain = string.Empty;
		}
		// サブスキルが設定されているか否かの比較処理
		if (skillNameSub != null && skillNameSub.Length > 0) {
			skillExplain += "\n\n";
			skillExplain = skillExplain + "< " + skillNameSub + " > \n";
			skillExplain = skillExplain + " " + skillNameSubSub;
		} else {
			skillNameSub = string.Empty;
		}
		// それでもスキルが設定されていない場合、「スキルなし」を表示
		if (skillExplain.Length <= 0) {
			skillExplain = Singleton<MC_CommonText>.getInstance.Get("CostumeDetaiil_NoSkill");
		}
		// This finds Description through DiscriptionArea under this object, where Init searches
		// the scene by name.
		this.gameObject.transform.Find("DiscriptionArea").Find("DiscriptionScroll").Find("Description").GetComponent<Text>().text = skillExplain;
		// While isMaxView is true, Item gets "<id>_Preview" and ItemMaxRank gets
		// "<id>_Max_Preview", and the flag is then cleared. The next tap puts the max preview in
		// Item and the normal one in ItemMaxRank and sets the flag again.
		if (isMaxRank) {
			if (isMaxView) {
				ChangeItemView(assetNameMin, assetNameMinSub, assetName, assetNameMax);
				isMaxView = false;
			} else {
				ChangeItemView(assetName, assetNameMax, assetNameMin, assetNameMinSub);
				isMaxView = true;
			}
		}
	}

	/// <summary>
	/// アイテムの表示処理を変更する.
	/// </summary>
	private void ChangeItemView(string path, string name, string maxPath, string maxName){
		// ItemMaxRank takes maxPath and maxName, Item takes path and name, and both loaders are
		// given bundle index 0.
		this.gameObject.transform.Find("ItemMaxRank").GetComponent<MC_ImageLoader>().setup_assetBundle(0, maxPath, maxName);
		this.gameObject.transform.Find("Item").GetComponent<MC_ImageLoader>().setup_assetBundle(0, path, name);
	}

	/// <summary>
	/// 表示非表示
	/// </summary>
	private void LockMarkChange() {
		AssetBundle myAssetBundle_uiparts = null;
		Sprite myUiSprite = null;
		string lockMark = string.Empty;
		// The sprite follows isLock: the lock icon for a favourite and the unlock icon otherwise.
		if (isLock) {
			lockMark = "Costume_Recycle_Icon_Lock";
		} else {
			lockMark = "Costume_Detail_Unlock";
		}
		myAssetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		myUiSprite = myAssetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", lockMark));
		this.gameObject.transform.Find("Lock").transform.Find("LockMark").GetComponent<Image>().sprite = myUiSprite;
	}

	/// <summary>
	/// アイテムロックのローカル処理.
	/// </summary>
	public void LockAvatarItems(int userId, int itemId) {
		// favorite ends as the inverse of the row's current value: 1 becomes 0, and any other
		// value becomes 1.
		int favorite = 0;
		List<L_USER_AVATAR_ITEM> tmpData = new List<L_USER_AVATAR_ITEM>();

		Dictionary<string, object> dic = new Dictionary<string, object>();
		dic.Add("USER_ID", userId);
		dic.Add("ID", itemId);
		tmpData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(dic, MC_LocalData.E_CONDITION.AND);
		List<U_AVATAR_ITEM> uData = new List<U_AVATAR_ITEM>();
		// 該当する内容が空か否かをしたで判断する
		if (tmpData != null && tmpData.Count > 0) {
			// Each matching row is copied into a U_AVATAR_ITEM with FAVORITE inverted, and the
			// whole list is sent through ChangeAvatarItemsApi.
			foreach (L_USER_AVATAR_ITEM val in tmpData) {
				U_AVATAR_ITEM uVal = new U_AVATAR_ITEM();
				uVal.ID = val.ID;
				uVal.USER_ID = val.USER_ID;
				uVal.AVATAR_ITEM_ID = val.AVATAR_ITEM_ID;
				uVal.TARGET_SET_ID = val.TARGET_SET_ID;
				uVal.STATUS = val.STATUS;
				uVal.RANK = val.RANK;
				uVal.ITEM_COST = val.ITEM_COST;
				uVal.ENABLE = val.ENABLE;
				uVal.INS_DATE = val.INS_DATE;
				uVal.UPD_DATE = val.UPD_DATE;
				if (val.FAVORITE == 1) {
					favorite = 0;
					uVal.FAVORITE = 0;
				} else {
					favorite = 1;
					uVal.FAVORITE = 1;
				}
				uData.Add(uVal);
			}
			// ローカル内容がAPIで合わせて変更する
			ChangeAvatarItemsApi(uData);
		}
		// Lockの情報を更新する処理
		tmpData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		// The whole table is reloaded and only the row whose ID equals itemId gets the inverted
		// value, which is saved before the server answers. If the request fails,
		// _onChangeAvatarItemsApi writes the value from isLock back.
		foreach (L_USER_AVATAR_ITEM val in tmpData) {
			if (val.ID == itemId) {
				val.FAVORITE = favorite;
				break;
			}
		}
		// アバターボックスを直接オブジェクトに渡して変更する
		Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = tmpData;
		// ローカルに保存する
		Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(tmpData);
	}

	/// <summary>
	/// 終わり処理.
	/// </summary>
	/// <param name="isFinalize">終了処理かの判断用 true:終了</param>
	public void SetEnd(bool isFinalize) {
		// Type also serves as the name of the calling screen's GameObject, which is looked up by
		// that name here.
		costumeScene = GameObject.Find(Type);
		if (costumeScene != null) {
			// The four list types are handled the same way: each re-sorts its MC_AvatarList only
			// when a favourite change has succeeded on this screen.
			if (Type == "AvatarBox") {
				MC_AvatarList avatarBox = costumeScene.GetComponent<MC_AvatarList>();
				if (avatarBox != null) {
					if (isLockChange) {
						StartCoroutine(avatarBox.setupSort());
					}
				}
			} else if (Type == "AvatarRankup") {
				MC_AvatarList avatarRankup = costumeScene.GetComponent<MC_AvatarList>();
				if (avatarRankup != null) {
					if (isLockChange) {
						StartCoroutine(avatarRankup.setupSort());
					}
				}
			} else if (Type == "AvatarRecycle") {
				MC_AvatarList avatarRecycle = costumeScene.GetComponent<MC_AvatarList>();
				if (avatarRecycle != null) {
					if (isLockChange) {
						StartCoroutine(avatarRecycle.setupSort());
					}
				}
			} else if (Type == "AvatarChange") {
				MC_AvatarList avatarChange = costumeScene.GetComponent<MC_AvatarList>();
				if (avatarChange != null) {
					if (isLockChange) {
						StartCoroutine(avatarChange.setupSort());
					}
				}
			}
			// The flag is cleared so that a later call does not sort again.
			isLockChange = false;
			// The calling screen is moved back to the origin.
			costumeScene.transform.localPosition = new Vector3(0, 0, 0);
		}

		isBackButton = false;
		if (gameObject != null) {
			Destroy(gameObject);
		}
	}



	#region アバター変更
	/// <summary>
	/// The request is registered under the name "ChangeUserAvatarItemAPI" and then sent, and
	/// _onChangeAvatarItemsApi receives whether the connection succeeded.
	/// </summary>
	public void ChangeAvatarItemsApi(List<U_AVATAR_ITEM> data) {
		ChangeUserAvatarItemAPI api = new ChangeUserAvatarItemAPI(data, _onChangeAvatarItemsApi);
		Singleton<MC_ApiMng>.getInstance.createApi("ChangeUserAvatarItemAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("ChangeUserAvatarItemAPI");
	}
	
	private void _onChangeAvatarItemsApi(bool bConnect) {
		// On failure isLock still holds the state from before the tap, so writing it back undoes
		// the local change made in LockAvatarItems, and the button is released for another try.
		if (!bConnect) {
			// お気に入り失敗
			List<L_USER_AVATAR_ITEM> tmpData = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
			foreach (L_USER_AVATAR_ITEM val in tmpData) {
				if (val.ID == ItemId) {
					val.FAVORITE = isLock ? 1 : 0;
					break;
				}
			}
			Singleton<MC_GameData>.getInstance.listL_UserAvatarItem = tmpData;
			Singleton<MC_LocalData>.getInstance.saveData<L_USER_AVATAR_ITEM>(tmpData);
			isLockButton = false;
			return;
		}
		// お気に入り成功
		// お気に入り演出関連
		isLock = !isLock;
		isLockChange = true;
		LockMarkChange();
		// アバターチェンジの場合
		if (Type == "AvatarChange") {
			// The AvatarChange screen is given the item id and the new lock state.
			GameObject.Find(Type).GetComponent<AvatarChange>().SetLockData(ItemId, isLock);
		}
		isLockButton = false;
	}


	#endregion


#endregion		// メソッド

}
