/*
 * Builds and shows one layered 2D avatar rigged with Anima2D. On wake it finds every head, face,
 * body, hand-item and pet mesh under the Avatar child, puts fresh SpriteMesh objects in place so
 * texture changes land on this instance, and hides them all. The record-based setup overloads
 * (stored avatar, temp friend, friend) turn their data into asset paths and funnel into the
 * id-based setup, which asks the asset manager for one bundle per part. _onGetAssetBundleAPI
 * applies each returned texture and shares the nDLCount counter with the setup methods and
 * _countDL; once four parts are counted, drawAvatar reveals the avatar and eState moves from LOAD
 * to DRAW. setAnimator must run before playSpAnim, which replaces clips in the override controller
 * that setAnimator creates.
 */
using System;
using System.Collections.Generic;
using Anima2D;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Linq;

public class MC_AvatarV2 : MC_Avatar
{
    /// <summary>
    /// Paths are relative to the Avatar child found in _init. The left and right constants name the
    /// hand bones, under which _init and the callback look up the child meshes item_l and item_r.
    /// </summary>
    private const string ITEM_L_OBJ_NAME = "Bone/BodyUpper/Shoulder_L/Arm_top_L/Arm_bottom_L/Hand_L";
    private const string ITEM_R_OBJ_NAME = "Bone/BodyUpper/Shoulder_R/Arm_top_R/Arm_bottom_R/Hand_R";
    /// <summary>
    /// Path of the pet mesh itself, which carries its own SpriteMeshInstance, unlike the hand paths
    /// above.
    /// </summary>
    private const string PET_OBJ_NAME = "Pet/pet";
    /// <summary>
    /// Prefix of the placeholder clip names in the animator; playSpAnim overrides the slots named
    /// prefix plus "_Base" and "_Face", that is "AvSp_Dummy_Base" and "AvSp_Dummy_Face".
    /// </summary>
    private const string ANIM_NAME_DUMMY = "AvSp_Dummy";

    /// <summary>
    /// Values run from 0 to 12, one for each entry of BODY_OBJ_NAME and BODY_OBJ_PATH, so a value
    /// can index those arrays and cAvatarInfo.listBody, which _init fills in the same order; for
    /// example SKIRT is 4, which pairs with "Mesh/" and "bodylower_near".
    /// </summary>
    public enum E_OBJ_BODY{
        TOPS = 0,
        COLLAR,
        CLOAK,
        BOTTOMS,
        SKIRT,
        ARM_L_1,
        ARM_L_2,
        ARM_R_1,
        ARM_R_2,
        REG_L_1,
        REG_L_2,
        REG_R_1,
        REG_R_2,
    };
    /// <summary>
    /// Values 0 to 3 index HEAD_OBJ_NAME, HEAD_OBJ_PATH and cAvatarInfo.listHead in the same order,
    /// so HAT is 3, the "wear_hat" mesh.
    /// </summary>
    public enum E_OBJ_HAIR{
        HEAD = 0,
        HAIR_BACK,
        HAIR_FRONT,
        HAT,
    };
    /// <summary>
    /// Values 0 to 2 index FACE_OBJ_NAME, FACE_OBJ_PATH and cAvatarInfo.listFace; the hard-coded
    /// listFace[0], [1] and [2] loops in this class refer to eye, eyebrow and mouth in that order.
    /// </summary>
    public enum E_OBJ_FACE{
        EYE = 0,
        EYEBROW,
        MOUTH,
    };

    /// <summary>
    /// Paired by index with BODY_OBJ_PATH, because _init joins PATH[i] and NAME[i]; index 1 gives
    /// "Bone/BodyUpper/wear_collar". _init loops over this array's length and indexes the path
    /// array with the same counter, so both arrays must keep equal length and order.
    /// </summary>
    private string[] BODY_OBJ_NAME = new string[] {
        "bodyupper",
        "wear_collar",
        "wear_cloak",
        "bodylower_away",
        "bodylower_near",
        "arm_top_l",
        "arm_bottom_l",
        "arm_top_r",
        "arm_bottom_r",
        "leg_top_l",
        "leg_bottom_l",
        "leg_top_r",
        "leg_bottom_r",
    };
    private string[] BODY_OBJ_PATH = new string[] {
        "Mesh/",
        "Bone/BodyUpper/",
        "Bone/BodyUpper/",
        "Bone/BodyLower/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
        "Mesh/",
    };
    /// <summary>
    /// Joined with HEAD_OBJ_PATH by index, so index 2 gives "Bone/BodyUpper/Base_Head/hair_front";
    /// every head mesh receives the same head sprite.
    /// </summary>
    private string[] HEAD_OBJ_NAME = new string[] {
        "base_head",
        "hair_long",
        "hair_front",
        "wear_hat",
    };
    private string[] HEAD_OBJ_PATH = new string[] {
        "Mesh/",
        "Mesh/",
        "Bone/BodyUpper/Base_Head/",
        "Bone/BodyUpper/Base_Head/",
    };
    /// <summary>
    /// Joined with FACE_OBJ_PATH by index; all three face parts sit under the Face node below the
    /// head bone.
    /// </summary>
    private string[] FACE_OBJ_NAME = new string[] {
        "eye",
        "eyebrow",
        "mouth",
    };
    private string[] FACE_OBJ_PATH = new string[] {
        "Bone/BodyUpper/Base_Head/Face/",
        "Bone/BodyUpper/Base_Head/Face/",
        "Bone/BodyUpper/Base_Head/Face/",
    };

