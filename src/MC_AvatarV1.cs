/*
 * Builds a layered avatar and loads its textures. At creation it finds fixed child objects for
 * head parts, body parts, a left item, a right item and a pet. Each setup overload turns a source
 * record into asset keys and asks an asset manager for bundles, and one shared callback applies
 * the textures. setup and the callback share nDLCount: a left or right slot with nothing to load
 * is counted at once, and each applied texture counts one. At four the parts are shown and eState
 * becomes DRAW. drawAvatar and setAvatarOutline then use nLeftId, nRightId and nRightSp to choose
 * which item objects they touch.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_AvatarV1 : MC_Avatar
{
	/// <summary>
	/// Shader of the right item's material as read in _init; setAvatarOutline puts it back on every
	/// part it touches when given null, whatever shader those parts began with.
	/// </summary>
	private Shader sdDefault;

	private const string ITEM_L_OBJ_NAME = "kosi_joint/armL_joint1/armL_joint2/armL_joint3/ItemL";
	private const string ITEM_R_OBJ_NAME = "kosi_joint/armR_joint1/armR_joint2/armR_joint3/ItemR";
	private const string PET_OBJ_NAME = "Pet";
	/// <summary>
	/// Child paths under the Avatar object, stored in listBody in this order; the body texture
	/// step, drawAvatar and setAvatarOutline loop over this array's length, so listBody must hold
	/// one object per entry.
	/// </summary>
	private string[] BODY_OBJ_NAME = new string[]{"AArmLT","AArmRT","ALegLT","ALegRT","kosi_joint/ABoddy_Upper","undertop_joint/ABoddyLower_Away"};
	/// <summary>
	/// Index i here is index i in listHead. The head texture goes to every entry, but
	/// setAvatarOutline changes only entry 0.
	/// </summary>
	private string[] HEAD_OBJ_NAME = new string[]{
		"kosi_joint/kubi_joint/BHair_All",
		"kosi_joint/kubi_joint/EyeBrow_Kiri",
		"kosi_joint/kubi_joint/EyeBrow_Normal",
		"kosi_joint/kubi_joint/EyeBrow_shobon",
		"kosi_joint/kubi_joint/kao_joint/Eye_Close",
		"kosi_joint/kubi_joint/kao_joint/Eye_Kyaa",
		"kosi_joint/kubi_joint/kao_joint/Eye_Kyoton",
		"kosi_joint/kubi_joint/kao_joint/Eye_Niko",
		"kosi_joint/kubi_joint/kao_joint/Eye_Normal",
		"kosi_joint/kubi_joint/kao_joint/Eye_Oko",
		"kosi_joint/kubi_joint/kuchi_joint/Mouth_Anguri",
		"kosi_joint/kubi_joint/kuchi_joint/Mouth_Nikkori",
		"kosi_joint/kubi_joint/kuchi_joint/Mouth_Oko",
		"kosi_joint/kubi_joint/kuchi_joint/Mouth_Open",
		"kosi_joint/kubi_joint/kuchi_joint/Mouth_Pokaan"
	};

	public MC_AvatarV1() { }

	private void Awake(){
		// The setup overloads also call _init, so whichever runs first builds the part lists.
		_init();
	}

	//-------------------------------------------------
	//! @brief		初期化呼び出し
	//-------------------------------------------------
	private void Start(){
	}

	//-------------------------------------------------
	//! @brief		参照の解除
	//-------------------------------------------------
	private void OnDestroy(){
		// listAvatarItem is null after this and _init will not recreate it, because eState is no
		// longer NONE.
		cUserAvatar = null;
		listAvatarItem.Clear ();
		listAvatarItem = null;
	}

	//-------------------------------------------------
	//! @brief		メイン処理
	//-------------------------------------------------
	private void Update(){
	}

	//-------------------------------------------------
	//! @brief		初期化
	//-------------------------------------------------
	private void _init(){
		// This runs once per object. The setup overloads call _init again, and after the first
		// time eState is no longer NONE, so nothing is rebuilt or reset here.
		if(E_STATE.NONE == eState)
		{
			cUserAvatar = null;
			listAvatarItem = new List<L_USER_AVATAR_ITEM>();
			nDLCount = 0;
			fAnimSpeed = 1.0f;
			fMoveSpeed = 0.0f;

			cAvatarInfo = new AvatarInfo();

			// Transform.Find returns null for a missing path, so each .gameObject below throws at
			// once if the hierarchy lacks a part.
			goChara = this.transform.Find ("Avatar").gameObject;

			animChara = goChara.GetComponent<Animator>();

			// アバターのパーツ
			cAvatarInfo.listHead = new List<GameObject>();
			for (int i = 0; i < HEAD_OBJ_NAME.Length; ++i)
			{
				cAvatarInfo.listHead.Add (goChara.transform.Find (HEAD_OBJ_NAME [i]).gameObject);
			}

			cAvatarInfo.listBody = new List<GameObject>();
			for (int i = 0; i < BODY_OBJ_NAME.Length; ++i)
			{
				cAvatarInfo.listBody.Add (goChara.transform.Find (BODY_OBJ_NAME [i]).gameObject);
			}

			cAvatarInfo.goItemL = goChara.transform.Find (ITEM_L_OBJ_NAME).gameObject;
			cAvatarInfo.goItemR = goChara.transform.Find (ITEM_R_OBJ_NAME).gameObject;
			cAvatarInfo.goPet = goChara.transform.Find (PET_OBJ_NAME).gameObject;

			// ゴースト用にシェーダー
			sdDefault = cAvatarInfo.goItemR.GetComponent<Renderer>().material.shader;

			// 影
			goShadow = this.transform.Find ("Shadow").gameObject;

			// Parts start hidden and are shown only once all four slots are counted.
			drawAvatar(false);

			// ローカルデータがない場合
			List<L_USER_AVATAR_CHANGE> listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>();
			// An empty list is saved only when loadData returns null; stored change data is left
			// as it is.
			if (null == listModel)
			{
				List<L_USER_AVATAR_CHANGE> listAvatarChange = new List<L_USER_AVATAR_CHANGE>();
				Singleton<MC_LocalData>.getInstance.saveData(listAvatarChange);
			}

			eVer = E_VERSION.FIRST;
			eState = E_STATE.INIT;
		}
	}

	//-------------------------------------------------
	//! @brief		アセットバンドルダウンロード成功通知
	//-------------------------------------------------
	private void _onGetAssetBundleAPI(string sKey, AssetBundle assetBundle){
		// A null bundle means the download failed. Item slots are hidden, head and body are left
		// as they were, and nDLCount does not grow, so the failure does not count toward the four.
		if(null == assetBundle)
		{
			Debug.Log (sKey + " : _onGetAssetBundleAPI Error");
			// The key is tested against the slot constants in this order and the first match wins;
			// the success branch uses the same order.
			if (sKey.Contains (ASSET_KEY_HEAD))
			{
			}
			else if (sKey.Contains (ASSET_KEY_BODY))
			{
			}
			else if (sKey.Contains (ASSET_KEY_ITEM_L))
			{
				cAvatarInfo.goItemL.SetActive(false);
			}
			else if (sKey.Contains (ASSET_KEY_ITEM_R))
			{
				cAvatarInfo.goItemR.SetActive(false);
				cAvatarInfo.goPet.SetActive(false);
			}
		}
		else
		{
			Texture texture = null;

			// 取得したデータからテクスチャ名を取得
			if (sKey.Contains (ASSET_KEY_HEAD))
			{
				// A bundle without the expected texture returns before counting, just like a
				// failed download.
				texture = assetBundle.LoadAsset<Texture>(ASSET_KEY_HEAD + ".png");

				if(!texture)
				{
					return;
				}

				for (int i = 0; i < HEAD_OBJ_NAME.Length; ++i)
				{
					cAvatarInfo.listHead [i].GetComponent<Renderer> ().material.mainTexture = texture;
				}
			}
			else if (sKey.Contains (ASSET_KEY_BODY))
			{
				texture = assetBundle.LoadAsset<Texture>(ASSET_KEY_BODY + ".png");
				if(!texture)
				{
					return;
				}
				for (int i = 0; i < BODY_OBJ_NAME.Length; ++i)
				{
					cAvatarInfo.listBody [i].GetComponent<Renderer> ().material.mainTexture = texture;
				}
			}
			else if (sKey.Contains (ASSET_KEY_ITEM_L))
			{
				// Item textures are looked up by fixed names, not by the slot key; a missing one
				// hides the slot and returns without counting.
				texture = assetBundle.LoadAsset<Texture>("Item_L" + ".png");
				if(!texture)
				{
					cAvatarInfo.goItemL.SetActive(false);
					return;
				}
				cAvatarInfo.goItemL.GetComponent<Renderer>().material.mainTexture = texture;
			}
			else if (sKey.Contains (ASSET_KEY_ITEM_R))
			{
				// nRightSp is set by the setup overloads before the request is made. It decides
				// whether this bundle feeds the hand item or the pet. For example, nRightSp 1 puts
				// pet.png onto goPet, and drawAvatar then shows goPet instead of goItemR.
				if (0 == cAvatarInfo.nRightSp) {
					texture = assetBundle.LoadAsset<Texture>( "Item_R" + ".png" );
					if(!texture)
					{
						cAvatarInfo.goItemR.SetActive(false);
						cAvatarInfo.goPet.SetActive(false);
						return;
					}
					cAvatarInfo.goItemR.GetComponent<Renderer> ().material.mainTexture = texture;
				} else {
					texture = assetBundle.LoadAsset<Texture>( "pet" + ".png" );
					if(!texture)
					{
						cAvatarInfo.goItemR.SetActive(false);
						cAvatarInfo.goPet.SetActive(false);
						return;
					}
					cAvatarInfo.goPet.GetComponent<Renderer> ().material.mainTexture = texture;
				}

			}

			// Only a slot that got its texture reaches this point, and so does a key that matches
			// no slot constant. For example, setup counts 1 for an empty left slot, and the head,
			// body and right callbacks raise the count to 4, so the avatar is drawn.
			nDLCount++;
			if(4 <= nDLCount){
				drawAvatar(true);
				eState = E_STATE.DRAW;
			}
		}
	}

	//-------------------------------------------------
	//! @brief		アバターの初期化
	//-------------------------------------------------
	public override void setup(int nUserId, string sHairId, string sClotheId, string sLeftId, string sRightId){

		// The count restarts at zero only here; the single-slot setup keeps adding to whatever
		// count is left.
		nDLCount = 0;
		// 取得したデータのアセットバンドル名を取得
		if (!string.IsNullOrEmpty(sHairId))
		{
			// Hair and clothe ids are read through the indexer with no ContainsKey check, so
			// unlike left and right they must be keys of dicM_AssetBundleList2.
			M_ASSET_BUNDLE_LIST_2 mAssetBundleList2Head = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sHairId];
			GetAssetBundleAPI api = new GetAssetBundleAPI ( mAssetBundleList2Head, _onGetAssetBundleAPI );
			// Each request is registered under a prefix plus user id and then started by that
			// name. Head uses the nUserId parameter and the other slots use cAvatarInfo.nUserId;
			// the record overloads set both to the same value.
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIhead" + nUserId, api );
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIhead" + nUserId);
		}

		// 取得したデータのアセットバンドル名を取得
		if (!string.IsNullOrEmpty(sClotheId))
		{
			M_ASSET_BUNDLE_LIST_2 mAssetBundleList2Body = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sClotheId];
			GetAssetBundleAPI api = new GetAssetBundleAPI ( mAssetBundleList2Body, _onGetAssetBundleAPI );
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIbody" + cAvatarInfo.nUserId, api );
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIbody" + cAvatarInfo.nUserId);
		}


		// 左側の装備
		if (!string.IsNullOrEmpty (sLeftId) && Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sLeftId))
		{
			// An empty id, or one missing from the dictionary, means no item: the else branch
			// hides the slot and counts it at once.
			M_ASSET_BUNDLE_LIST_2 mAssetBundleList2Itemr = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sLeftId];
			GetAssetBundleAPI api = new GetAssetBundleAPI ( mAssetBundleList2Itemr, _onGetAssetBundleAPI );
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIiteml" + cAvatarInfo.nUserId, api );
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIiteml" + cAvatarInfo.nUserId);
		}
		else
		{
			cAvatarInfo.goItemL.SetActive (false);
			nDLCount++;
		}

		// 右側の装備
		if (!string.IsNullOrEmpty (sRightId) && Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2.ContainsKey(sRightId))
		{
			M_ASSET_BUNDLE_LIST_2 mAssetBundleList2Itemr = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sRightId];
			GetAssetBundleAPI api = new GetAssetBundleAPI ( mAssetBundleList2Itemr, _onGetAssetBundleAPI );
			Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPIitemr" + cAvatarInfo.nUserId, api );
			Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPIitemr" + cAvatarInfo.nUserId);
		}
		else
		{
			// An empty right slot hides both the hand item and the pet, since the right slot can
			// show either one.
			cAvatarInfo.goItemR.SetActive (false);
			cAvatarInfo.goPet.SetActive (false);
			nDLCount++;
		}
		// 指定アニメーションを設定
		goChara.GetComponent<Animator>().runtimeAnimatorController = Instantiate (SingletonMono<ResourceMng>.getInstance.load("Avatar_anim", "Graphics/Common/Animation/motion/avatar")) as RuntimeAnimatorController;
		SingletonMono<ResourceMng>.getInstance.unload("Avatar_anim");

		eState = E_STATE.LOAD;

		// This method adds at most 2 to the count itself, so the check passes here only if
		// callbacks have already run during the requests.
		if(4 <= nDLCount){
			drawAvatar(true);
			eState = E_STATE.DRAW;
		}
	}
	//-------------------------------------------------
	//! @brief		装備品を個別で更新
	//-------------------------------------------------
	public override void setup(int nType, L_USER_AVATAR_ITEM lUserAvatarItem){
		// Stays empty when no item is given; it is used as a dictionary key only when an item
		// exists.
		string sAssetPath = string.Empty;
		_init();

		if (null != lUserAvatarItem) {
			Dictionary<string, object> selectMap = new Dictionary<string, object>();
			selectMap.Add ("ID", lUserAvatarItem.ID);
			List<L_USER_AVATAR_CHANGE> listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMap);
			// A stored change record overrides rank: IS_CHANGE 1 picks ASSET_PATH, and any other
			// value picks MAX_RANK_ASSET_PATH.
			if (null != listModel && 0 < listModel.Count) {
				// 進化チェック
				if (1 == listModel [0].IS_CHANGE) {
					sAssetPath = lUserAvatarItem.ASSET_PATH.ToLower ();
				} else {
					sAssetPath = lUserAvatarItem.MAX_RANK_ASSET_PATH.ToLower ();
				}
			} else {
				// Without a record, the max-rank path is used only when RANK equals MAX_RANK. The
				// record overload instead tests RANK below MAX_RANK, so a RANK above MAX_RANK gets
				// different paths from the two.
				if(lUserAvatarItem.MAX_RANK == lUserAvatarItem.RANK){
					sAssetPath = lUserAvatarItem.MAX_RANK_ASSET_PATH.ToLower();
				}else{
					sAssetPath = lUserAvatarItem.ASSET_PATH.ToLower();
				}
			}

		}

		// nType picks the slot: 1 head, 2 body, 3 left, 4 right. Any other value requests nothing
		// but still sets LOAD.
		switch(nType)
		{
		case 1:	// 髪・顔
			if (null != lUserAvatarItem) {
				// The bundle comes from the rank-dependent sAssetPath, but the request name uses
				// plain ASSET_PATH, so both rank variants of one item share a request name.
				GetAssetBundleAPI api = new GetAssetBundleAPI ( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi ("GetAssetBundleAPIhead" + lUserAvatarItem.ASSET_PATH.ToLower (), api);
				Singleton<MC_ApiAssetMng>.getInstance.request ("GetAssetBundleAPIhead" + lUserAvatarItem.ASSET_PATH.ToLower ());
			}
			break;
		case 2:	// 体
			if (null != lUserAvatarItem) {
				GetAssetBundleAPI api = new GetAssetBundleAPI ( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi ("GetAssetBundleAPIbody" + lUserAvatarItem.ASSET_PATH.ToLower (), api);
				Singleton<MC_ApiAssetMng>.getInstance.request ("GetAssetBundleAPIbody" + lUserAvatarItem.ASSET_PATH.ToLower ());
			}
			break;
		case 3:	// 左側装備
			if (null != lUserAvatarItem) {
				// An nLeftId of 1 is the flag drawAvatar and setAvatarOutline read to treat the
				// left slot as equipped.
				cAvatarInfo.nLeftId = 1;
				GetAssetBundleAPI api = new GetAssetBundleAPI ( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi ("GetAssetBundleAPIiteml" + lUserAvatarItem.ASSET_PATH.ToLower (), api);
				Singleton<MC_ApiAssetMng>.getInstance.request ("GetAssetBundleAPIiteml" + lUserAvatarItem.ASSET_PATH.ToLower ());
			} else {
				cAvatarInfo.nLeftId = 0;
				cAvatarInfo.nLeftSp = 0;
				cAvatarInfo.goItemL.SetActive (false);
				// A cleared slot counts without a download, as it does in the full setup.
				nDLCount++;
			}
			break;
		case 4:	// 右側装備
			if (null != lUserAvatarItem) {
				cAvatarInfo.nRightId = 1;
				// Only SP_TYPE 1 marks the right item as a pet. It is set before the request so
				// the callback sees it.
				if (1 == lUserAvatarItem.SP_TYPE) {
					cAvatarInfo.nRightSp = 1;
				} else {
					cAvatarInfo.nRightSp = 0;
				}
				GetAssetBundleAPI api = new GetAssetBundleAPI ( Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sAssetPath], _onGetAssetBundleAPI );
				Singleton<MC_ApiAssetMng>.getInstance.createApi ("GetAssetBundleAPIitemr" + lUserAvatarItem.ASSET_PATH.ToLower (), api);
				Singleton<MC_ApiAssetMng>.getInstance.request ("GetAssetBundleAPIitemr" + lUserAvatarItem.ASSET_PATH.ToLower ());
			} else {
				cAvatarInfo.nRightId = 0;
				cAvatarInfo.nRightSp = 0;
				cAvatarInfo.goItemR.SetActive (false);
				cAvatarInfo.goPet.SetActive (false);
				nDLCount++;
			}
			break;
		}

		eState = E_STATE.LOAD;

		// nDLCount is not reset here, so after a finished load with count 4 any further count
		// passes this check. A cleared slot is drawn again at once, and a new item is drawn when
		// its callback adds one.
		if(4 <= nDLCount){
			drawAvatar(true);
			eState = E_STATE.DRAW;
		}
	}

	/// <summary>
	/// Turns a stored user avatar into four asset keys from local item records and passes them to
	/// the five-argument setup. Each nonzero item id needs at least one L_USER_AVATAR_ITEM record,
	/// because the first record is read with no count check. listAvatarItem gets four entries per
	/// call in the order hair, clothe, right, left, with null for an empty item slot; the list is
	/// not cleared first.
	/// </summary>
	public override void setup(L_USER_AVATAR cUserAvatar){
		Dictionary<string, object> selectMapItem = new Dictionary<string, object>();

		_init();

		cAvatarInfo.nUserId = cUserAvatar.ID;
		cAvatarInfo.nHairId = cUserAvatar.HAIR_ID;
		cAvatarInfo.nClotheId = cUserAvatar.CLOTHE_ID;
		cAvatarInfo.nLeftId = cUserAvatar.LEFT_ID;
		cAvatarInfo.nRightId = cUserAvatar.RIGHT_ID;

		selectMapItem.Add ("ID", cAvatarInfo.nHairId);
		List<L_USER_AVATAR_ITEM> listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem);
		cAvatarInfo.nHairSp = listModel [0].SP_TYPE;
		selectMapItem.Clear ();
		listAvatarItem.Add (listModel [0]);
		string sAssetPath;
		Dictionary<string, object> selectMapHair = new Dictionary<string, object>();
		selectMapHair.Add ("ID", listModel [0].ID);
		List<L_USER_AVATAR_CHANGE> listHairChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMapHair);
		// With no change record, RANK below MAX_RANK gives ASSET_PATH and anything else gives the
		// max-rank path; for example, RANK 2 with MAX_RANK 3 gives ASSET_PATH. The null case and
		// the empty-list case pick the same way.
		if (null != listHairChange)
		{
			// あった場合
			if (0 < listHairChange.Count) {
				// 進化チェック
				if (1 == listHairChange [0].IS_CHANGE) {
					sAssetPath = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			} else {
				if (listModel [0].RANK < listModel [0].MAX_RANK) {
					sAssetPath = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			}
		}
		else
		{
			// ない場合
			if (listModel [0].RANK < listModel [0].MAX_RANK) {
				sAssetPath = listModel [0].ASSET_PATH.ToLower ();
			} else {
				sAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
			}
		}
		// Clothe, right and left repeat the hair steps, each with its own id.
		selectMapItem.Add ("ID", cAvatarInfo.nClotheId);
		listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem);
		cAvatarInfo.nClotheSp = listModel [0].SP_TYPE;
		selectMapItem.Clear ();
		listAvatarItem.Add (listModel [0]);
		string sClotheAssetPath;
		Dictionary<string, object> selectMapClothe = new Dictionary<string, object>();
		selectMapClothe.Add ("ID", listModel [0].ID);
		List<L_USER_AVATAR_CHANGE> listClotheChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMapClothe);
		if (null != listClotheChange)
		{
			// あった場合
			if (0 < listClotheChange.Count) {
				// 進化チェック
				if (1 == listClotheChange [0].IS_CHANGE) {
					sClotheAssetPath = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sClotheAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			} else {
				if (listModel [0].RANK < listModel [0].MAX_RANK) {
					sClotheAssetPath = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sClotheAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			}
		}
		else
		{
			// ない場合
			if (listModel [0].RANK < listModel [0].MAX_RANK) {
				sClotheAssetPath = listModel [0].ASSET_PATH.ToLower ();
			} else {
				sClotheAssetPath = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
			}
		}

		string sRightName;
		// An id of 0 or less means nothing is equipped; the empty name then makes the
		// five-argument setup hide and count that slot.
		if(0 < cAvatarInfo.nRightId){
			selectMapItem.Add ("ID", cAvatarInfo.nRightId);
			listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem);
			// nRightSp is copied straight from SP_TYPE here, so any nonzero value selects the pet,
			// whereas the single-slot setup maps only 1 to the pet.
			cAvatarInfo.nRightSp = listModel [0].SP_TYPE;
			selectMapItem.Clear ();
			listAvatarItem.Add (listModel [0]);
			Dictionary<string, object> selectMapRight = new Dictionary<string, object>();
			selectMapRight.Add ("ID", listModel [0].ID);
			List<L_USER_AVATAR_CHANGE> listRightChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMapRight);
			if (null != listRightChange)
			{
				// あった場合
				if (0 < listRightChange.Count) {
					// 進化チェック
					if (1 == listRightChange [0].IS_CHANGE) {
						sRightName = listModel [0].ASSET_PATH.ToLower ();
					} else {
						sRightName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
					}
				} else {
					if (listModel [0].RANK < listModel [0].MAX_RANK) {
						sRightName = listModel [0].ASSET_PATH.ToLower ();
					} else {
						sRightName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
					}
				}
			}
			else
			{
				// ない場合
				if (listModel [0].RANK < listModel [0].MAX_RANK) {
					sRightName = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sRightName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			}
		} else {
			listAvatarItem.Add (null);
			cAvatarInfo.nRightSp = 0;
			sRightName = string.Empty;
		}

		string sLeftName;
		if(0 < cAvatarInfo.nLeftId){
			selectMapItem.Add ("ID", cAvatarInfo.nLeftId);
			listModel = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(selectMapItem);
			cAvatarInfo.nLeftSp = listModel [0].SP_TYPE;
			selectMapItem.Clear ();
			listAvatarItem.Add (listModel [0]);
			Dictionary<string, object> selectMapLeft = new Dictionary<string, object>();
			selectMapLeft.Add ("ID", listModel [0].ID);
			List<L_USER_AVATAR_CHANGE> listLeftChange = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_CHANGE>(selectMapLeft);
			if (null != listLeftChange)
			{
				// あった場合
				if (0 < listLeftChange.Count) {
					// 進化チェック
					if (1 == listLeftChange [0].IS_CHANGE) {
						sLeftName = listModel [0].ASSET_PATH.ToLower ();
					} else {
						sLeftName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
					}
				} else {
					if (listModel [0].RANK < listModel [0].MAX_RANK) {
						sLeftName = listModel [0].ASSET_PATH.ToLower ();
					} else {
						sLeftName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
					}
				}
			}
			else
			{
				// ない場合
				if (listModel [0].RANK < listModel [0].MAX_RANK) {
					sLeftName = listModel [0].ASSET_PATH.ToLower ();
				} else {
					sLeftName = listModel [0].MAX_RANK_ASSET_PATH.ToLower ();
				}
			}
		} else {
			listAvatarItem.Add (null);
			cAvatarInfo.nLeftSp = 0;
			sLeftName = string.Empty;
		}

		// The resolved paths go in as the ids that the five-argument setup looks up in
		// dicM_AssetBundleList2.
		setup(cAvatarInfo.nUserId, sAssetPath, sClotheAssetPath, sLeftName, sRightName);
	}

	/// <summary>
	/// Copies ids, asset paths and SP types straight from the record, with no local data lookup.
	/// Every path must be non-null because ToLower is called on it; an empty left or right path
	/// makes that slot hidden and counted.
	/// </summary>
	public override void setup(L_TEMP_FRIEND cTempFriend){
		_init();

		cAvatarInfo.nUserId = cTempFriend.FRIEND_ID;
		cAvatarInfo.nHairId = cTempFriend.HAIR_ID;
		cAvatarInfo.nClotheId = cTempFriend.CLOTHE_ID;
		cAvatarInfo.nLeftId = cTempFriend.LEFT_ID;
		cAvatarInfo.nRightId = cTempFriend.RIGHT_ID;

		string sHairAssetPath = cTempFriend.HAIR_ASSET_PATH.ToLower ();
		cAvatarInfo.nHairSp = cTempFriend.HAIR_SP_TYPE;
		string sClotheAssetPath = cTempFriend.CLOTHE_ASSET_PATH.ToLower ();
		cAvatarInfo.nClotheSp = cTempFriend.CLOTHE_SP_TYPE;
		string sLeftAssetPath = cTempFriend.LEFT_ASSET_PATH.ToLower ();
		cAvatarInfo.nLeftSp = cTempFriend.LEFT_SP_TYPE;
		string sRightAssetPath = cTempFriend.RIGHT_ASSET_PATH.ToLower ();
		cAvatarInfo.nRightSp = cTempFriend.RIGHT_SP_TYPE;

		setup(cAvatarInfo.nUserId, sHairAssetPath, sClotheAssetPath, sLeftAssetPath, sRightAssetPath);
	}

	/// <summary>
	/// Like the L_TEMP_FRIEND overload, but this record has no item ids. Left and right ids become
	/// 1 only when their path is non-empty and otherwise keep their current value. Hair and clothe
	/// ids are not touched.
	/// </summary>
	public override void setup(L_FRIEND cTempFriend){
		_init();

		cAvatarInfo.nUserId = cTempFriend.USER_ID;

		string sHairAssetPath = cTempFriend.HAIR_ASSET_PATH.ToLower ();
		cAvatarInfo.nHairSp = cTempFriend.HAIR_SP_TYPE;
		string sClotheAssetPath = cTempFriend.CLOTHE_ASSET_PATH.ToLower ();
		cAvatarInfo.nClotheSp = cTempFriend.CLOTHE_SP_TYPE;
		string sLeftAssetPath = cTempFriend.LEFT_ASSET_PATH.ToLower ();
		cAvatarInfo.nLeftSp = cTempFriend.LEFT_SP_TYPE;
		if (!string.IsNullOrEmpty (sLeftAssetPath)) {
			cAvatarInfo.nLeftId = 1;
		}
		string sRightAssetPath = cTempFriend.RIGHT_ASSET_PATH.ToLower ();
		cAvatarInfo.nRightSp = cTempFriend.RIGHT_SP_TYPE;
		if (!string.IsNullOrEmpty (sRightAssetPath)) {
			cAvatarInfo.nRightId = 1;
		}

		setup(cAvatarInfo.nUserId, sHairAssetPath, sClotheAssetPath, sLeftAssetPath, sRightAssetPath);
	}

	//-------------------------------------------------
	//! @brief		アバターの表示/非表示
	//-------------------------------------------------
	public override void drawAvatar(bool bDraw){
		// Head and body follow bDraw, and the left item also needs nLeftId above 0. Both right
		// objects are hidden first, then at most one follows bDraw: the hand item when nRightSp is
		// 0, the pet otherwise, and neither when nRightId is 0.
		for (int i = 0; i < HEAD_OBJ_NAME.Length; ++i) {
			cAvatarInfo.listHead [i].SetActive (bDraw);
		}
		for (int i = 0; i < BODY_OBJ_NAME.Length; ++i) {
			cAvatarInfo.listBody [i].SetActive (bDraw);
		}
		if(0 < cAvatarInfo.nLeftId){
			cAvatarInfo.goItemL.SetActive(bDraw);
		} else {
			cAvatarInfo.goItemL.SetActive(false);
		}

		cAvatarInfo.goItemR.SetActive (false);
		cAvatarInfo.goPet.SetActive (false);
		if(0 < cAvatarInfo.nRightId){
			if (0 == cAvatarInfo.nRightSp) {
				cAvatarInfo.goItemR.SetActive (bDraw);
			} else {
				cAvatarInfo.goPet.SetActive (bDraw);
			}
		}
	}

	/// <summary>
	/// Puts one shader on the avatar, and null restores sdDefault. Of the head parts only the first
	/// changes. The left item changes only when equipped and is hidden otherwise, while the right
	/// item and the pet both change whatever is equipped.
	/// </summary>
	public void setAvatarOutline(Shader sdOutline){
		Shader sd;
		if(null == sdOutline){
			sd = sdDefault;
		}else{
			sd = sdOutline;
		}

		cAvatarInfo.listHead [0].GetComponent<Renderer> ().material.shader = sd;
		for (int i = 0; i < BODY_OBJ_NAME.Length; ++i)
		{
			cAvatarInfo.listBody [i].GetComponent<Renderer> ().material.shader = sd;
		}
		if(0 < cAvatarInfo.nLeftId){
			cAvatarInfo.goItemL.GetComponent<Renderer>().material.shader = sd;
		} else {
			cAvatarInfo.goItemL.SetActive(false);
		}

		cAvatarInfo.goItemR.GetComponent<Renderer>().material.shader = sd;
		cAvatarInfo.goPet.GetComponent<Renderer>().material.shader = sd;
	}
}
