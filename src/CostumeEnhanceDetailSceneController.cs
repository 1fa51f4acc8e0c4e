/*
 * Shows what one owned costume item needs to rise by one rank, and sends the rank-up request. Init
 * reads the local item and, unless it is already at max rank, asks the web API for the material
 * list through RequireRankUpMaterialList. It then totals gold and cost, counts the owned materials
 * and spare copies into the shared dictionaries, and starts InitLoad to build one row per need.
 * OnRankUpButton sends the request, and OnResult reports the outcome. On success Reload resets the
 * shared state, runs Init again and refreshes the enhance list scene named by Type. SetEnd returns
 * that list scene to view and destroys this object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.Dialog;
using BrireFen.Sound;
using BrireFen;


public partial class CostumeEnhanceDetailSceneController : SceneController
{
	/// <summary>
	/// Start only clears isInitEnd; it does not call Init.
	/// </summary>
	private void Start () {
		isInitEnd = false;
	}
	
	/// <summary>
	/// Matched against the ID of user item records, so it is the user's own copy, not the master
	/// item id; Init loads it and leaves it out of the spare copies.
	/// </summary>
	public int ItemId;
	/// <summary>
	/// Name passed to GameObject.Find in SetEnd and Reload; Reload then calls GetComponent on the
	/// result, so Type must name an object carrying CostumeEnhanceSceneController.
	/// </summary>
	public string Type;
	public CostumeEnhanceDetailView costumeEnhanceDetailView;
	/// <summary>
	/// Rank read in Init and sent with the rank-up request.
	/// </summary>
	private int rank = 0;
	private bool isSetOn = false;
	/// <summary>
	/// True when this rank-up reaches MAXRANK; together with isSetOn it decides whether the worn
	/// avatar is reloaded after success.
	/// </summary>
	private bool isRankMax = false;
    public bool isInitEnd = false;
	private GameObject costumeScene;

    private BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem;

    /// <summary>
    /// Row objects cloned by InitLoad; Reload destroys them before building again.
    /// </summary>
    private List<GameObject> rankUpObj = new List<GameObject> ();	

	/// <summary>
	/// Replaced by the API response list, which may be null; Init checks for that.
	/// </summary>
	private List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> rankUpDatas = new List<BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM>();

	private RankUpType rankUpType;
	private int rankUpItemId = 0;
	public RankUpAvatarItemAPIController rankUpAvatarItemApiController;

	/// <summary>
	/// First usable spare copy found for each required costume id.
	/// </summary>
	private Dictionary<int,BrireFen.WebApi.L_USER_AVATAR_ITEM> userItems = new Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_ITEM>();
	/// <summary>
	/// Owned normal materials by material id, used for the row counts.
	/// </summary>
	private Dictionary<int,BrireFen.WebApi.L_USER_AVATAR_MATERIAL> userMaterials = new Dictionary<int, BrireFen.WebApi.L_USER_AVATAR_MATERIAL>();
	/// <summary>
	/// Number of usable spare copies for each required costume id.
	/// </summary>
	private Dictionary<int,int> userItemCnt = new Dictionary<int, int>();

	/// <summary>
	/// Init only adds to these totals, so Reload must zero them before Init runs again.
	/// </summary>
	private int rankUpGolds = 0;
	private int rankUpCosts = 0;
	/// <summary>
	/// Set when any avatar wearing this item would go over the user's AVATARCOSTMAX.
	/// </summary>
	private bool isCostOver = false;
	/// <summary>
	/// Set when a copy that could serve as material is a favorite or worn; InitLoad uses these
	/// flags to explain a shortfall.
	/// </summary>
	private bool isFavorite = false;
	private bool isWear = false;
	private int errCode;

	private GameObject commonDialogGameObj;
	private Vector3 TableObjPosition;

	/// <summary>
	/// Guards against a second back press calling SetEnd again.
	/// </summary>
	private bool isBackButton = false;

	public void Init() {
		CostumeLog("@@@@__================ CostumeEnhanceDetailSceneController::Init ================");
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
		UserModel userModel = new UserModel();
		BrireFen.WebApi.U_STATUS status = userModel.GetLocalUserStatus();
		int userId = status.USERID;
		int avatarCost = status.AVATARCOSTMAX;
		AvatarModel avatarModel = new AvatarModel();
		AvatarItemModel avatarItemModel = new AvatarItemModel();
		AvatarMaterialModel avatarMaterialModel = new AvatarMaterialModel();
		AvatarItemRankUpModel avatarItemRankUpModel = new AvatarItemRankUpModel();
		rankUpType = new RankUpType ();
		vAvatarItem = avatarItemModel.GetUserAvatarItem (ItemId);
		// Nothing left to raise: the dialog is shown and SetEnd(true) rebuilds the list scene and
		// closes this one.
		if (vAvatarItem.RANK == vAvatarItem.MAXRANK) {
			DisplayDialog(CommonText.Get("CostumeEnhanceDetail_MaxRankTitle"), CommonText.Get("CostumeEnhanceDetail_MaxRank"));
			SetEnd(true);
			return;
		} else {
		rank = vAvatarItem.RANK;
		// For example RANK 4 with MAXRANK 5 makes this the last rank-up.
		if(vAvatarItem.RANK+1 == vAvatarItem.MAXRANK) {
			isRankMax = true;
		} else {
			isRankMax = false;
		}
		if (vAvatarItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON) {
			isSetOn = true;
		} else {
			isSetOn = false;
		}
		// The callback runs only after the response arrives, so the loop below reads the
		// rankUpDatas set by that response.
		StartCoroutine (RequireRankUpMaterialList (ItemId, vAvatarItem.AVATARITEMID, vAvatarItem.RANK, () => {
			List<int> normalMaterialIds = new List<int> ();
			List<int> avatarItemMaterialIds = new List<int>();
			if (rankUpDatas != null && rankUpDatas.Count > 0) {
				foreach(BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM equalsItem in rankUpDatas) {
					// Gold rows add up; two rows of 500 and 300 give rankUpGolds 800.
					if (equalsItem.RANKUPTYPE == rankUpType.GOLD) {
						rankUpGolds = rankUpGolds + equalsItem.MATERIALNUM;
					} else if (equalsItem.RANKUPTYPE == rankUpType.COST) {
						rankUpCosts = rankUpCosts + equalsItem.MATERIALNUM;
						if(vAvatarItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON) {
							List<BrireFen.WebApi.L_USER_AVATAR> avatars = avatarModel.GetUserAvatars(userId, ItemId, vAvatarItem.AVATARITEMTYPE);
							foreach(BrireFen.WebApi.L_USER_AVATAR userAvatar in avatars) {
								// The row's MATERIALNUM replaces the item's current cost for each
								// avatar wearing it: avatar costs 40, item cost 10, row 15 gives
								// 45, which is over the limit if AVATARCOSTMAX is 42.
								int nextAvatarCost = userAvatar.AVATARCOSTS - vAvatarItem.ITEMCOST + equalsItem.MATERIALNUM;
								if(avatarCost < nextAvatarCost) {
									isCostOver = true;
								}
							}
						}
					} else if (equalsItem.RANKUPTYPE == rankUpType.AVATAR_ITEM) {
						// Costume rows need other copies of MATERIALID at MATERIALRANK; the item
						// being raised is skipped.
						if(equalsItem.MATERIALNUM > 0) {
							if(!avatarItemMaterialIds.Contains(equalsItem.MATERIALID)) {
								avatarItemMaterialIds.Add(equalsItem.MATERIALID);
							}
							int itemCount = 0;
							List<BrireFen.WebApi.L_USER_AVATAR_ITEM> avatarItemCountries = avatarItemModel.GetAvatarItemByAvatarItemIdRank(equalsItem.MATERIALID, equalsItem.MATERIALRANK, false);
							if(avatarItemCountries != null && avatarItemCountries.Count > 0) {
								foreach(BrireFen.WebApi.L_USER_AVATAR_ITEM useabliItem in avatarItemCountries) {
									
									if(useabliItem.ID != ItemId) {
										// Only copies that are neither favorite nor worn count as
										// usable.
										if(useabliItem.FAVORITE != AvatarItemModel.AVATAR_ITEM_FAVORITE_ON && useabliItem.STATUS != AvatarItemModel.AVATAR_ITEM_ON){
											itemCount++;
											BrireFen.WebApi.L_USER_AVATAR_ITEM hit;
											userItems.TryGetValue(equalsItem.MATERIALID, out hit);
											if(hit == null) {
												userItems.Add(equalsItem.MATERIALID, useabliItem);
											}
										}
										
										// Favorite or worn copies are not counted, but they set
										// the flags.
										if(useabliItem.FAVORITE == AvatarItemModel.AVATAR_ITEM_FAVORITE_ON) {
											isFavorite = true;
										}
										if(useabliItem.STATUS == AvatarItemModel.AVATAR_ITEM_ON) {
											isWear = true;
										}
									}
									
									
								}
								// The flags are cleared only when usable copies strictly exceed
								// the need, for example 3 for 2; with exactly 2 they keep whatever
								// was set.
								if(itemCount > equalsItem.MATERIALNUM) {
									isFavorite = false;
									isWear = false;
								}
								// Removing before adding lets a repeated MATERIALID overwrite its
								// count instead of throwing on a duplicate key.
								if(userItemCnt.ContainsKey(equalsItem.MATERIALID)) {
									userItemCnt.Remove(equalsItem.MATERIALID);
								}
								userItemCnt.Add(equalsItem.MATERIALID, itemCount);
							} else {
								if(userItemCnt.ContainsKey(equalsItem.MATERIALID)) {
									userItemCnt.Remove(equalsItem.MATERIALID);
								}
								// No copies at all records a count of 0, so the row shows as
								// short.
								userItemCnt.Add(equalsItem.MATERIALID, 0);
							}
						}
					} else if (equalsItem.RANKUPTYPE == rankUpType.MATERIAL) {
						if(equalsItem.MATERIALNUM > 0) {
							if(!normalMaterialIds.Contains(equalsItem.MATERIALID)) {
								normalMaterialIds.Add(equalsItem.MATERIALID);
							}
						}
					}
				}
					if (normalMaterialIds.Count > 0) {
						// One lookup for all normal material ids; the first record per id is kept.
						List<BrireFen.WebApi.L_USER_AVATAR_MATERIAL> userMaterialCountries = avatarMaterialModel.GetUserAvatarMaterials(normalMaterialIds.ToArray());
						if(userMaterialCountries != null && userMaterialCountries.Count > 0) {
							foreach(BrireFen.WebApi.L_USER_AVATAR_MATERIAL userMaterial in userMaterialCountries) {
								if(!userMaterials.ContainsKey(userMaterial.MATERIALID)) {
									userMaterials.Add(userMaterial.MATERIALID, userMaterial);
								}
							}
						}
					}
				// Rows are built only after every count above is ready.
				StartCoroutine (InitLoad ());
			} else {
				// With an empty or null list, InitLoad never runs, so isInitEnd stays false and
				// StartToEnhanceDetail keeps waiting.
				costumeEnhanceDetailView.SetExecButton(false);
			}
		}));
		}
	}

	/// <summary>
	/// Builds one row per material or costume needed (gold and cost are totals shown elsewhere),
	/// shows the rank change, and sets isInitEnd. A short row disables the rank up button.
	/// </summary>
	private IEnumerator InitLoad() {
		GameObject table = GameObjectExtensions.SearchChild(gameObject, "Table");
		GameObject template = GameObjectExtensions.SearchChild(gameObject, "MaterialWindow");
		bool isRankUp = true;
		int count = 1;
		foreach(BrireFen.WebApi.M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM item in rankUpDatas) {
			// Gold and cost rows and rows with a count of zero or less get no window.
			if(item.MATERIALNUM <= 0 || (item.RANKUPTYPE != rankUpType.MATERIAL && item.RANKUPTYPE != rankUpType.AVATAR_ITEM)) {
				continue;
			}
			GameObject obj = (GameObject)Instantiate(template);
			// D3 pads the counter, giving MaterialWindow001, MaterialWindow002 and so on.
			obj.name = "MaterialWindow" + count.ToString("D3");
			obj.SetActive(true);
			obj.transform.parent = table.transform;
			obj.transform.localScale = Vector3.one;
			rankUpObj.Add(obj);
			string assetPath = item.MATERIALASSETPATH;
			string assetName = item.MATERIALASSETNAME;
			string itemName = item.MATERIALNAME;
			int itemCnt = 0;
			if(item.RANKUPTYPE == rankUpType.MATERIAL) {
				BrireFen.WebApi.L_USER_AVATAR_MATERIAL material;
				if(userMaterials.TryGetValue(item.MATERIALID, out material)) {
					itemCnt = material.MATERIALCNT;
				}
			} else {
				userItemCnt.TryGetValue(item.MATERIALID, out itemCnt);
				assetPath = item.ICONASSETPATH;
				// The icon name comes from the material id: id 1203 at its max rank gives
				// "1203_Max_Icon", otherwise "1203_Icon".
				assetName = item.MATERIALID + (item.MATERIALRANK == item.MAXRANK ? "_Max_Icon" : "_Icon");
				itemName = item.ITEMNAME;
			}
			yield return StartCoroutine(costumeEnhanceDetailView.SetItemRecord(obj, assetPath.ToLower(), assetName, itemName, itemCnt, item.MATERIALNUM, 0));
			// Any one row with fewer owned than needed disables the rank-up.
			if(itemCnt < item.MATERIALNUM) {
				isRankUp = false;
			}
			count++;
		}
		// The template is hidden once the cloning is done, so it stays only as the source.
		template.SetActive(false);
		costumeEnhanceDetailView.SetRankUpItemData(vAvatarItem.ITEMNAME, vAvatarItem.RANK, vAvatarItem.RANK + 1, rankUpGolds, isRankUp);
		// Short only because the spare copies are locked or worn: say so (worn wins) and close.
		if(!isRankUp && (isFavorite || isWear)) {
			DisplayDialog(CommonText.Get("Attention"), CommonText.Get(isWear ? "CostumeErrCodeRecycleIsSetOn" : "CostumeErrCodeRecycleIsLock"));
			SetEnd(true);
		}
		setLoadIngLable(false);
		// StartToEnhanceDetail waits on this flag before sliding the view in.
		isInitEnd = true;
	}

	private void DisplayDialog(string title, string text) {
		CommonDialogs.CreateOneButtonDialogMedium(title, text, CommonText.Get("OK"));
	} 

	public void OnRankUpButton () {
		// The dialog does not stop the request; RankUpAvatarItemApi runs after it either way.
		if(isCostOver) {
			string title = CommonText.Get("Costume_CostLabel") + CommonText.Get("Over");
			string text = CommonText.Get("CostumeErrCodeOverCost");
			DisplayDialog(title, text);
		}
		RankUpAvatarItemApi(ItemId, rank);
		// Kept so OnResult can clear the new flag on this item.
		rankUpItemId = ItemId;
		TableObjPosition = GameObjectExtensions.SearchChild(gameObject, "Table").transform.localPosition;
	}
	
	public void RankUpAvatarItemApi(int itemId, int rank) {
		// Each call makes a new controller; OnResult reads ERRCODE from the latest one.
		rankUpAvatarItemApiController = new RankUpAvatarItemAPIController(itemId, rank);
		rankUpAvatarItemApiController.RequestMethod = OnResult;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi(rankUpAvatarItemApiController);
	}
	
	public void OnResult() {
		string message = string.Empty;
		string title = CommonText.Get("Costume_Enhance") + CommonText.Get("Error"); 
		bool isSuccess = false;
		// Known codes map to text; any other code shows its number after the generic message.
		switch(rankUpAvatarItemApiController.ERRCODE) {
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_RANK_UP_SUCCESS:
                isSuccess = true;
                title = CommonText.Get("Costume_Enhance") + CommonText.Get("Success");
                message = CommonText.Get("Costume_EnhanceSeuccess");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_NON_METERIAL:
			message = CommonText.Get("CostumeErrCodeNonMaterial");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_NON_GP:
			message = CommonText.Get("Message_NonGP");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_OVER_AVATAR_COST:
			message = CommonText.Get("CostumeErrCodeOverCost");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_OVER_MAX_RANK:
			message = CommonText.Get("CostumeErrCodeMaxRank");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_ON_ITEM:
			message = CommonText.Get("CostumeErrCodeIsWear"); 
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_ON_FAVORITE:
			message = CommonText.Get("CostumeErrCodeIsFavorite");
			break;
		case (int)ErrCd.ERR_RANK_UP_AVATAR_ITEM_DB_NG:
			message = CommonText.Get("Message_PlzDoRetry");
			break;
		default:
			message = CommonText.Get("CostumeErrCodeRankUpNg") + "ErrorCode : " + rankUpAvatarItemApiController.ERRCODE;
			break;
		}
		if (isSuccess) {
			SingletonMonoBehaviour<SoundPlayer>.Instance.SePlay("miku_voice_003");
		}
		// The success work runs only when the OK button is pressed.
		CommonDialogs.CreateOneButtonDialogMedium(title, message, CommonText.Get("OK"), delegate {
			if(isSuccess) {
				AvatarItemModel avatarItemModel = new AvatarItemModel();
				int[] itemIds = {rankUpItemId};
				avatarItemModel.UpdateIsNewOff(itemIds);
				// A worn item that has just reached max rank makes the user's avatar reload.
				if(isSetOn == true && isRankMax == true) {
					StartCoroutine(SingletonMonoBehaviour<AvatarController>.Instance.UserAvatarReload(false, () => {}));
				}
				Reload();
			}
		});
	}

	/// <summary>
	/// Resets everything Init adds to or fills, destroys the old rows, and then rebuilds both this
	/// view and the list scene.
	/// </summary>
	public void Reload() {
		// =============== Initialize
		rankUpItemId = 0;
		rankUpGolds = 0;
		rankUpCosts = 0;
		userItems.Clear();
		userMaterials.Clear();
		userItemCnt.Clear();
		rankUpDatas.Clear();
		isCostOver = false;
		isFavorite = false;
		isWear = false;
		
		foreach (GameObject item in rankUpObj) {
			Destroy(item);
		}
		rankUpObj.Clear();
		
		isInitEnd = false;
		// =============== Reload
		GameObject UiRoot = GameObjectExtensions.SearchChild(gameObject, "UIRoot");
		// Moves UIRoot off to x 1000; StartToEnhanceDetail slides it back to 0 once Init has
		// finished again.
		UiRoot.transform.localPosition = new Vector3(1000f, 0f, 0f);
		Init();
		StartCoroutine(StartToEnhanceDetail()); 
		// =============== Reload EnhanceTable
		costumeScene = GameObject.Find(Type);
		// The list scene is flagged as a rank-up follow-up before it reinitializes.
		costumeScene.GetComponent<CostumeEnhanceSceneController>().isRankUpNext = true;
		costumeScene.GetComponent<CostumeEnhanceSceneController>().reRankUp = true;
		costumeScene.GetComponent<CostumeEnhanceSceneController>().InitializeScene();
	}

    public override void InitializeScene()
    {
		CostumeLog("@@@@__================ CostumeEnhanceDetailSceneController::InitializeScene ================");
    }

    public override void FinalizeScene()
    {
		SetEnd(false);
    }

	public override void OnBackButtonClick()
	{
		// Only the first press counts; SetEnd destroys this object anyway.
		if(!isBackButton){
			isBackButton = true;
			SetEnd(false);
		}
    }

	public void SetEnd(bool isReset) {
		CostumeLog("@@@@__================ CostumeEnhanceDetailSceneController::SetEnd ================");
		this.costumeScene = GameObject.Find(this.Type);
		if (this.costumeScene != null) {
			// Returns the list scene to the origin so it is in view again.
			this.costumeScene.transform.localPosition = new Vector3(0f, 0f, 0f);
			// A reset rebuilds the list scene's tables and its option button.
			if(isReset == true){
				this.costumeScene.GetComponent<CostumeEnhanceSceneController>().isRestart = false;
				this.costumeScene.GetComponent<CostumeEnhanceSceneController>().InitializeScene();
				this.costumeScene.GetComponent<CostumeEnhanceSceneController>().ViewItemList();
				this.costumeScene.GetComponent<CostumeEnhanceSceneController>().RestartCreateTables();
				this.costumeScene.GetComponent<CostumeEnhanceSceneController>().ViewOptionButton();
			}
			// After a back press, the option button comes back with the list scene's label.
			if(isBackButton == true){
				string label = this.costumeScene.GetComponent<CostumeEnhanceSceneController>().getOptionButtomLabel();
				SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
				SingletonMonoBehaviour<CommonRootController>.Instance.SetLavelOnOpitonButton(label);
			}
		}
		Destroy (gameObject);
	}

	public IEnumerator StartToEnhanceDetail() {
		// Polls once per frame until InitLoad sets isInitEnd, then slides UIRoot to x 0 over 0.2
		// seconds.
		while(!isInitEnd) {
			yield return 0;
		}
		GameObject Obj = GameObjectExtensions.SearchChild(gameObject, "UIRoot");
		iTween.Init(Obj);
        iTween.MoveTo(Obj, iTween.Hash(
            "x", 0f,
			"easeType", iTween.EaseType.easeOutExpo,
            "time", 0.2));
		
		
		GameObject RankUpExplainWindow = GameObjectExtensions.SearchChild(gameObject, "RankUpExplainWindow");
		RankUpExplainWindow.SetActive(true);
		Log4u.CheckRapTime ("@@@@@@ INIT END @@@@@@");
	}

	private void setLoadIngLable (bool isSetting) {
		GameObject mainViewObj = GameObject.Find("MainView");
		// Shows or hides the LoadingLabel under MainView.
		GameObject loadingLabelObj = GameObjectExtensions.SearchChild(mainViewObj, "LoadingLabel");
		loadingLabelObj.SetActive(isSetting);
	}

	private IEnumerator RequireRankUpMaterialList(int uItemId, int mAvatarItemId, int rank, System.Action callback) {
		RequireRankUpMaterialListAPIController rankUpMaterialListApi = new RequireRankUpMaterialListAPIController(uItemId, mAvatarItemId, rank);
		bool isReceived = false;
		// The handler is set before StartApi, so a quick response is not lost; errCode is stored,
		// but the callback runs whatever it holds.
		rankUpMaterialListApi.RequestMethod = () => {
			rankUpDatas = rankUpMaterialListApi.MAVATARITEMRANKUPMATERIALITEM;
            errCode = rankUpMaterialListApi.ERRCODE;
			isReceived = true;
        };
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(rankUpMaterialListApi);
		// Polls once per frame until the response handler sets the flag.
		while(!isReceived) {
			yield return 0;
		}
		callback ();
	}

	/// <summary>
	/// The body is empty, so every CostumeLog call does nothing.
	/// </summary>
	public void CostumeLog(string message) {
	}
}
