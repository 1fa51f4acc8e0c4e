/*
 * Shows a sprite on this object's Image, taken from the GX_Sprite cache or loaded from an asset
 * bundle, with a spinning loading icon until it is ready. ePhase moves from NONE to INIT in Start,
 * and to DRAW or LOAD in setup_assetBundle. The path and sprite name are joined as the cache key,
 * and the lowercased path is the asset bundle key. A missing bundle entry or sprite shows the
 * common unknown card sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MC_ImageLoader : MonoBehaviour {
    public bool bLoading = true;
	private Quaternion quatLoad;
	private GameObject goLoadIcon;
	public string sPath;			
	public string sName;
	private float fRotate;

	private enum E_STATE {
		NONE, INIT, LOAD, DRAW
	}
	private E_STATE ePhase = E_STATE.NONE;	
	
	
	void Awake () {
		// Once the phase has left NONE, the setup is not repeated. setup_assetBundle calls this
		// itself, so the Image exists before it is used.
		if (E_STATE.NONE != ePhase) { 
            return; 
        } //	if (E_STATE.NONE != ePhase) { 

		fRotate = 0;
		quatLoad = Quaternion.Euler(0, 0, 0);
		
		if (!this.GetComponent<Image>()) {
			this.gameObject.AddComponent<Image>();
		} //if (!this.GetComponent<Image>()) {

		this.GetComponent<Image>().enabled = false;
    } //void Awake () {

    void Start () {
		// If setup_assetBundle already ran and moved the phase past NONE, no loading icon is
		// created.
		if (E_STATE.NONE != ePhase) { 
            return; 
        } //	if (E_STATE.NONE != ePhase) { 
		
		if (bLoading && null == goLoadIcon) {
			goLoadIcon = GX_ugUtility.createImage(
					"Loading",
					this.gameObject,
					Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "Card_Loading_LoadCircle.png")
			);
			goLoadIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		}
		
		ePhase = E_STATE.INIT;
    } //void Start () {


    void OnDestroy () {
    } //void OnDestroy () {


    void Update () {
		if (E_STATE.DRAW == ePhase || null == goLoadIcon) { 
            return; 
        } //if (E_STATE.DRAW == ePhase || null == goLoadIcon) { 
		
		// Turns the icon 5 degrees per frame, so its speed depends on frame rate. LateUpdate
		// applies the stored rotation.
		fRotate -= 5;
		if (fRotate <= 0) { 
            fRotate = 360 - fRotate; 
        } //if (fRotate <= 0) { 
		quatLoad = Quaternion.Euler(0, 0, fRotate);
    } //void Update () {


    void LateUpdate () {
		if (E_STATE.DRAW == ePhase || null == goLoadIcon) { 
            return; 
        } //if (E_STATE.DRAW == ePhase || null == goLoadIcon) { 
		
		goLoadIcon.GetComponent<RectTransform>().localRotation = quatLoad;
    } //void LateUpdate () {



	void _drawUnknown() {
		
		Sprite sp = null; 
		
		sp = Singleton<GX_Sprite>.getInstance.getSprite("MC_SP_Common", "Card_Unknown.png");

		this.GetComponent<Image>().sprite = sp;
		this.GetComponent<Image>().enabled = true;

		if (null != goLoadIcon) { 
			Destroy(goLoadIcon);
			goLoadIcon = null;
		}
	} //void _drawUnknown() {
	

	void _loadImage(string sKey, AssetBundle assetBundle) {
		Sprite sp = null; 
		 
		// A destroyed component compares equal to null, so a callback arriving after destruction
		// only logs the key.
		if (null == assetBundle || null == this) {
			Debug.Log("ASSET BUNDLE NULL ERROR : " + sKey);
			return;
		}//if (null == assetBundle) {
        sp = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", sName));

        this.GetComponent<Image>().enabled = true;
		
		if (null != sp) {
			// Caches the loaded sprite under path plus name, so the next setup_assetBundle for the
			// same image takes the cache branch.
			Singleton<GX_Sprite>.getInstance.@add(sPath + sName, sp, GX_Sprite.E_LOAD_TYPE.GAME);
			
			this.GetComponent<Image>().sprite = sp;
			
		} else {	
			_drawUnknown();
		}//if (null != sp) {

		if (null != goLoadIcon) { 
			Destroy(goLoadIcon);
			goLoadIcon = null;
		}

		ePhase = E_STATE.DRAW;
	} //void _loadImage(string sKey, AssetBundle assetBundle) {


	public void setup_assetBundle(
		int 	sKey, 
		string  sAssetPath = "", 
		string  sSpriteName = ""
	) {
		Awake();
		
		M_ASSET_BUNDLE_LIST_2 assetBundleList = null; 

		sPath = sAssetPath;
		sName = sSpriteName;

		// Cache hit: the sprite shows at once and no bundle is requested.
		if (Singleton<GX_Sprite>.getInstance.isLoadSprite(sPath + sName)) { 

			this.GetComponent<Image>().enabled = true; 
			this.GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite(sPath + sName, sName);
	
			ePhase = E_STATE.DRAW;

			if (null != goLoadIcon) { 
				Destroy(goLoadIcon);
				goLoadIcon = null;
			}
			
			return; 
		} 
		

		if (Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sAssetPath.ToLower())) {
			assetBundleList = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath.ToLower()];
		} 
		
		
		if (null == assetBundleList) {
			_drawUnknown();
			ePhase = E_STATE.DRAW;
			return;
		} //if (null == assetBundleList) {
		
		// LOAD keeps the icon spinning until _loadImage sets DRAW.
		ePhase = E_STATE.LOAD;
		
		if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(sAssetPath.ToLower())) {
			// Bundle not loaded yet: an API request keyed by path is created and sent, with
			// _loadImage as its callback.
			GetAssetBundleAPI api = new GetAssetBundleAPI(assetBundleList , _loadImage);
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + sPath, api);
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + sPath);
		} else {		
			_loadImage(sAssetPath.ToLower(), Singleton<AssetBundleMng>.getInstance.getAssetBundle(sAssetPath.ToLower()));
		} //if (!Singleton<AssetBundleMng>.getInstance.isAssetBundle(sPath)) {
	} //public void setup_assetBundle(	

} //public class MC_ImageLoader : MonoBehaviour {
