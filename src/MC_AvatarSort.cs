/*
 * Fills the avatar costume sort menu with its sprites and localized labels when it starts.
 * InitLoad loads each sprite from the "uiparts" bundle and finds each part by its child name,
 * covering the title, six character icons, three body-part buttons, two display-order rows and the
 * close and OK buttons. It sets only appearance and text; no selection state or sort logic is
 * handled here. Each child is reached by a fixed name, so a renamed or missing object makes the
 * chained GetComponent call throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_AvatarSort : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// InitLoad runs once here; nothing in this class refreshes the labels later.
		this.InitLoad();
	}

	// ローカライズ init処理.
	private void InitLoad()
	{
        AssetBundle vAssetBundle_parts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");

        // 共通パーツ.
        Sprite SPR_BG = null;
        // One checker sprite is shared by every Checker image in the menu, on icons and buttons
        // alike.
        Sprite SPR_CHECK_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Checker"));
        // SPR_BG is reused: first the panel background, then each character icon in turn, each
        // assigned before the next load overwrites it.
        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Background"));
        this.gameObject.GetComponent<Image>().sprite = SPR_BG;

        // 組み合わせカテゴリタイトル.
        this.gameObject.transform.Find("01CostumeBoxSortManuText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_WindowTitle");

        // 着せ替え用キャラ指定.
        GameObject goTable_Character = this.gameObject.transform.Find("02EquipmentCharacterTable").gameObject;
        // The header joins two separate texts with no separator between them.
        goTable_Character.transform.Find("0201EquipmentCharacterTableText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Wear") + Singleton<MC_CommonText>.getInstance.Get("SortMenu_Character");
        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Miku"));
        // 着せ替え用キャラインデックス.
        GameObject goTable_CharacterIcon = goTable_Character.transform.Find("0202CharacterIconTable").gameObject;
        // Icons are found by name, so these blocks need not follow the numeric prefixes of the
        // child objects.
        goTable_CharacterIcon.transform.Find("01MikuIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("01MikuIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Rin"));
        goTable_CharacterIcon.transform.Find("02RinIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("02RinIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Kaito"));
        goTable_CharacterIcon.transform.Find("05KaitoIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("05KaitoIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Luka"));
        goTable_CharacterIcon.transform.Find("04LukaIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("04LukaIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Meiko"));
        goTable_CharacterIcon.transform.Find("06MeikoIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("06MeikoIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        SPR_BG = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_Detail_Icon_Len"));
        goTable_CharacterIcon.transform.Find("03LenIcon").GetComponent<Image>().sprite = SPR_BG;
        goTable_CharacterIcon.transform.Find("03LenIcon").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        // 組み合わせ部位指定.
        GameObject goTable_PartsName = goTable_Character.transform.Find("0203PartsNameTable").gameObject;

        // SPR_Button_ON is reloaded per group: orange for the body-part buttons, green for the
        // first order row, white for the second, then the close and OK sprites; each group must be
        // assigned before the next load replaces it.
        Sprite SPR_Button_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_Orange"));
        goTable_PartsName.transform.Find("01PartsButtonHair").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_PartsName.transform.Find("01PartsButtonHair").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Head");
        goTable_PartsName.transform.Find("01PartsButtonHair").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_PartsName.transform.Find("02PartsButtonClothes").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_PartsName.transform.Find("02PartsButtonClothes").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Clothe");
        goTable_PartsName.transform.Find("02PartsButtonClothes").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_PartsName.transform.Find("03PartsButtonArms").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_PartsName.transform.Find("03PartsButtonArms").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Arms");
        goTable_PartsName.transform.Find("03PartsButtonArms").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        // 表示順指定.
        GameObject goTable_DisplayOrder = this.gameObject.transform.Find("03DisplayOrderTable").gameObject;
        goTable_DisplayOrder.transform.Find("0301DisplayOrderTableLabel").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_SortTypeTitle");

        // 表示順１.
        GameObject goTable_DisplayOrderNum1 = this.gameObject.transform.Find("0302DispalyOrderTable01").gameObject;
        SPR_Button_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_Green"));
        // The cost button gets a sprite and a checker but no label here, so its text is whatever
        // the prefab holds.
        goTable_DisplayOrderNum1.transform.Find("01ButtonCost").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_DisplayOrderNum1.transform.Find("01ButtonCost").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_DisplayOrderNum1.transform.Find("02ButtonRank").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_DisplayOrderNum1.transform.Find("02ButtonRank").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Rank");
        goTable_DisplayOrderNum1.transform.Find("02ButtonRank").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_DisplayOrderNum1.transform.Find("03ButtonReceiveOrder").GetComponent<Image>().sprite = SPR_Button_ON;
        // The receive-order label is filled only when empty, so text already set on it is kept;
        // the slash path finds ButtonText under the button in one Find call.
        if (goTable_DisplayOrderNum1.transform.Find("03ButtonReceiveOrder/ButtonText").GetComponent<Text>().text == string.Empty)
        {
            goTable_DisplayOrderNum1.transform.Find("03ButtonReceiveOrder/ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_GetId");
        }
        goTable_DisplayOrderNum1.transform.Find("03ButtonReceiveOrder").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_DisplayOrderNum1.transform.Find("04ButtonLocked").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_DisplayOrderNum1.transform.Find("04ButtonLocked").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Favorite");
        goTable_DisplayOrderNum1.transform.Find("04ButtonLocked").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        // 表示順２.
        GameObject goTable_DisplayOrderNum2 = this.gameObject.transform.Find("0302DispalyOrderTable02").gameObject;
        SPR_Button_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Costume_Button_White"));
        goTable_DisplayOrderNum2.transform.Find("01ButtonAssend").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_DisplayOrderNum2.transform.Find("01ButtonAssend").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Assend");
        goTable_DisplayOrderNum2.transform.Find("01ButtonAssend").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        goTable_DisplayOrderNum2.transform.Find("02ButtonDescend").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_DisplayOrderNum2.transform.Find("02ButtonDescend").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Descend");
        goTable_DisplayOrderNum2.transform.Find("02ButtonDescend").transform.Find("Checker").GetComponent<Image>().sprite = SPR_CHECK_ON;

        // 確定・戻るボタン等.
        GameObject goTable_Button = this.gameObject.transform.Find("04ConfirmButtonTable").gameObject;
        // The close and OK buttons get no Checker sprite, unlike the selectable buttons above.
        SPR_Button_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Card_Button_Close"));
        goTable_Button.transform.Find("01CloseButton").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_Button.transform.Find("01CloseButton").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Close");

        SPR_Button_ON = vAssetBundle_parts.LoadAsset<Sprite>(string.Format("{0}.png", "Sort_Button_OK"));
        goTable_Button.transform.Find("02OKButton").GetComponent<Image>().sprite = SPR_Button_ON;
        goTable_Button.transform.Find("02OKButton").transform.Find("ButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("SortMenu_Submit");
	}
}
