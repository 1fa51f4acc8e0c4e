/*
 * A MonoBehaviour for a costume tile. On Awake it registers the "MC_Costume" sprite sheet from the
 * "uiparts" bundle with the GX_Sprite cache, then gives the optional children Lock, select,
 * curtain, Wear and New their icon sprites and hides each of them. ShortTap turns a tapped
 * AvatarSprite into a costume change call on the AvatarChange component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeItem : MonoBehaviour {

	public int ItemId;
    public GameObject avatarParentScene;


	// Use this for initialization

	void Awake () {
        InitLoad();
	}

    private void InitLoad()
    {
        // AvatarSprite Init
        AssetBundle uiBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        // Sub-assets are registered under the key "MC_Costume" with load type GAME, so the
        // getSprite calls below can fetch them by file name.
        Singleton<GX_Sprite>.getInstance.add("MC_Costume", uiBundle.LoadAssetWithSubAssets<Sprite>("MC_Costume"), GX_Sprite.E_LOAD_TYPE.GAME);

        Sprite newSprite = null;
        // Lock Image
        newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_Recycle_Icon_Lock.png");

        // Each child is optional: a missing one is skipped, and a found one gets its sprite and
        // starts hidden.
        if (this.gameObject.transform.Find("Lock") != null)
        {
            this.gameObject.transform.Find("Lock").GetComponent<Image>().sprite = newSprite;
            this.gameObject.transform.Find("Lock").gameObject.SetActive(false);
        }

        // Select Image
        newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Costume_ChangeOfClothes_Select.png");
        if (this.gameObject.transform.Find("select") != null)
        {
            this.gameObject.transform.Find("select").GetComponent<Image>().sprite = newSprite;
            this.gameObject.transform.Find("select").gameObject.SetActive(false);
        }

        //Curtain Image
        newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "Card_Card_Box_Secret.png");
        if (this.gameObject.transform.Find("curtain") != null)
        {
            this.gameObject.transform.Find("curtain").GetComponent<Image>().sprite = newSprite;
            this.gameObject.transform.Find("curtain").gameObject.SetActive(false);
        }

        //Wear Image
        newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "_UI_StatusIcon_Equipment.png");
        if (this.gameObject.transform.Find("Wear") != null)
        {
            this.gameObject.transform.Find("Wear").GetComponent<Image>().sprite = newSprite;
            this.gameObject.transform.Find("Wear").gameObject.SetActive(false);
        }


        // New Image
        newSprite = Singleton<GX_Sprite>.getInstance.getSprite("MC_Costume", "_UI_StatusIcon_New.png");
        if (this.gameObject.transform.Find("New") != null)
        {
            this.gameObject.transform.Find("New").GetComponent<Image>().sprite = newSprite;
            this.gameObject.transform.Find("New").gameObject.SetActive(false);
        }
    }

    public void ShortTap(GameObject obj)
    {
        UserAvatar avatarData = obj.GetComponent<AvatarSprite>().AvatarData;
        int itemType = avatarData.AvatarItemType;
        // Item types 3 and 4 are swapped before the call, so 3 in the avatar data is sent as 4 and
        // 4 as 3; other types pass through unchanged.
        if (itemType == 3)
        {
            itemType = 4;
        }
        else if(itemType == 4) {
            itemType = 3;
        }
        // The item id is the tapped object's name with "AvatarSprite" removed, so "AvatarSprite57"
        // gives 57. int.Parse throws if anything non-numeric remains.
        int itemId = int.Parse(obj.name.Replace("AvatarSprite", string.Empty));
        // The AvatarChange object is found by name on the first tap and kept for later taps.
        if(avatarParentScene == null){
            avatarParentScene = GameObject.Find ("AvatarChange");
        }
        avatarParentScene.GetComponent<AvatarChange> ().ChangeCostume (itemType, itemId, true);
    }
}