    /// <summary>
    /// Created by setAnimator and installed on animChara. It is null until then, so playSpAnim,
    /// which writes into it, must not run first.
    /// </summary>
    private AnimatorOverrideController overrideController;
    /// <summary>
    /// Set to ANIM_NAME_DUMMY in _init and read by playSpAnim to build the override slot names.
    /// </summary>
    private string sSpAnimName;

    private Material matBody;
    private Material matHead;
    private Material matFace;
    private Material matItem;
    private Shader sdShadow;

    /// <summary>
    /// Unity calls Awake when the script instance loads, so the part lists and cAvatarInfo exist
    /// before any setup call arrives.
    /// </summary>
    private void Awake()
    {
        _init();
    }

    private void Start()
    {

    }

    private void OnDestroy()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// Runs at most once per instance, because the guard returns unless eState is still NONE. Every
    /// setup overload calls it, so calling it again is harmless.
    /// </summary>
    private void _init()
    {
        if (eState != E_STATE.NONE){
            return;
        }

        // nDLCount is the part counter shared with the callback and _countDL. It starts at zero
        // here, before any bundle request exists.
        eVer = E_VERSION.SECOND;
        listAvatarItem = new List<L_USER_AVATAR_ITEM>();
        nDLCount = 0;
        fAnimSpeed = 1.0f;
        fMoveSpeed = 0;
        sSpAnimName = ANIM_NAME_DUMMY;

        //info
        cAvatarInfo = new AvatarInfo();

        //Avatar
        goChara = transform.Find("Avatar").gameObject;
        // setAnimator rewires this animator on the Avatar child, and playSpAnim drives it.
        animChara = goChara.GetComponent<Animator>();

        // The presence check keeps a second MC_AvatarReset from being added when the object
        // already carries one.
        if (! goChara.GetComponent<MC_AvatarReset>()){
            goChara.AddComponent<MC_AvatarReset>();
        }

        //avatar hair
        cAvatarInfo.listHead = new List<GameObject>();
        // For each head part, a new SpriteMesh is filled by copy from the prefab's mesh and put in
        // its place. The later sprite writes in setup and _onGetAssetBundleAPI then land on this
        // instance's new object, not on the object the prefab referenced.
        for(int i=0; i < HEAD_OBJ_NAME.Length; i++){
            GameObject obj = goChara.transform.Find(HEAD_OBJ_PATH[i]+HEAD_OBJ_NAME[i]).gameObject;

            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(obj.GetComponent<SpriteMeshInstance>().spriteMesh);
            obj.GetComponent<SpriteMeshInstance>().spriteMesh = sm;

            cAvatarInfo.listHead.Add(obj);
        }

        //avatar face
        cAvatarInfo.listFace = new List<GameObject>();
        for(int i=0; i < FACE_OBJ_NAME.Length; i++){
            GameObject obj = goChara.transform.Find(FACE_OBJ_PATH[i]+FACE_OBJ_NAME[i]).gameObject;

            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(obj.GetComponent<SpriteMeshInstance>().spriteMesh);
            obj.GetComponent<SpriteMeshInstance>().spriteMesh = sm;

            cAvatarInfo.listFace.Add(obj);
        }

        // The eye's animation frames are replaced the same way, because the head texture is later
        // written into every frame's sprite too; the next two loops do the same for eyebrow and
        // mouth. Each face part must carry a SpriteMeshAnimation, or GetComponent returns null
        // here.
        for(int i=0; i<cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames.Length; i++) 
        {
            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames[i]);
            cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames[i] = sm;
        }
        for(int i=0; i<cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames.Length; i++) 
        {
            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames[i]);
            cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames[i] = sm;
        }
        for(int i=0; i<cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames.Length; i++) 
        {
            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames[i]);
            cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames[i] = sm;
        }

        //avatar body
        cAvatarInfo.listBody = new List<GameObject>();
        // Body parts get the same per-instance SpriteMesh replacement, and listBody ends up in
        // BODY_OBJ_NAME order.
        for(int i=0; i < BODY_OBJ_NAME.Length; i++){
            GameObject obj = goChara.transform.Find(BODY_OBJ_PATH[i]+BODY_OBJ_NAME[i]).gameObject;

            Anima2D.SpriteMesh sm = new SpriteMesh();
            sm.copy(obj.GetComponent<SpriteMeshInstance>().spriteMesh);
            obj.GetComponent<SpriteMeshInstance>().spriteMesh = sm;

            cAvatarInfo.listBody.Add(obj);
        }

        //avatar left
        GameObject objLeftParent = goChara.transform.Find(ITEM_L_OBJ_NAME).gameObject;
        Anima2D.SpriteMesh smLeft = new SpriteMesh();
        smLeft.copy(objLeftParent.transform.Find("item_l").GetComponent<SpriteMeshInstance>().spriteMesh);
        objLeftParent.transform.Find("item_l").GetComponent<SpriteMeshInstance>().spriteMesh = smLeft;
        cAvatarInfo.goItemL = objLeftParent;
        
        //avatar right
        GameObject objRightParent = goChara.transform.Find(ITEM_R_OBJ_NAME).gameObject;
        Anima2D.SpriteMesh smRight = new SpriteMesh();
        smRight.copy(objRightParent.transform.Find("item_r").GetComponent<SpriteMeshInstance>().spriteMesh);
        objRightParent.transform.Find("item_r").GetComponent<SpriteMeshInstance>().spriteMesh = smRight;
        cAvatarInfo.goItemR = objRightParent;

        //avatar pet
        GameObject objPet = goChara.transform.Find(PET_OBJ_NAME).gameObject;
        Anima2D.SpriteMesh smPet = new SpriteMesh();
        smPet.copy(objPet.GetComponent<SpriteMeshInstance>().spriteMesh);
        objPet.GetComponent<SpriteMeshInstance>().spriteMesh = smPet;
        cAvatarInfo.goPet = objPet;

        //shadow
        goShadow = transform.Find("Shadow").gameObject;

        //state
        eState = E_STATE.INIT;

        // drawAvatar(false) passes false down each branch, so every head, face, body, item and pet
        // object is deactivated until the parts are counted.
        drawAvatar(false);
    }

    /// <summary>
    /// Completion callback for every bundle request made by the setup methods. sKey is tested with
    /// Contains against the key constants in the order head, body, left, right, and the first match
    /// decides which meshes receive the texture.
    /// </summary>
    private void _onGetAssetBundleAPI(string sKey, AssetBundle assetBundle)
    {
        // A missing bundle for a hand item hides that item (the right slot also hides the pet) and
        // counts it through _countDL, so a failed optional part does not hold back the reveal.
        if(assetBundle == null){
            Debug.Log(sKey + " : _onGetAssetBundleAPI Error");
            if(sKey.Contains(ASSET_KEY_HEAD)){
            }else if(sKey.Contains(ASSET_KEY_BODY)){
            }else if(sKey.Contains(ASSET_KEY_ITEM_L)){
                cAvatarInfo.goItemL.SetActive(false);
                _countDL();
            }else if(sKey.Contains(ASSET_KEY_ITEM_R)){
                cAvatarInfo.goItemR.SetActive(false);
                cAvatarInfo.goPet.SetActive(false);
                _countDL();
            }
            return;
        }

        // Each branch wraps the loaded texture in a sprite that covers the whole texture, with
        // pivot Vector2.zero at the bottom-left corner; a 512 by 256 texture gives the rect (0, 0,
        // 512, 256).
        Texture2D tex = null;
        Sprite spr = null;
        if(sKey.Contains(ASSET_KEY_HEAD)){
            // The head bundle's texture is looked up as the ASSET_KEY_HEAD value followed by
            // ".png".
            tex = assetBundle.LoadAsset<Texture2D>(string.Format("{0}.png",ASSET_KEY_HEAD));
            if(tex == null){
                return;
            }
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            // One sprite serves all four head meshes, the three face mesh instances and every
            // animation frame of eye, eyebrow and mouth, so a face frame that plays later shows
            // the same texture.
            for(int j=0; j < HEAD_OBJ_NAME.Length; j++){
                cAvatarInfo.listHead[j].GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
            for(int j=0; j < FACE_OBJ_NAME.Length; j++){
                cAvatarInfo.listFace[j].GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }

        }else if(sKey.Contains(ASSET_KEY_BODY)){
            // The body texture replaces the sprite on all thirteen body meshes at once.
            tex = assetBundle.LoadAsset<Texture2D>(string.Format("{0}.png",ASSET_KEY_BODY));
            if(tex == null){
                return;
            }
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            for(int j=0; j < BODY_OBJ_NAME.Length; j++){
                cAvatarInfo.listBody[j].GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
        }else if(sKey.Contains(ASSET_KEY_ITEM_L)){
            // Left item textures are looked up under the fixed name "Item_L.png"; if it is absent,
            // the item is hidden and counted just as for a missing bundle.
            tex = assetBundle.LoadAsset<Texture2D>(string.Format("{0}.png","Item_L"));
            if(tex == null){
                cAvatarInfo.goItemL.SetActive(false);
                _countDL();
                return;
            }
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
            
            cAvatarInfo.goItemL.transform.Find("item_l").GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
        }else if(sKey.Contains(ASSET_KEY_ITEM_R)){

            // nRightSp, set by the setup overload before the request, is read when the callback
            // arrives. A value of 0 loads "Item_R.png" onto the item_r mesh, and any other value
            // loads "pet.png" onto the pet. If either texture is missing, both right-hand objects
            // are hidden and the slot is counted.
            if(cAvatarInfo.nRightSp == 0){
                tex = assetBundle.LoadAsset<Texture2D>(string.Format("{0}.png","Item_R"));
                if(tex == null){
                    cAvatarInfo.goItemR.SetActive(false);
                    cAvatarInfo.goPet.SetActive(false);
                    _countDL();
                    return;
                }
                spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

                cAvatarInfo.goItemR.transform.Find("item_r").GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }else{
                tex = assetBundle.LoadAsset<Texture2D>(string.Format("{0}.png","pet"));
                if(tex == null){
                    cAvatarInfo.goItemR.SetActive(false);
                    cAvatarInfo.goPet.SetActive(false);
                    _countDL();
                    return;
                }
                spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

                cAvatarInfo.goPet.GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
        }

        // Reached only after a texture was applied, so each part that loads successfully counts
        // once here.
        nDLCount++;

        // Four parts count toward the threshold: head, body, left item and right item or pet. Each
        // is counted once, either when its bundle callback finishes or when setup skips it. A head
        // or body callback that returns early on a missing bundle or texture never increments, so
        // the avatar stays hidden.
        if (nDLCount >= 4)
        {
            drawAvatar(true);
            eState = E_STATE.DRAW;
        }
    }

    /// <summary>
    /// Counts a part that was given up on, then applies the same four-part threshold as the end of
    /// _onGetAssetBundleAPI; these checks and the one at the end of each setup must stay alike.
    /// </summary>
    private void _countDL()
    {
        nDLCount++;
        if (nDLCount >= 4)
        {
            drawAvatar(true);
            eState = E_STATE.DRAW;
        }
    }

    /// <summary>
    /// The given controller is wrapped in an AnimatorOverrideController and the wrapper is
    /// installed, so playSpAnim can replace clips on this avatar without editing the controller
    /// asset. Calling this again builds a new wrapper over the base controller, which drops any
    /// earlier overrides.
    /// </summary>
    public override void setAnimator(RuntimeAnimatorController anim){
        animChara.runtimeAnimatorController = anim;
        overrideController = new AnimatorOverrideController();
        overrideController.runtimeAnimatorController = animChara.runtimeAnimatorController;
        overrideController.name = "anim";
        animChara.runtimeAnimatorController = overrideController;
    }

    /// <summary>
    /// Synchronous variant that loads textures from Resources instead of bundles. Each non-empty
    /// argument is a folder: "x" loads "x/head", "x/body", "x/item_l" or "x/item_r". It leaves
    /// nDLCount, eState and visibility untouched, and an empty argument keeps the current sprite.
    /// </summary>
    public void setup(string sHairPath, string sClothePath, string sLeftPath, string sRightPath, int nRightSp)
    {
        string sResource;
        Texture2D tex;
        Sprite spr;

        if(!string.IsNullOrEmpty(sHairPath)){
            sResource = sHairPath + "/head";
            tex = Resources.Load<Texture2D>(sResource);
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            // The head meshes and every face animation frame get the sprite; the face mesh
            // instances themselves are not written here, unlike in the bundle callback.
            for(int j=0; j < HEAD_OBJ_NAME.Length; j++){
                cAvatarInfo.listHead[j].GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[0].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[1].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }
            for(int j=0; j<cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames.Length; j++){
                cAvatarInfo.listFace[2].GetComponent<SpriteMeshAnimation>().frames[j].sprite = spr;
            }
        }
        if(!string.IsNullOrEmpty(sClothePath)){
            sResource = sClothePath + "/body";
            tex = Resources.Load<Texture2D>(sResource);
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            for(int j=0; j < BODY_OBJ_NAME.Length; j++){
                cAvatarInfo.listBody[j].GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
            }
        }
        if(!string.IsNullOrEmpty(sLeftPath)){
            sResource = sLeftPath + "/item_l";
            tex = Resources.Load<Texture2D>(sResource);
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            cAvatarInfo.goItemL.transform.Find("item_l").GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
        }
        if(!string.IsNullOrEmpty(sRightPath)){
            sResource = sRightPath + "/item_r";
            tex = Resources.Load<Texture2D>(sResource);
            spr = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

            // Both right-hand objects are hidden first, then only the one chosen by nRightSp is
            // turned on, so they never show together. The argument nRightSp is used here, not the
            // stored cAvatarInfo.nRightSp.
            cAvatarInfo.goItemR.SetActive(false);
            cAvatarInfo.goPet.SetActive(false);
            if(nRightSp == 0){
                cAvatarInfo.goItemR.transform.Find("item_r").GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
                cAvatarInfo.goItemR.SetActive(true);
            }else{
                cAvatarInfo.goPet.GetComponent<SpriteMeshInstance>().spriteMesh.sprite = spr;
                cAvatarInfo.goPet.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts a load of all four parts. Hair and clothe ids get "_1" appended to form keys of the
    /// asset bundle master, so "hair_a" becomes "hair_a_1", while left and right ids are used as
    /// keys unchanged. Hair and clothe keys must exist in dicM_AssetBundleList2, because its
    /// indexer throws otherwise; left and right are checked with ContainsKey and fall back to being
    /// hidden and counted.
    /// </summary>
    public override void setup(int nUserId, string sHairId, string sClotheId, string sLeftId, string sRightId)
    {
        // Resetting the counter means a repeated setup reaches the threshold only through this
        // round's parts.
        nDLCount = 0;

        string sCurHair = sHairId + "_1";
        string sCurClothe = sClotheId + "_1";

        if (!string.IsNullOrEmpty(sCurHair))
        {
            M_ASSET_BUNDLE_LIST_2 m = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sCurHair];
            GetAssetBundleAPI api = new GetAssetBundleAPI(m, new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
            // The API name joins the part and a user id, so each avatar's requests are registered
            // under distinct names; createApi registers it and request starts it under the same
            // name.
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIhead" + nUserId, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIhead" + nUserId);
        }
        if (!string.IsNullOrEmpty(sCurClothe))
        {
            M_ASSET_BUNDLE_LIST_2 m = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sCurClothe];
            GetAssetBundleAPI api = new GetAssetBundleAPI(m, new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIbody" + cAvatarInfo.nUserId, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIbody" + cAvatarInfo.nUserId);
        }
        if (!string.IsNullOrEmpty(sLeftId) && Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sLeftId))
        {
            M_ASSET_BUNDLE_LIST_2 m = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sLeftId];
            GetAssetBundleAPI api = new GetAssetBundleAPI(m, new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIiteml" + cAvatarInfo.nUserId, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIiteml" + cAvatarInfo.nUserId);
        }
        else
        {
            // An absent or unknown left item counts as done straight away, and its bone is hidden
            // so no earlier sprite shows.
            cAvatarInfo.goItemL.SetActive(false);
            nDLCount++;
        }
        if (!string.IsNullOrEmpty(sRightId) && Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sRightId))
        {
            M_ASSET_BUNDLE_LIST_2 m = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sRightId];
            GetAssetBundleAPI api = new GetAssetBundleAPI(m, new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
            Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIitemr" + cAvatarInfo.nUserId, api);
            Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIitemr" + cAvatarInfo.nUserId);
        }
        else
        {
            // Same for the right slot, which also hides the pet because both share that slot.
            cAvatarInfo.goItemR.SetActive(false);
            cAvatarInfo.goPet.SetActive(false);
            nDLCount++;
        }

        // The skips above add at most two, so this check fires here only if bundle callbacks
        // already ran during the requests; otherwise the reveal happens in _onGetAssetBundleAPI or
        // _countDL.
        eState = E_STATE.LOAD;

        if (nDLCount >= 4)
        {
            drawAvatar(true);
            eState = E_STATE.DRAW;
        }
    }

    /// <summary>
    /// Loads a single part chosen by nType: 1 head, 2 body, 3 left item, 4 right item or pet; other
    /// values request nothing. It does not reset nDLCount, so calls for different types add to one
    /// running count, and the reveal comes when that count reaches four.
    /// </summary>
    public override void setup(int nType, L_USER_AVATAR_ITEM lUserAvatarItem)
    {
        string sId = string.Empty;
        _init();

        if(lUserAvatarItem != null){
            Dictionary<string, object> selectMap = new Dictionary<string, object>();
            selectMap.Add("ID", lUserAvatarItem.ID);
            List<L_USER_AVATAR_CHANGE> listUserAvatarChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap, MC_LocalData.E_CONDITION.AND);
            // With a change record, CHANGE selects ASSET_PATH and any other value selects
            // MAX_RANK_ASSET_PATH. Without one, MAX_RANK_ASSET_PATH is used only when RANK equals
            // MAX_RANK. A null item leaves sId empty.
            if(listUserAvatarChange != null && (0 < listUserAvatarChange.Count))
            {
                if(listUserAvatarChange[0].IS_CHANGE == (int)MC_UserAvatarMng.E_CHANGE.CHANGE){
					sId = lUserAvatarItem.ASSET_PATH.ToLower();
                }else{
					sId = lUserAvatarItem.MAX_RANK_ASSET_PATH.ToLower();
                }
            }
            else if (lUserAvatarItem.MAX_RANK == lUserAvatarItem.RANK)
            {
                sId = lUserAvatarItem.MAX_RANK_ASSET_PATH.ToLower();
            }
            else
            {
                sId = lUserAvatarItem.ASSET_PATH.ToLower();
            }
        }

        // Only head and body keys carry the "_1" suffix, matching the id-based setup; item keys
        // are used as resolved.
        if(nType < 3){
            sId += "_1";
        }
        switch (nType)
        {
            case(1):
                {
                    //head
                    if (lUserAvatarItem != null)
                    {
                        GetAssetBundleAPI api = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sId],
                        new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
                        // Unlike the id-based setup, the request name uses the item's lower-cased
                        // ASSET_PATH rather than a user id, even when sId came from
                        // MAX_RANK_ASSET_PATH.
                        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIhead" + lUserAvatarItem.ASSET_PATH.ToLower(), api);
                        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIhead" + lUserAvatarItem.ASSET_PATH.ToLower());
                    }
                } break;
            case (2):
                {
                    //body
                    if (lUserAvatarItem != null)
                    {
                        GetAssetBundleAPI api = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sId],
                        new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
                        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIbody" + lUserAvatarItem.ASSET_PATH.ToLower(), api);
                        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIbody" + lUserAvatarItem.ASSET_PATH.ToLower());
                    }
                } break;
            case (3):
                {
                    //left
                    if (lUserAvatarItem != null)
                    {
                        // drawAvatar only tests whether nLeftId is above zero, so 1 here just
                        // marks the slot as filled.
                        cAvatarInfo.nLeftId = 1;
                        GetAssetBundleAPI api = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sId],
                        new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
                        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIiteml" + lUserAvatarItem.ASSET_PATH.ToLower(), api);
                        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIiteml" + lUserAvatarItem.ASSET_PATH.ToLower());
                    }
                    else
                    {
                        // A null item empties the left slot and counts it at once, since no
                        // callback will come for it.
                        cAvatarInfo.nLeftId = 0;
                        cAvatarInfo.nLeftSp = 0;
                        cAvatarInfo.goItemL.SetActive(false);
                        nDLCount++;
                    }
                } break;
            case (4):
                {
                    //right
                    if (lUserAvatarItem != null)
                    {
                        cAvatarInfo.nRightId = 1;
                        // SP_TYPE 1 routes the right slot to the pet and anything else to the hand
                        // item. The callback reads nRightSp when the texture arrives, so it is set
                        // before the request.
                        if(lUserAvatarItem.SP_TYPE == 1){
                            cAvatarInfo.nRightSp = 1;
                        }else{
                            cAvatarInfo.nRightSp = 0;
                        }
                        GetAssetBundleAPI api = new GetAssetBundleAPI(Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sId],
                        new MC_ApiBase.OnAssetSuccess(_onGetAssetBundleAPI));
                        Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIitemr" + lUserAvatarItem.ASSET_PATH.ToLower(), api);
                        Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIitemr" + lUserAvatarItem.ASSET_PATH.ToLower());
                    }
                    else
                    {
                        cAvatarInfo.nRightId = 0;
                        cAvatarInfo.nRightSp = 0;
                        cAvatarInfo.goItemR.SetActive(false);
                        cAvatarInfo.goPet.SetActive(false);
                        nDLCount++;
                    }
                } break;
        }

        eState = E_STATE.LOAD;

        if (nDLCount >= 4)
        {
            drawAvatar(true);
            eState = E_STATE.DRAW;
        }
    }

    /// <summary>
    /// Resolves asset paths for a stored user avatar from local data, then hands them to the
    /// id-based setup as if they were ids. Each part's item row is looked up by ID and listItem[0]
    /// is used, so hair and clothe rows must exist, and so must rows for any left or right id above
    /// zero.
    /// </summary>
    public override void setup(L_USER_AVATAR cUserAvatar) {
        Dictionary<string, object> selectMapItem = new Dictionary<string, object>();
        _init();

        cAvatarInfo.nUserId = cUserAvatar.ID;
        cAvatarInfo.nHairId = cUserAvatar.HAIR_ID;
        cAvatarInfo.nClotheId = cUserAvatar.CLOTHE_ID;
        cAvatarInfo.nLeftId = cUserAvatar.LEFT_ID;
        cAvatarInfo.nRightId = cUserAvatar.RIGHT_ID;

        //head
        string sHair = string.Empty;
        // selectMapItem is reused for every query and cleared after each one, because
        // Dictionary.Add throws on a second "ID" key.
        selectMapItem.Add("ID", cAvatarInfo.nHairId);
        List<L_USER_AVATAR_ITEM> listItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem, MC_LocalData.E_CONDITION.AND);
        cAvatarInfo.nHairSp = listItem[0].SP_TYPE;
        selectMapItem.Clear();

        // listAvatarItem receives one entry per slot in the order hair, clothe, right, left, with
        // null standing in for an empty item slot so the positions stay fixed.
        listAvatarItem.Add(listItem[0]);

        Dictionary<string, object> selectMap = new Dictionary<string, object>();
        selectMap.Add("ID", listItem[0].ID);
        List<L_USER_AVATAR_CHANGE> listUserAvatarChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap, MC_LocalData.E_CONDITION.AND);
        // With a change record, ASSET_PATH is picked when IS_CHANGE is CHANGE and
        // MAX_RANK_ASSET_PATH otherwise. With no record, or a null list, a RANK below MAX_RANK
        // picks ASSET_PATH, and a rank equal to or above the max picks MAX_RANK_ASSET_PATH; RANK 3
        // with MAX_RANK 3 gives the max-rank path.
        if(listUserAvatarChange != null){
            if(0 < listUserAvatarChange.Count){
                if(listUserAvatarChange[0].IS_CHANGE == (int)MC_UserAvatarMng.E_CHANGE.CHANGE){
                    sHair = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sHair = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }else{
                if(listItem[0].RANK < listItem[0].MAX_RANK){
                    sHair = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sHair = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }
        }else{
            if(listItem[0].RANK < listItem[0].MAX_RANK){
                sHair = listItem[0].ASSET_PATH.ToLower();
            }else{
                sHair = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
            }
        }

        //body
        string sClothe = string.Empty;
        selectMapItem.Add("ID", cAvatarInfo.nClotheId);
        listItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem, MC_LocalData.E_CONDITION.AND);
        cAvatarInfo.nClotheSp = listItem[0].SP_TYPE;
        selectMapItem.Clear();

        listAvatarItem.Add(listItem[0]);

        selectMap = new Dictionary<string, object>();
        selectMap.Add("ID", listItem[0].ID);
        listUserAvatarChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap, MC_LocalData.E_CONDITION.AND);
        if(listUserAvatarChange != null){
            if(0 < listUserAvatarChange.Count){
                if(listUserAvatarChange[0].IS_CHANGE == (int)MC_UserAvatarMng.E_CHANGE.CHANGE){
                    sClothe = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sClothe = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }else{
                if(listItem[0].RANK < listItem[0].MAX_RANK){
                    sClothe = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sClothe = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }
        }else{
            if(listItem[0].RANK < listItem[0].MAX_RANK){
                sClothe = listItem[0].ASSET_PATH.ToLower();
            }else{
                sClothe = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
            }
        }

        //right
        string sRight = string.Empty;
        // An id of zero or below means no right item. A null placeholder keeps the list order,
        // nRightSp drops to 0, and the empty path makes the id-based setup hide and count the
        // slot.
        if (0 < cAvatarInfo.nRightId)
        {
            selectMapItem.Add("ID", cAvatarInfo.nRightId);
            listItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem, MC_LocalData.E_CONDITION.AND);
            cAvatarInfo.nRightSp = listItem[0].SP_TYPE;
            selectMapItem.Clear();
            
            listAvatarItem.Add(listItem[0]);

            selectMap = new Dictionary<string, object>();
            selectMap.Add("ID", listItem[0].ID);
            listUserAvatarChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap, MC_LocalData.E_CONDITION.AND);
            if(listUserAvatarChange != null){
                if(0 < listUserAvatarChange.Count){
                    if(listUserAvatarChange[0].IS_CHANGE == (int)MC_UserAvatarMng.E_CHANGE.CHANGE){
                        sRight = listItem[0].ASSET_PATH.ToLower();
                    }else{
                        sRight = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                    }
                }else{
                    if(listItem[0].RANK < listItem[0].MAX_RANK){
                        sRight = listItem[0].ASSET_PATH.ToLower();
                    }else{
                        sRight = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                    }
                }
            }else{
                if(listItem[0].RANK < listItem[0].MAX_RANK){
                    sRight = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sRight = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }
        }
        else
        {
            listAvatarItem.Add(null);
            cAvatarInfo.nRightSp = 0;
            sRight = string.Empty;
        }

        //left
        string sLeft = string.Empty;
        // Same rule for the left slot, resolved after the right one.
        if (0 < cAvatarInfo.nLeftId)
        {
            selectMapItem.Add("ID", cAvatarInfo.nLeftId);
            listItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem, MC_LocalData.E_CONDITION.AND);
            cAvatarInfo.nLeftSp = listItem[0].SP_TYPE;
            selectMapItem.Clear();

            listAvatarItem.Add(listItem[0]);

            selectMap = new Dictionary<string, object>();
            selectMap.Add("ID", listItem[0].ID);
            listUserAvatarChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap, MC_LocalData.E_CONDITION.AND);
            if(listUserAvatarChange != null){
                if(0 < listUserAvatarChange.Count){
                    if(listUserAvatarChange[0].IS_CHANGE == (int)MC_UserAvatarMng.E_CHANGE.CHANGE){
                        sLeft = listItem[0].ASSET_PATH.ToLower();
                    }else{
                        sLeft = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                    }
                }else{
                    if(listItem[0].RANK < listItem[0].MAX_RANK){
                        sLeft = listItem[0].ASSET_PATH.ToLower();
                    }else{
                        sLeft = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                    }
                }
            }else{
                if(listItem[0].RANK < listItem[0].MAX_RANK){
                    sLeft = listItem[0].ASSET_PATH.ToLower();
                }else{
                    sLeft = listItem[0].MAX_RANK_ASSET_PATH.ToLower();
                }
            }
        }
        else
        {
            listAvatarItem.Add(null);
            cAvatarInfo.nLeftSp = 0;
            sLeft = string.Empty;
        }

        // The resolved paths go in as ids. Hair and clothe paths get "_1" appended there to form
        // master keys, and left and right paths must themselves be keys to be requested.
        setup(cAvatarInfo.nUserId, sHair, sClothe, sLeft, sRight);
    }

    /// <summary>
    /// Temp friend records carry asset paths and sprite types directly (lower-cased here), so no
    /// item lookup or rank rule applies. The stored ids feed drawAvatar, and the paths feed the
    /// id-based setup.
    /// </summary>
    public override void setup(L_TEMP_FRIEND cTempFriend) {
        _init();

        cAvatarInfo.nUserId = cTempFriend.FRIEND_ID;
        cAvatarInfo.nHairId = cTempFriend.HAIR_ID;
        cAvatarInfo.nClotheId = cTempFriend.CLOTHE_ID;
        cAvatarInfo.nLeftId = cTempFriend.LEFT_ID;
        cAvatarInfo.nRightId = cTempFriend.RIGHT_ID;

        string sHair = cTempFriend.HAIR_ASSET_PATH.ToLower();
        cAvatarInfo.nHairSp = cTempFriend.HAIR_SP_TYPE;
        string sClothe = cTempFriend.CLOTHE_ASSET_PATH.ToLower();
        cAvatarInfo.nClotheSp = cTempFriend.CLOTHE_SP_TYPE;

        string sLeft = cTempFriend.LEFT_ASSET_PATH.ToLower();
        cAvatarInfo.nLeftSp = cTempFriend.LEFT_SP_TYPE;
        string sRight = cTempFriend.RIGHT_ASSET_PATH.ToLower();
        cAvatarInfo.nRightSp = cTempFriend.RIGHT_SP_TYPE;

        setup(cAvatarInfo.nUserId, sHair, sClothe, sLeft, sRight);
    }

    /// <summary>
    /// This record carries no item ids, so nLeftId and nRightId are set to 1 when a path is
    /// present, which lets drawAvatar show that slot; an empty path leaves the id as it was.
    /// </summary>
    public override void setup(L_FRIEND cTempFriend) {
        _init();

        cAvatarInfo.nUserId = cTempFriend.USER_ID;

        string sHair = cTempFriend.HAIR_ASSET_PATH.ToLower();
        cAvatarInfo.nHairSp = cTempFriend.HAIR_SP_TYPE;
        string sClothe = cTempFriend.CLOTHE_ASSET_PATH.ToLower();
        cAvatarInfo.nClotheSp = cTempFriend.CLOTHE_SP_TYPE;

        string sLeft = cTempFriend.LEFT_ASSET_PATH.ToLower();
        cAvatarInfo.nLeftSp = cTempFriend.LEFT_SP_TYPE;
        if (!string.IsNullOrEmpty(sLeft))
        {
            cAvatarInfo.nLeftId = 1;
        }
        string sRight = cTempFriend.RIGHT_ASSET_PATH.ToLower();
        cAvatarInfo.nRightSp = cTempFriend.RIGHT_SP_TYPE;
        if (!string.IsNullOrEmpty(sRight))
        {
            cAvatarInfo.nRightId = 1;
        }

        setup(cAvatarInfo.nUserId, sHair, sClothe, sLeft, sRight);
    }

    /// <summary>
    /// Puts the given clips into the two dummy slots of the override controller. Update(0) then
    /// steps the animator once without advancing time, before the base class's playAnim_fixed is
    /// asked to play E_ANIM.SP. setAnimator must have run first, so that overrideController exists.
    /// </summary>
    public override void playSpAnim(string sAnimName, AnimationClip baseClip, AnimationClip faceClip)
    {
        overrideController[sSpAnimName+"_Base"] = baseClip;
        overrideController[sSpAnimName+"_Face"] = faceClip;
        animChara.Update(0);
        playAnim_fixed(E_ANIM.SP, true, 0.0f);
    }

    /// <summary>
    /// Shows or hides every part together. The left item follows bDraw only while nLeftId is above
    /// zero. The right slot hides both objects, then, when nRightId is above zero, shows one of
    /// them chosen by nRightSp: nRightId 5, nRightSp 1 and bDraw true leave goItemR off and goPet
    /// on. bDraw false hides everything.
    /// </summary>
    public override void drawAvatar(bool bDraw){
        for(int i=0; i < HEAD_OBJ_NAME.Length; i++){
            cAvatarInfo.listHead[i].SetActive(bDraw);
        }
        for(int i=0; i < FACE_OBJ_NAME.Length; i++){
            cAvatarInfo.listFace[i].SetActive(bDraw);
        }
        for(int i=0; i < BODY_OBJ_NAME.Length; i++){
            cAvatarInfo.listBody[i].SetActive(bDraw);
        }
        if(0 < cAvatarInfo.nLeftId){
            cAvatarInfo.goItemL.SetActive(bDraw);
        }else{
            cAvatarInfo.goItemL.SetActive(false);
        }

        cAvatarInfo.goItemR.SetActive(false);
        cAvatarInfo.goPet.SetActive(false);
        if(0 < cAvatarInfo.nRightId){
            if(cAvatarInfo.nRightSp == 0){
                cAvatarInfo.goItemR.SetActive(bDraw);
            }else{
                cAvatarInfo.goPet.SetActive(bDraw);
            }
        }
    }
}
