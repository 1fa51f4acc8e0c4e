/*
 * Manages the home screen backdrop under the BG_Canvas object: a time-of-day background prefab
 * from an asset bundle, one menu image that replaces it on other screens, and a stand image. setBg
 * or changeBg reads the background master entry, builds the list of time boundaries and their type
 * names, and requests the bundle. The request callback then instantiates the prefab variant for
 * the current server time and enters the DRAW phase. From then on, update must be called
 * repeatedly: it polls the server clock and either fades or swaps to a new variant when a boundary
 * is crossed. init must run first, because it finds the scene objects and creates the lists that
 * every other method uses.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// Home 背景管理.
/// </summary>
public class MC_HomeBg {
    /// <summary>
    /// Only DRAW, TIME_CHECK and TIME_CHANGE drive update; NONE is set by init and stays until a
    /// bundle callback sets DRAW.
    /// </summary>
    private enum E_PHASE  : int {
        NONE = 0,
        LOAD,
        DRAW,
        TIME_CHECK,
        TIME_CHANGE,
    }
    
    private E_PHASE ePhase;
    
    private Home    cHome;

    /// <summary>
    /// End boundary appended after the parsed times, so the last interval runs to midnight; 2400 is
    /// above any HHmm reading, which tops out at 2359.
    /// </summary>
    private const int   TIME_24    = 2400;

    /// <summary>
    /// Server time as an HHmm integer, so 18:30 becomes 1830; update compares against it to notice
    /// each new minute.
    /// </summary>
    private int             nServerTime;
    
    /// <summary>
    /// Lower-cased asset path of the current bundle; _timeChangeBackground looks the bundle up by
    /// this name, so it must be set before a time change happens.
    /// </summary>
    private string          sBgName;
    
    private float           fStartTime;
    
    /// <summary>
    /// Type name of the variant now shown, or empty if no interval has matched yet.
    /// </summary>
    private string          sTimezoneKey;
    
    /// <summary>
    /// HHmm boundaries with 2400 at the end; interval i covers listTimezone[i] up to, but not
    /// including, listTimezone[i+1], and shows listTimezoneType[i].
    /// </summary>
    private List<int> listTimezone;
    
    private List<string> listTimezoneType;
    
    private GameObject  goBgCanvas;
    
    /// <summary>
    /// Background currently on screen; goBgBuf holds the incoming one while a fade runs.
    /// </summary>
    private GameObject	goBg;
    
    private GameObject	goBgBuf;

    private GameObject	goBgMenu;
    
    private GameObject	goStand;

    /// <summary>
    /// Fade length in seconds.
    /// </summary>
    private const float FADE_TIME = 20.0f;
    
    /// <summary>
    /// Builds the variant for sType from the already loaded bundle into goBgBuf, with an empty
    /// sType giving the plain Home_Bg asset. Sorting order -1 keeps it behind goBg until update
    /// finishes the fade and raises it to 0.
    /// </summary>
    private void	_timeChangeBackground(string sType) {
        string sTimezone = string.Empty;
        if(false == string.IsNullOrEmpty(sType)) {
            sTimezone = string.Format("_{0}", sType);
        }
        goBgBuf = (GameObject)GameObject.Instantiate(Singleton<AssetBundleMng>.getInstance.getAssetBundle(sBgName).LoadAsset("Home_Bg" + sTimezone));
        goBgBuf.transform.SetParent( goBgCanvas.transform );
        goBgBuf.GetComponent<RectTransform>().localPosition = Vector3.zero;
        goBgBuf.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        goBgBuf.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        goBgBuf.GetComponent<RectTransform>().localScale = Vector3.one;
        goBgBuf.GetComponent<Canvas>().overrideSorting = true;
        goBgBuf.GetComponent<Canvas>().sortingOrder = -1;

        // Puts every object that actAllGameObject visits under the new background on layer 8.
        MC_Master.actAllGameObject(goBgBuf,(go)=>{
            go.layer = 8;
            return true;  
        }, true);
    }
    
    /// <summary>
    /// Bundle callback for setBg: replaces goBg with the variant for the current server time. It
    /// returns without changing the phase if the bundle is null.
    /// </summary>
    private void _loadAsset(string sKey,AssetBundle assetBundle) {
        if(null == assetBundle || null == this) {
            Debug.Log("ASSET BUNDLE NULL ERROR : " + sKey);
            return;
        }
        if(null != goBg) {
            UnityEngine.Object.Destroy(goBg);
            goBg = null;
        }

        string sTimezone = string.Empty;
        if(0 < listTimezone.Count) {
            int nTime = int.Parse(MC_Clock.getServerTime().ToString("HHmm"));
            // Only Count-1 intervals exist because of the appended 2400. For example, boundaries
            // 600,1800,2400 at 1930 match i=1, while 0530 matches none and leaves the suffix
            // empty.
            for(int i=0;i<listTimezone.Count-1;i++) {
                if(listTimezone[i] <= nTime && nTime < listTimezone[i+1]) {
                    sTimezone = listTimezoneType[i];
                    break;
                }
            }
            // sTimezoneKey is left unchanged when nothing matches, so TIME_CHECK still compares
            // against the previous type.
            if(false == string.IsNullOrEmpty(sTimezone)) {
                sTimezoneKey = sTimezone;
                sTimezone = string.Format("_{0}", sTimezone);
            }
        }

        // Loads Home_Bg_<type>, or plain Home_Bg when no type applies.
        goBg = (GameObject)GameObject.Instantiate(assetBundle.LoadAsset("Home_Bg" + sTimezone));
        goBg.transform.SetParent( goBgCanvas.transform );
        goBg.GetComponent<RectTransform>().localPosition = Vector3.zero;
        goBg.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        goBg.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        goBg.GetComponent<RectTransform>().localScale = Vector3.one;
        goBg.GetComponent<Canvas>().overrideSorting = true;
        goBg.GetComponent<Canvas>().sortingOrder = 0;

        MC_Master.actAllGameObject(goBg,(go)=>{
            go.layer = 8;
            return true;
        }, true);

        cHome.cHomeAvatar.addMelopy(assetBundle);

        sBgName = sKey;
        
        // Entering DRAW is what lets update start watching the clock.
        ePhase = E_PHASE.DRAW;
    }
    
    /// <summary>
    /// Bundle callback for changeBg; it builds the background exactly as _loadAsset does, then ends
    /// the loading state that changeBg started.
    /// </summary>
    private void	_changeAsset(string sKey,AssetBundle assetBundle) {
        if(null == assetBundle || null == this) {
            Debug.Log("ASSET BUNDLE NULL ERROR : " + sKey);
            return;
        }

        if(null != goBg) {
            UnityEngine.Object.Destroy(goBg);
            goBg = null;
        }

        string sTimezone = string.Empty;
        if(0 < listTimezone.Count) {
            int nTime = int.Parse(MC_Clock.getServerTime().ToString("HHmm"));
            for(int i=0;i<listTimezone.Count-1;i++) {
                if(listTimezone[i] <= nTime && nTime < listTimezone[i+1]) {
                    sTimezone = listTimezoneType[i];
                    break;
                }
            }
            if(false == string.IsNullOrEmpty(sTimezone)) {
                sTimezoneKey = sTimezone;
                sTimezone = string.Format("_{0}", sTimezone);
            }
        }
        
        goBg = (GameObject)GameObject.Instantiate(assetBundle.LoadAsset("Home_Bg" + sTimezone));
        goBg.transform.SetParent( goBgCanvas.transform );
        goBg.GetComponent<RectTransform>().localPosition = Vector3.zero;
        goBg.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        goBg.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        goBg.GetComponent<RectTransform>().localScale = Vector3.one;
        goBg.GetComponent<Canvas>().overrideSorting = true;
        goBg.GetComponent<Canvas>().sortingOrder = 0;

         MC_Master.actAllGameObject(goBg,(go)=>{
            go.layer = 8;
            return true;
         }, true);
        
        cHome.cHomeAvatar.addMelopy(assetBundle);
        
        // Hides the connection icon that changeBg showed with draw().
        Singleton<MC_IconConnect>.getInstance.hide(false);
        cHome.cFooter.onBgChange();
        sBgName = sKey;
        
        ePhase = E_PHASE.DRAW;
    }
    
    /// <summary>
    /// Closes the window recorded as the previous window of the clicked object's MC_WinBase.
    /// </summary>
    private void	_onCkick(GameObject go,MC_WindowMng.E_BTN_TYPE eBtnType) {
        Singleton<MC_WindowMng>.getInstance.closeWindow(go.GetComponent<MC_WinBase>().getPrevWindowId());
    }
    
    /// <summary>
    /// Home is optional here, but BG_Canvas and its BackgroundMenu and Stand children must exist,
    /// or the Find calls below throw.
    /// </summary>
    public	void	init() {
        if(null != GameObject.Find("Home")) {
            cHome = GameObject.Find("Home").GetComponent<Home>();
        }
        ePhase = E_PHASE.NONE;
        sTimezoneKey = string.Empty;
        goBgCanvas = GameObject.Find("BG_Canvas");
        goBgMenu = goBgCanvas.transform.Find("BackgroundMenu").gameObject;
        goStand = goBgCanvas.transform.Find("Stand").gameObject;

        listTimezone     = new List<int>();
        listTimezoneType = new List<string>();
    }
    
    public	void	setup() {
        goBgMenu.GetComponent<Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAsset<Sprite>(string.Format("{0}.png","_UI_Background"));
        goBgMenu.GetComponent<Canvas>().overrideSorting = true;
        goBgMenu.GetComponent<Canvas>().sortingOrder = 0;
        // Scales the menu width by the rect height divided by 1136. For example, a height of 1704
        // gives a factor of 1.5, so a width of 640 becomes 960; the height delta is set to 0.
        float height = goBgMenu.GetComponent<RectTransform>().rect.height/1136.0f;
        goBgMenu.GetComponent<RectTransform>().sizeDelta = new Vector2(goBgMenu.GetComponent<RectTransform>().sizeDelta.x * height,0);

        goStand.GetComponent<Image>().sprite = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAsset<Sprite>(string.Format("{0}.png","Costume_ChangeOfClothes_Stand"));
        goStand.GetComponent<Canvas>().overrideSorting = true;
        goStand.GetComponent<Canvas>().sortingOrder = 3;
        goStand.SetActive(false);
        
        // Seeds the minute tracker so the first DRAW pass does not fire a time check at once.
        nServerTime = int.Parse( MC_Clock.getServerTime().ToString("HHmm") );
    }

    /// <summary>
    /// 更新処理.
    /// </summary>
    public	void	update() {
	    switch(ePhase) {
		    case E_PHASE.DRAW:{
                // A background with no time zones never changes by itself.
                if(0 == listTimezone.Count) {
                    break;
                }
                int nTime = int.Parse(MC_Clock.getServerTime().ToString("HHmm"));
                // This changes at most once per minute, so the interval search runs once a minute
                // instead of every frame.
                if(nServerTime != nTime){
                    nServerTime = nTime;
				    ePhase =  E_PHASE.TIME_CHECK;
                }
            }
            break;
            
            case E_PHASE.TIME_CHECK:{
                for(int i=0;i<listTimezone.Count-1;i++) {
                    if(listTimezone[i] <= nServerTime && nServerTime < listTimezone[i+1]) {
                        // A matching interval whose type is unchanged only breaks out of the loop,
                        // and the phase falls back to DRAW below.
                        if(sTimezoneKey != listTimezoneType[i]) {
                            sTimezoneKey = listTimezoneType[i];
                            // If the menu image is hidden, the home background is visible, so the
                            // new variant fades in behind it. Otherwise the swap happens at once
                            // and the new background stays hidden until changeBgMenu shows it.
                            if(false == goBgMenu.activeInHierarchy) {
                                _timeChangeBackground(listTimezoneType[i]);
                                ePhase = E_PHASE.TIME_CHANGE;
                                fStartTime = Time.time;
                            }
                            else {
                                _timeChangeBackground(sTimezoneKey);
                                UnityEngine.Object.Destroy(goBg);
                                goBg = goBgBuf;
                                goBg.SetActive(false);
                            }
                        }
                        break;
                    }
                }
                // Any outcome other than a started fade returns to DRAW.
                if(E_PHASE.TIME_CHANGE!=ePhase) {
                    ePhase =  E_PHASE.DRAW;
                }
            }
            break;
            
            case E_PHASE.TIME_CHANGE: {
                // The old background fades out over FADE_TIME; 10 seconds in, alpha is 0.5. This
                // needs a CanvasGroup on the background prefab.
                float fDiffTime = ((Time.time - fStartTime)/FADE_TIME);
                goBg.GetComponent<CanvasGroup>().alpha = (1.0f-fDiffTime);
                if(1.0f <= fDiffTime) {
                    ePhase =  E_PHASE.DRAW;
                    UnityEngine.Object.Destroy(goBg);
                    // Moving the buffer up to order 0 makes the new background take over the slot
                    // the old one had.
                    goBgBuf.GetComponent<Canvas>().sortingOrder = 0;
                    goBg = goBgBuf;
                    goBgBuf = null;
                }
            }
            break;
	    }
    }
    
    /// <summary>
    /// 背景設定.
    /// </summary>
    /// <param name="nBgId">背景ID.</param>
    public	void	setBg(int nBgId) {
        // The lists are cleared before the key check, so an unknown asset path leaves them empty.
        listTimezone.Clear();
        listTimezoneType.Clear();
        
        string sKey = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].ASSET_PATH.ToLower();
        if(false == Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sKey)) {
            return;
        }
        if(false == string.IsNullOrEmpty(Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE)) {
            // Colons are stripped and each entry is parsed as HHmm; "06:00,18:00" becomes 600 and
            // 1800. TIME_ZONE_TYPE needs at least as many comma-separated names as there are
            // times.
            string[] strTimezones = Regex.Replace(Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE,":",string.Empty).Split(',');
            string[] strTimezoneTypes = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE_TYPE.Split(',');
            
            for(int i=0;i<strTimezones.Length;i++) {
                listTimezone.Add(int.Parse(strTimezones[i]));
            }
            listTimezone.Add(TIME_24);
            listTimezoneType.AddRange(strTimezoneTypes);
        }
        // The request is registered under a name built from the key and answered through
        // _loadAsset.
        GetAssetBundleAPI api = new GetAssetBundleAPI( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey], _loadAsset );
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_"+sKey , api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_"+sKey);
        // sBgName is set here as well as in the callback, so it holds the new key even while the
        // bundle is still loading.
        sBgName = sKey;
    }
    
    /// <summary>
    /// 背景変更.
    /// </summary>
    /// <param name="nBgId">背景ID.</param>
    public	void	changeBg(int nBgId) {
        // Unlike setBg, the key is checked before clearing, so an unknown path keeps the current
        // time zone lists.
        string sKey = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].ASSET_PATH.ToLower();
        if(false == Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sKey)) {
            return;
        }
        listTimezone.Clear();
        listTimezoneType.Clear();
        if(false == string.IsNullOrEmpty(Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE)) {
            string[] strTimezones = Regex.Replace(Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE,":",string.Empty).Split(',');
            string[] strTimezoneTypes = Singleton<MC_GameData>.getInstance.dicM_Background[nBgId.ToString()].TIME_ZONE_TYPE.Split(',');
            for(int i=0;i<strTimezones.Length;i++) {
                listTimezone.Add(int.Parse(strTimezones[i]));
            }
            listTimezone.Add(TIME_24);
            listTimezoneType.AddRange(strTimezoneTypes);
        }
        // Shows the connection icon until _changeAsset hides it.
        Singleton<MC_IconConnect>.getInstance.draw();
        GetAssetBundleAPI api = new GetAssetBundleAPI( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey], _changeAsset );
        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_"+sKey , api);
        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_"+sKey);
    }
    
	public void setMelopyIcon(int nBgId)
	{
	}
	    
    /// <summary>
    /// 背景メニュー設定.
    /// </summary>
    /// <param name="eBgType">背景種別.</param>
    public	void	changeBgMenu(Home.E_BG_TYPE eBgType) {
        // Both images are hidden first, so only the one that matches eBgType ends up visible. goBg
        // must already exist, or this throws.
        goBg.SetActive(false);
        goBgMenu.SetActive(false);
        switch(eBgType) {
        case Home.E_BG_TYPE.MY_PAGE:
        {
            goBg.SetActive(true);
        }
        break;
        case Home.E_BG_TYPE.PVP_TOP:
        {
            goBgMenu.SetActive(true);
            Sprite sp = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAsset<Sprite>(string.Format("{0}.png","MC_SP_PvpBackground"));
            goBgMenu.GetComponent<Image>().sprite = sp;
        }
        break;
        case Home.E_BG_TYPE.QUEST:
        {
            goBgMenu.SetActive(true);
            Sprite sp = Resources.Load<Sprite>("Graphics/Quest/Textures/Area_bg_03");
            goBgMenu.GetComponent<Image>().sprite = sp;
        }
        break;
        case Home.E_BG_TYPE.GACHA:
        {
            goBgMenu.SetActive(true);
            Sprite sp = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAsset<Sprite>(string.Format("{0}.png","_UI_Gacha_background"));
            goBgMenu.GetComponent<Image>().sprite = sp;
        }
        break;
		case Home.E_BG_TYPE.BOX_GACHA:
		{
			goBgMenu.SetActive(true);
			// デフォルトのシリーズIDになっていない場合
			if(0 == Singleton<MC_GameMaster>.getInstance.gachaId)
			{
				List<L_BOX_GACHA_LIST> cLocalList = Singleton<MC_LocalData>.getInstance.loadData<L_BOX_GACHA_LIST>();
				if(null != cLocalList && 0 < cLocalList.Count)
				{
					Singleton<MC_GameMaster>.getInstance.gachaId = cLocalList[0].BOX_GACHA_ID;
				}
			}
			// それでも0の場合
			if(0 == Singleton<MC_GameMaster>.getInstance.gachaId)
			{
				Singleton<MC_GameMaster>.getInstance.gachaId = 10002;
			}
			
			// The sprite name follows the gacha id; for id 10002 it is background_10002.png from
			// the boxgacha_menu bundle.
			Sprite sp = Singleton<AssetBundleMng>.getInstance.getAssetBundle("boxgacha_menu").LoadAsset<Sprite>(string.Format("{0}.png","background_" + Singleton<MC_GameMaster>.getInstance.gachaId));
            goBgMenu.GetComponent<Image>().sprite = sp;
		}
        break;
        default:
        {
            goBgMenu.SetActive(true);
            Sprite sp = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts").LoadAsset<Sprite>(string.Format("{0}.png","_UI_Background"));
            goBgMenu.GetComponent<Image>().sprite = sp;
        }
        break;
        }
    }
    
    /// <summary>
    /// スタンド背景表示設定.
    /// </summary>
    /// <param name="bDraw">背景描画.</param>
    public	void	drawStand(bool bDraw) {
        goStand.SetActive(bDraw);
    }
    
}
