/*
 * Drives a costume-change screen built from named child objects: tab images, a page of five item
 * slots, page-indicator dots, a cost label, an item description and a commit button. InitLoad must
 * first run once without reload, because it fills dictTabImage, which SetTabPage, SetPager and
 * SetPaging read. SetTabPageList fills the five ChangeItem slots from one page of the given list
 * and records the shown items in nowSetItems and nowSetItemObjs. SetItemLabel and SetLockView then
 * act only on those items, and SetTabPageSelector reads the ID stored on each slot. SetPager
 * creates the page dots, SetPaging moves the active one and DelPager removes them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

public class CostumeChangeView : ArcMonoBehaviour
{
    private const int PAGE_VIEW_COUNT = 5;  // 表示アイテム数(5)
    /// <summary>
    /// Sprites keyed "tab01" to "tab04" for the selected-tab highlight, and "pager01"/"pager02" for
    /// the active and inactive page dot; only a first, non-reload InitLoad fills this.
    /// </summary>
    private Dictionary<string, Sprite> dictTabImage;
    private Dictionary<string, GameObject> pagerObj;
    /// <summary>
    /// Object that shows the highlight for the chosen tab; SetTabPage looks it up again if InitLoad
    /// has not set it.
    /// </summary>
    private GameObject tabSelect;
    /// <summary>
    /// Icon cache keyed by asset name; it is kept across SetTabPageList calls, so paging back to an
    /// item does not load its icon again.
    /// </summary>
    private Dictionary<string, Sprite> ItemIconSprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// Label for the chosen item's name and skill text; InitLoad sets it, and SetItemLabel also
    /// looks it up when it is still unset.
    /// </summary>
    private UILabel ItemDataLabel;

    /// <summary>
    /// Dot count from the last SetPager call; it bounds the loop in SetPaging.
    /// </summary>
    private int PagerMaxPage;
    /// <summary>
    /// Pages as given to SetPaging; PrevPage lets SetPaging grey out the dot that was active
    /// before.
    /// </summary>
    private int NowPage;
    private int PrevPage;

    /// <summary>
    /// Items on the current page, keyed by ID; each SetTabPageList call rebuilds it, and
    /// SetItemLabel reads it.
    /// </summary>
    private Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_ITEM> nowSetItems = new Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_ITEM>();
    /// <summary>
    /// Slot object showing each item ID on the current page; SetLockView uses it, so items off the
    /// page are ignored.
    /// </summary>
    private Dictionary<int, GameObject> nowSetItemObjs = new Dictionary<int, GameObject>();

    private void Start()
    {
    }

	/// <summary>
	/// With isReload true nothing is loaded and only callback runs, so the sprites and lookups from
	/// the first call are kept. Each load waits for the one before it, and tempst, written by the
	/// callback, is read only after the yield.
	/// </summary>
	public IEnumerator InitLoad(bool isReload, Action callback)
	{
        if(!isReload)
        {
            this.tabSelect = this.gameObject.SearchChild("tabSelect");
            this.dictTabImage = new Dictionary<string, Sprite>();
            this.pagerObj = new Dictionary<string, GameObject>();
            UnityEngine.Sprite tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab01",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            // The Tab01 to Tab04 sprites are stored for SetTabPage to place on tabSelect; they are
            // not shown directly here.
            this.dictTabImage.Add("tab01", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab02",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.dictTabImage.Add("tab02", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab03",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.dictTabImage.Add("tab03", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab04",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.dictTabImage.Add("tab04", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_PageDot_Enable",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            // pager01 is the dot for the active page and pager02 is the dot for every other page,
            // as SetPager and SetPaging use them.
            this.dictTabImage.Add("pager01", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_PageDot_Disable",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.dictTabImage.Add("pager02", tempst);
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab05",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            // The tab buttons themselves get the Tab05 to Tab08 sprites; the Tab01 to Tab04
            // sprites go only on the highlight.
            this.gameObject.SearchChild("tab01").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.gameObject.SearchChild("tab01").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab06",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("tab02").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.gameObject.SearchChild("tab02").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab07",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("tab03").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.gameObject.SearchChild("tab03").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab08",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("tab04").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.gameObject.SearchChild("tab04").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Button_Circle",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("Button").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.gameObject.SearchChild("Button").SearchChild("Label").GetComponent<UILabel>().text = CommonText.Get("Costume_Commit");
            // The commit button starts untappable and in its disabled colour until
            // SetExecButton(true) is called.
            this.gameObject.SearchChild("Button").GetComponent<BoxCollider>().enabled = false;
            this.gameObject.SearchChild("Button").GetComponent<UI2DSprite>().color = this.gameObject.SearchChild("Button").GetComponent<ButtonScaleComponent>().disabledColor;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Arrow01",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("ButtonLeft").GetComponent<UI2DSprite>().sprite2D = tempst;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Arrow02",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("ButtonRight").GetComponent<UI2DSprite>().sprite2D = tempst;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Cost",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("Cost").GetComponent<UI2DSprite>().sprite2D = tempst;
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_Change_Text_Background",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("ItemData").GetComponent<UI2DSprite>().sprite2D = tempst;
            this.ItemDataLabel = this.gameObject.SearchChild("ItemDataLabel").GetComponent<UILabel>();
            tempst = null;
            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Tab09",
                (UnityEngine.Sprite r) => {
                    tempst = r;
                }));
            this.gameObject.SearchChild("tabView").GetComponent<UI2DSprite>().sprite2D = tempst;
        }
        // Runs after all loads on a first call, or at once on a reload.
        callback();
	}

    // 画面下部のタブのタブ変更
    public  void SetTabPage(int tabPage)
    {
        // The lookup here lets this work even when InitLoad has not set tabSelect, but
        // dictTabImage must already hold the tab images.
        if(this.tabSelect == null) {
            this.tabSelect = this.gameObject.SearchChild("tabSelect");
        }

        // tabPage runs from 1 to 4. For example, tabPage 3 puts the tab03 image on tabSelect,
        // disables tab03's collider so the open tab cannot be tapped again, and enables tab01,
        // tab02 and tab04. A value outside 1 to 4 enables all four and leaves the highlight
        // unchanged.
        for(int a=1; a<=4; a++) {
            string objName = "tab" + a.ToString("D2");
            if(a == tabPage)
            {
                this.tabSelect.GetComponent<UI2DSprite>().sprite2D = this.dictTabImage[objName];
                this.gameObject.SearchChild(objName).GetComponent<BoxCollider>().enabled = false;
            } else {
                this.gameObject.SearchChild(objName).GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    // アイテム表示
    public IEnumerator SetTabPageList(int characterId, List<BrireFen.WebApi.L_USER_AVATAR_ITEM> datas, int listPage, int selectId, bool isItem, bool isCostSort, Action callback)
    {
		// The list is drawn after a fixed quarter-second wait.
		yield return new WaitForSeconds(0.25f);


        UnityEngine.Sprite tempst = null;
		// listPage is 1-based; for example, listPage 2 gives counter 5 and dataMax 10, so slots
		// ChangeItem01 to ChangeItem05 show datas[5] to datas[9].
		int counter = CostumeChangeView.PAGE_VIEW_COUNT * (listPage - 1); // データ検索カウント
        int listNum = 1; // リストナンバー
		int dataMax = counter + CostumeChangeView.PAGE_VIEW_COUNT; // データ検索最大数
        // Cleared so that SetItemLabel and SetLockView can find only this page's items.
        this.nowSetItems.Clear();
        this.nowSetItemObjs.Clear();

        for(int i=counter; i<dataMax; i++) {
            tempst = null;
            string ObjName = "ChangeItem" + listNum.ToString("D2");
            GameObject Obj = this.gameObject.SearchChild("ItemList").SearchChild(ObjName);
            // Every overlay is reset first so nothing from the previous page survives; the
            // branches below turn on only what the item needs.
            Obj.SearchChild("Wear").SetActive(false);
            Obj.SearchChild("New").SetActive(false);
            Obj.SearchChild("curtain").SetActive(false);
            Obj.SearchChild("select").SetActive(false);
            Obj.SearchChild("Lock").SetActive(false);
            Obj.SearchChild("CostRankLabel").SetActive(false);

            if(i < datas.Count) {

                // On a duplicate ID, the first entry and its slot are kept.
                if(!this.nowSetItems.ContainsKey(datas[i].ID)) {
                    this.nowSetItems.Add(datas[i].ID, datas[i]);
                }
                if(!this.nowSetItemObjs.ContainsKey(datas[i].ID)) {
                    this.nowSetItemObjs.Add(datas[i].ID, Obj);
                }

                // Both components on the slot get the ID, and CostumeBoxItemController also gets
                // this view's name and object.
                Obj.GetComponent<CostumeChangeItemView>().ItemId = datas[i].ID;
                Obj.GetComponent<CostumeBoxItemController>().ItemId = datas[i].ID;
                Obj.GetComponent<CostumeBoxItemController>().ParentSceneName = this.gameObject.name;
                Obj.GetComponent<CostumeBoxItemController>().costumeParentScene = this.gameObject;

                string assetPath = datas[i].ICONASSETPATH;
                string assetName = string.Empty;

                // Items at maximum rank use their own icon; for example, AVATARITEMID 1234 at max
                // rank loads "1234_Max_Icon", and below max rank it loads "1234_Icon".
                if(datas[i].RANK == datas[i].MAXRANK) {
                    assetName = datas[i].AVATARITEMID.ToString()+"_Max_Icon";
                } else {
                    assetName = datas[i].AVATARITEMID.ToString()+"_Icon";
                }


                // A cached sprite is reused; otherwise the icon is loaded from the item's own
                // asset path and then cached under its name.
                if(this.ItemIconSprites.ContainsKey(assetName)) {
                    this.ItemIconSprites.TryGetValue(assetName, out tempst);
                } else {
    	            yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite (assetPath, assetName,
    	                (UnityEngine.Sprite r) => {
    	                    tempst = r;
    	                }));
                    this.ItemIconSprites.Add(assetName, tempst);
                }



                Obj.GetComponent<UI2DSprite>().sprite2D = tempst;
                Obj.GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
                Obj.SearchChild("CostRankLabel").SetActive(true);
                // The corner label shows the item cost when sorting by cost, and otherwise a star
                // and the rank, so rank 3 shows "★3".
                if(isCostSort) {
                    Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = datas[i].ITEMCOST.ToString();
                } else {
                    Obj.SearchChild("CostRankLabel").GetComponent<UILabel>().text = "★"+datas[i].RANK.ToString();
                }


                // STATUS 2 shows the worn marker; any other status leaves it hidden by the reset
                // above.
                if(datas[i].STATUS == 2) {
                    Obj.SearchChild("Wear").SetActive(true);
                } else if(datas[i].STATUS == 1) {
                    Obj.SearchChild("Wear").SetActive(false);
                }

                Obj.SearchChild("New").SetActive(false);
                // The new marker appears only for items with STATUS 1 that are also flagged new.
                if(datas[i].STATUS == 1 && datas[i].ISNEW == 1) {
                    Obj.SearchChild("New").SetActive(true);
                }


                // FAVORITE 1 shows the lock overlay, and any other value hides it.
                if(datas[i].FAVORITE == 1) {
                    Obj.SearchChild("Lock").SetActive(true);
                } else {
                    Obj.SearchChild("Lock").SetActive(false);
                }

                // The item's target set is turned into character IDs. The slot stays tappable and
                // in its normal colour only if characterId is among them; otherwise it is greyed
                // and its collider is disabled.
                List<int> targetSetIds = new List<int>();
                targetSetIds.Add(datas[i].TARGETSETID);
                int[] charaIds = AvatarItemModel.GetTargetSetIdToCharacterIds(targetSetIds.ToArray());
                bool isTarget = false;
                foreach( var Id in charaIds )
                {
                    if(Id == characterId) {
                        isTarget = true;
                        break;
                    }
                }

                if(isTarget) {
                    Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().defaultColor;
                    Obj.GetComponent<BoxCollider>().enabled = true;
                } else {
                    Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().disabledColor;
                    Obj.GetComponent<BoxCollider>().enabled = false;
                }

                // selectId 0 means no selection, so no slot is marked even if an item has ID 0.
                if(datas[i].ID == selectId && selectId != 0) {
                    Obj.SearchChild("select").SetActive(true);
                } else {
                    Obj.SearchChild("select").SetActive(false);
                }

            } else {
                // Slots past the end of the data get no icon and show a half-transparent curtain
                // instead.
                Obj.GetComponent<UI2DSprite>().sprite2D = null;
                Obj.SearchChild("Wear").SetActive(false);
                Obj.SearchChild("select").SetActive(false);
                Obj.SearchChild("curtain").SetActive(true);
                Obj.SearchChild("curtain").GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0.5f);
                Obj.GetComponent<UI2DSprite>().color = Obj.GetComponent<ButtonScaleComponent>().defaultColor;
            }
            listNum++;
        }

        // Runs once all five slots are filled and any icon loads have finished.
        callback();
    }



    // 選択表示
    public void SetTabPageSelector(int SelectId)
    {
        // Same as passing isOff false.
        SetTabPageSelector(SelectId, false);
    }
    public void SetTabPageSelector(int SelectId, bool isOff)
    {
        // Compares each slot's ItemId, stored by SetTabPageList, with SelectId. isOff hides every
        // marker, and SelectId 0 also leaves all markers hidden.
        for(int a=1; a<=CostumeChangeView.PAGE_VIEW_COUNT; a++) {
            string ObjName = "ChangeItem" + a.ToString("D2");
            int ItemId = this.gameObject.SearchChild(ObjName).GetComponent<CostumeChangeItemView>().ItemId;
            if(isOff) {
                this.gameObject.SearchChild(ObjName).SearchChild("select").SetActive(false);
            } else if(SelectId != 0 && ItemId == SelectId) {
                this.gameObject.SearchChild(ObjName).SearchChild("select").SetActive(true);
            } else {
                this.gameObject.SearchChild(ObjName).SearchChild("select").SetActive(false);
            }
        }
    }

    // コスト表示テキスト設定
    public void SetCoitWindowText(int min, int max)
    {
        // For example, min 3 and max 10 give the Costume_Cost text followed by " 3/10".
        string windowTxt = CommonText.Get("Costume_Cost") + " " + min + "/"+max;
        this.gameObject.SearchChild("Cost").SearchChild("Label").GetComponent<UILabel>().text = windowTxt;
    }

    //アイテムを選択していない時に選択アイテム表示部分のテキストをクリアする
    public void SetItemLabel(int itemId)
    {
        string data;
        // The text is cleared for itemId 0 and for an ID not on the current page, since only
        // nowSetItems is searched.
        if(itemId == 0) {
            data = string.Empty;
        } else {
            BrireFen.WebApi.L_USER_AVATAR_ITEM target;
            this.nowSetItems.TryGetValue(itemId, out target);
            if(target == null) {
                data = string.Empty;
            } else {
                if(this.ItemDataLabel == null) {
                    this.ItemDataLabel = this.gameObject.SearchChild("ItemDataLabel").GetComponent<UILabel>();
                }
                // Item types 1 and 2 show the skill explanation under the name; other types show
                // the skill name.
                if(target.AVATARITEMTYPE == 1 || target.AVATARITEMTYPE == 2) {
                    data = target.ITEMNAME + "\n  " + target.PRIMARYSKILLEXPLAIN;
                } else {
                    data = target.ITEMNAME + "\n  " + target.PRIMARYSKILLNAME;
                }
            }
        }

        this.ItemDataLabel.text = data;
    }

    public void SetExecButton(bool isView)
    {
        // The collider is switched together with the colour, so a greyed button cannot be tapped.
        this.gameObject.SearchChild("Button").GetComponent<BoxCollider>().enabled = isView;
        if(isView) {
            this.gameObject.SearchChild("Button").GetComponent<UI2DSprite>().color = this.gameObject.SearchChild("Button").GetComponent<ButtonScaleComponent>().defaultColor;
        } else {
            this.gameObject.SearchChild("Button").GetComponent<UI2DSprite>().color = this.gameObject.SearchChild("Button").GetComponent<ButtonScaleComponent>().disabledColor;
        }
    }

    // ページャー削除
    public void DelPager(int OldWindowMaxPage)
    {
        int cntPage = 0;
        string name = string.Empty;

        // Removes dots from Indicator01 up to the given count. For example, 3 removes Indicator01
        // to Indicator03, names that are not found are skipped, and 0 removes nothing.
        for(cntPage = 1; cntPage != OldWindowMaxPage+1; cntPage++) {
            name = this.GetNumName("Indicator", cntPage);
            GameObject Obj = gameObject.SearchChild(name);
            if(Obj != null) {
                GameObject.Destroy(Obj);
            }
        }
    }

    // ページャー表示
    public void SetPager(int Pager, int MaxPager)
    {
        int cntPage = 0;

        GameObject ParentObj = this.gameObject.SearchChild("pageSelect");
        GameObject Template = this.gameObject.SearchChild("Indicator");

        // Makes one copy of the Indicator template per page under pageSelect, named Indicator01,
        // Indicator02 and so on, and gives the dot for Pager the active sprite.
        for(cntPage = 1; cntPage != MaxPager+1; cntPage++) {
            GameObject Obj = GameObject.Instantiate(Template) as GameObject;
            Obj.transform.parent = ParentObj.gameObject.transform;
            Obj.transform.localScale = new Vector3(1f, 1f, 1f);
            Obj.name = GetNumName("Indicator", cntPage);
            Obj.SetActive(true);

            if(Pager == cntPage) {
                Obj.GetComponent<UI2DSprite>().sprite2D = this.dictTabImage["pager01"];
            } else {
                Obj.GetComponent<UI2DSprite>().sprite2D = this.dictTabImage["pager02"];
            }
        }
        // When the loop ends, cntPage is MaxPager+1 (5 for four pages), and that value goes to
        // maxPerLine before the grid is told to reposition.
        ParentObj.GetComponent<UIGrid>().maxPerLine = cntPage;
        ParentObj.GetComponent<UIGrid>().repositionNow = true;

        // Stored so SetPaging knows how many dots exist; dots from an earlier call remain until
        // DelPager removes them.
        this.PagerMaxPage = MaxPager;
    }

    // ページャーのインデックス変更
    public void SetPaging(int page)
    {
        int cntPage = 0;
        string name = string.Empty;
        GameObject ParentObj = this.gameObject.SearchChild("pageSelect");

        this.PrevPage = this.NowPage;
        this.NowPage = page;

        // At most the new page's dot, the previous page's dot and the two neighbours of the new
        // page change. For example, moving from page 2 to page 3 activates Indicator03 and
        // deactivates Indicator02 and Indicator04; all other dots keep their sprite.
        for(cntPage = 1; cntPage != this.PagerMaxPage+1; cntPage++) {
            name = this.GetNumName("Indicator", cntPage);
            if(cntPage == page) {
                ParentObj.SearchChild(name).GetComponent<UI2DSprite>().sprite2D = this.dictTabImage["pager01"];
            } else if(cntPage == this.PrevPage) {
                ParentObj.SearchChild(name).GetComponent<UI2DSprite>().sprite2D = this.dictTabImage["pager02"];
            } else if(cntPage == page+1 || cntPage == page-1) {
                ParentObj.SearchChild(name).GetComponent<UI2DSprite>().sprite2D = this.dictTabImage["pager02"];
            }
        }
    }

    private string GetNumName(string name, int num)
    {
        // Pads the number to two digits, so 7 gives "Indicator07" and 12 gives "Indicator12",
        // matching the names SetPager gives.
        if( num >= 10) {
            name = name + num;
        } else {
            name = name + "0" + num;
        }

        return name;
    }

    // ソートボタン近くのラベル変更
    public void SetLavelOnSort(string label)
    {
        this.gameObject.SearchChild("ListBox").SearchChild("Label").GetComponent<UILabel>().text = label;
    }

    // コスチューム入れ替え中にアイテムタップ停止
    public IEnumerator SetItemActive(bool isView, float sec)
    {
        // Waits sec seconds, then applies the same change as the overload below.
        yield return new WaitForSeconds(sec);
        this.SetItemActive(isView);
    }

    public void SetItemActive(bool isView)
    {
        // isView false turns the tabViewScreen collider on, and isView true turns it off.
        this.gameObject.SearchChild("tabViewScreen").GetComponent<BoxCollider>().enabled = !isView;
    }

    // 合成コスチューム用： ロックアイコン表示
    public void SetLockView(int itemId, bool isView)
    {
        GameObject Obj;
        // Only items on the current page are in nowSetItemObjs; any other ID leaves every lock as
        // it is.
        this.nowSetItemObjs.TryGetValue(itemId, out Obj);

        if(Obj != null) {
            Obj.SearchChild("Lock").SetActive(isView);
        }
    }
}
