/*
 * Shows one costume's details and lets the user toggle its lock and switch between its normal and
 * max-rank previews. Start reads a single local record, either a book row when Type is
 * "CostumeBook" or the user's own item row otherwise. InitLoad then loads preview sprites, marks
 * the target characters, builds the skill text and sets up the cost, rank and lock display. The
 * lock toggle calls LockAvatarItems, and its callback flips isLock, redraws the mark and sets
 * isLockChange. SetEnd restores the title, refreshes the originating scene found by the Type name,
 * and destroys this object; Type and ItemId must be set before Start runs.
 */
using UnityEngine;
using System.Collections;
using BrireFen;
using BrireFen.WebApi;

/// <summary>
/// 衣装詳細シーンコントローラークラス
/// </summary>
public class CostumeDetailSceneController : SceneController
{
	// 最大レア(星5)
	private const int MAX_RARE = 5;

	/// <summary>
	/// For "CostumeBook" this is matched against AVATAR_ITEM_ID; otherwise it is matched against
	/// the row ID together with USER_ID. It is also the id sent to LockAvatarItems and SetLockData.
	/// </summary>
	public int ItemId;
	/// <summary>
	/// Name of the originating scene. It selects the record source and the lock layout, is looked
	/// up with GameObject.Find in SetEnd and the lock callback, and builds the "Title_" + Type text
	/// key.
	/// </summary>
	public string Type;

	// キャストリストを格納するenum.
	private enum characterList
	{
		/// <summary>
		/// Values are compared with the character ids from GetTargetSetIdToCharacterIds, and each
		/// value selects one icon button; ids outside 1 to 6 match no case.
		/// </summary>
		Miku = 1,
		Rin = 2,
		Len = 3,
		Luka = 4,
		Kaito = 5,
		Meiko = 6
	}
	
	private UserModel uModel = new UserModel();
	private GameObject costumeScene;
	/// <summary>
	/// Mirrors FAVORITE == 1 at load and is flipped locally after each lock request; LockMarkChange
	/// reads it to pick the sprite.
	/// </summary>
	private bool isLock;
	/// <summary>
	/// Set when a book row has ISMAXRANK == 1, or when an owned item's RANK equals its MAXRANK.
	/// Only then does OnItemButtonClick swap the previews.
	/// </summary>
	private bool isMaxRank = false;
	/// <summary>
	/// True while ItemMaxRank holds the max-rank preview and Item holds the normal one; each swap
	/// in OnItemButtonClick inverts it.
	/// </summary>
	private bool isMaxView = false;
	private int userId;
	/// <summary>
	/// Only one of vAvatarItem and uBook is filled, depending on Type; the other stays null and is
	/// never read on that path.
	/// </summary>
	private BrireFen.WebApi.L_USER_AVATAR_ITEM vAvatarItem;
	private BrireFen.WebApi.L_USER_AVATAR_BOOK uBook;
	/// <summary>
	/// Set after a lock toggle, so SetEnd fully re-initializes the origin scene instead of only
	/// rebuilding its tables; SetEnd clears it.
	/// </summary>
	private bool isLockChange = false;
	private bool isBackButton = false;
	/// <summary>
	/// Blocks new lock requests from the moment one is sent until its callback runs.
	/// </summary>
	private bool isLockBotton = false;

	// 初期化
	private void Start()
	{
		// ユーザ情報取得
		BrireFen.WebApi.U_STATUS userStatus = uModel.GetLocalUserStatus();
		// The user id restricts the owned-item query and is sent with the lock request.
		userId = userStatus.USERID;
		// 取得条件作成
		SqlCondition condition = new SqlCondition();

		if(Type == "CostumeBook"){
			// スキル詳細情報の取得
			condition.Where("AVATAR_ITEM_ID", ItemId);
			// The first matching book row is used, and its name becomes the navigation bar title.
			uBook = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_BOOK>(condition)[0];
			SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(uBook.ITEMNAME);
		}else{
			// スキル詳細情報の取得
			condition.Where("USER_ID", userId);
			// Both conditions together limit the query to this user's own row with id ItemId.
			condition.Where("ID", ItemId);
			vAvatarItem = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR_ITEM>(condition)[0];
			SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(vAvatarItem.ITEMNAME);
		}
		//下部のメニュー(編集・ログアウト)を表示しない
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
		// ロード
		StartCoroutine(InitLoad());
	}
	
	/// <summary>
	/// Copies display values from whichever record Start loaded, then waits on each sprite load in
	/// turn before it fills the labels. The lock sprite is started without waiting, so it may
	/// appear after this method ends.
	/// </summary>
	private IEnumerator InitLoad()
	{
		string maxAssetPath = string.Empty;
		string maxAssetName = string.Empty;
		string assetPath = string.Empty;
		string assetName = string.Empty;
		string pSkillName = string.Empty ;
		string pSkillExplain = string.Empty ;
		string sSkillName = string.Empty ;
		string sSkillExplain = string.Empty ;
		int targetSetId = 0;
		int itemId = 0;
		int rank = 0;
		int cost = 0;
		int favorite = 0;

		// 衣装図鑑画面遷移時
		if(Type == "CostumeBook"){
			itemId = uBook.AVATARITEMID;
			maxAssetPath = uBook.ICONASSETPATH;
			// The names come from the avatar item id, so an id of 1203 gives "1203_Max_Preview"
			// and "1203_Preview", both loaded from ICONASSETPATH.
			maxAssetName = uBook.AVATARITEMID.ToString() + "_Max_Preview";
			assetPath = uBook.ICONASSETPATH;
			assetName = uBook.AVATARITEMID.ToString() + "_Preview";
			targetSetId = uBook.TARGETSETID;
			cost = uBook.MINITEMCOST;
			rank = 1;
			pSkillName = uBook.MINPRIMARYSKILLNAME;
			pSkillExplain = uBook.MINPRIMARYSKILLEXPLAIN;
			sSkillName = uBook.MINSECONDARYSKILLNAME;
			sSkillExplain = uBook.MINSECONDARYSKILLEXPLAIN;
			// For a book entry the minimum cost and skills are the defaults, and the max-rank
			// values replace them when ISMAXRANK is 1.
			if(uBook.ISMAXRANK == 1){
				isMaxRank = true;
				rank = uBook.MAXRANK;
				cost = uBook.MAXITEMCOST;
				pSkillName = uBook.MAXPRIMARYSKILLNAME;
				pSkillExplain = uBook.MAXPRIMARYSKILLEXPLAIN;
				sSkillName = uBook.MAXSECONDARYSKILLNAME;
				sSkillExplain = uBook.MAXSECONDARYSKILLEXPLAIN;
			}
		// 衣装画面以外の遷移時
		}else{
			itemId = vAvatarItem.AVATARITEMID;
			maxAssetPath = vAvatarItem.ICONASSETPATH;
			maxAssetName = vAvatarItem.AVATARITEMID.ToString() + "_Max_Preview";
			assetPath = vAvatarItem.ICONASSETPATH;
			assetName = vAvatarItem.AVATARITEMID.ToString() + "_Preview";
			targetSetId = vAvatarItem.TARGETSETID;
			rank = vAvatarItem.RANK;
			cost = vAvatarItem.ITEMCOST;
			favorite = vAvatarItem.FAVORITE;
			pSkillName = vAvatarItem.PRIMARYSKILLNAME;
			pSkillExplain = vAvatarItem.PRIMARYSKILLEXPLAIN;
			sSkillName = vAvatarItem.SECONDARYSKILLNAME;
			sSkillExplain = vAvatarItem.SECONDARYSKILLEXPLAIN;
			// An item at rank 3 with MAXRANK 3 counts as max rank and gets the extra preview.
			if(vAvatarItem.RANK == vAvatarItem.MAXRANK){
				isMaxRank = true;
			}
		}
		Sprite tempst = null;
		// ItemMaxRank is activated only here, so a costume that is not at max rank shows only the
		// normal preview.
		if(isMaxRank){
			isMaxView = true;
			// Yielding on the nested coroutine waits until the sprite arrives through the callback
			// into tempst; the same variable is reused for the next load.
			yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(maxAssetPath, maxAssetName, (r) => { tempst = r; }));
			gameObject.SearchChild("ItemMaxRank").SetActive(true);
			gameObject.SearchChild("ItemMaxRank").GetComponent<UI2DSprite>().sprite2D = tempst;
			gameObject.SearchChild("ItemMaxRank").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		}
		yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(assetPath, assetName, (r) => { tempst = r; }));
		gameObject.SearchChild("Item").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("Item").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;

		//アイコンを全て無効にする
		gameObject.SearchChild("Button01MikuIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;
		gameObject.SearchChild("Button02RinIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;
		gameObject.SearchChild("Button03LenIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;
		gameObject.SearchChild("Button04LukaIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;
		gameObject.SearchChild("Button05KaitoIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;
		gameObject.SearchChild("Button06MeikoIcon").GetComponent<UnityEngine.BoxCollider>().enabled = false;

		gameObject.SearchChild("Button01MikuIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button01MikuIcon").GetComponent<ButtonScaleComponent>().disabledColor;
		gameObject.SearchChild("Button02RinIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button02RinIcon").GetComponent<ButtonScaleComponent>().disabledColor;
		gameObject.SearchChild("Button03LenIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button03LenIcon").GetComponent<ButtonScaleComponent>().disabledColor;
		gameObject.SearchChild("Button04LukaIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button04LukaIcon").GetComponent<ButtonScaleComponent>().disabledColor;
		gameObject.SearchChild("Button05KaitoIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button05KaitoIcon").GetComponent<ButtonScaleComponent>().disabledColor;
		gameObject.SearchChild("Button06MeikoIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button06MeikoIcon").GetComponent<ButtonScaleComponent>().disabledColor;

		//対象に有効化
		int[] targetSetIds = new int[]{targetSetId};
		// The single target set id is wrapped in an array because the model maps a set of ids to
		// character ids.
		int[] characterIds = AvatarItemModel.GetTargetSetIdToCharacterIds(targetSetIds);
		foreach(int cId in characterIds){
			switch(cId){
				case (int)characterList.Miku:
					gameObject.SearchChild("Button01MikuIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button01MikuIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
				case (int)characterList.Rin:
					gameObject.SearchChild("Button02RinIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button02RinIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
				case (int)characterList.Len:
					gameObject.SearchChild("Button03LenIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button03LenIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
				case (int)characterList.Luka:
					gameObject.SearchChild("Button04LukaIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button04LukaIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
				case (int)characterList.Kaito:
					gameObject.SearchChild("Button05KaitoIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button05KaitoIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
				case (int)characterList.Meiko:
					gameObject.SearchChild("Button06MeikoIcon").GetComponent<UI2DSprite>().color = gameObject.SearchChild("Button06MeikoIcon").GetComponent<ButtonScaleComponent>().defaultColor;
					break;
			}
		}

		string costumeText = string.Empty;

		// With primary "A", explanation "x" and no secondary skill, the text is "< A > \n x". A
		// secondary skill adds a blank line and its own block, and when neither name is present
		// the "CostumeDetaiil_NoSkill" text is shown.
		if(pSkillName != null && pSkillName.Length > 0) {
			costumeText += "< " + pSkillName + " > \n";
			costumeText += " " + pSkillExplain;
		}
		if(sSkillName != null && sSkillName.Length > 0) {
			costumeText += "\n\n";
			costumeText += "< " + sSkillName + " > \n";
			costumeText += " " + sSkillExplain;
		}
		if(costumeText.Length <= 0) {
			costumeText = CommonText.Get("CostumeDetaiil_NoSkill");
		}

		gameObject.SearchChild("DiscriptionArea").SearchChild("Description").GetComponent<UILabel>().text = costumeText;
		
		//Lock表示
		string rankText = string.Empty;

		//衣装図鑑
		if(Type == "CostumeBook"){
			// The book view hides both the lock and the rank label, so rankText stays empty for
			// it.
			gameObject.SearchChild("Lock").SetActive(false);
			gameObject.SearchChild("Cost").SearchChild("LockLabel").SetActive(false);
		//衣装進化(回収側)
		}else if(Type == "CostumeRecycle"){
			gameObject.SearchChild("Lock").SetActive(false);
			// Recycle shows the rank, such as "2/5", but no lock control.
			rankText = vAvatarItem.RANK + "/" + vAvatarItem.MAXRANK;
		}else{
			if(favorite == 1) {
				isLock = true;
			} else {
				isLock = false;
			}
			// Other origins show the lock mark that matches FAVORITE along with the rank.
			StartCoroutine(LockMarkChange());
			rankText = vAvatarItem.RANK + "/" + vAvatarItem.MAXRANK;
		}

		//コストとランクをラベルに表示
		gameObject.SearchChild("Cost").SearchChild("CostLabelData").GetComponent<UILabel>().text = cost.ToString();
		gameObject.SearchChild("Cost").SearchChild("LockLabel").GetComponent<UILabel>().text = rankText;

	}
	
	/// <summary>
	/// シーンの初期化
	/// </summary>
	public override void InitializeScene()
	{
	}
	
	/// <summary>
	/// シーンの終了処理
	/// </summary>
	public override void FinalizeScene()
	{
	}

	/// <summary>
	/// Backボタンのコールバック
	/// </summary>
	public override void OnBackButtonClick()
	{
		//二重クリック防止
		if(!isBackButton) {
			// SetEnd clears this flag just before the object is destroyed.
			isBackButton = true;
			SetEnd(false);
		}
	}

	/// <summary>
	/// ロックボタンのコールバック
	/// </summary>
	public void OnLockButtonClick()
	{
		//二重クリック防止
		if(isLockBotton) {
			return;
		}
		isLockBotton = true;

		AvatarItemModel aModel = new AvatarItemModel();
		aModel.LockAvatarItems(userId
		                       , ItemId
		                       , () => { 
			// The state is inverted locally, not read back, so it depends on isLock matching the
			// stored favorite flag.
			isLock = !isLock;
			isLockChange = true; //衣装画面側の再描画用のフラグ
			StartCoroutine(LockMarkChange());
			//コスチューム選択画面からきた場合はここでロック状態を切り替える
			if(Type == "CostumeChange"){
				// A CostumeChange origin is updated right away, found by its object name; other
				// origins refresh in SetEnd through isLockChange.
				GameObject.Find(Type).GetComponent<CostumeChangeSceneController>().SetLockData(ItemId, isLock);
			}
			// Cleared only inside the callback, so the button stays blocked until the request
			// answers.
			isLockBotton = false;
		});
	}

	/// <summary>
	/// 画像クリック時もしくは完成前後画像表示切替ボタン押下時
	/// </summary>
	public void OnItemButtonClick()
	{
		// Recomputes the same values as InitLoad from the loaded record; only the asset names and
		// the skill text are used below.
		string maxAssetPath = string.Empty;
		string maxAssetName = string.Empty;
		string assetPath = string.Empty;
		string assetName = string.Empty;
		string pSkillName = string.Empty ;
		string pSkillExplain = string.Empty ;
		string sSkillName = string.Empty ;
		string sSkillExplain = string.Empty ;
		int itemId = 0;
		int rank = 0;
		int cost = 0;

		// 衣装図鑑画面遷移時
		if(Type == "CostumeBook"){
			maxAssetPath = uBook.ICONASSETPATH;
			maxAssetName = uBook.AVATARITEMID.ToString() + "_Max_Preview";
			assetPath = uBook.ICONASSETPATH;
			assetName = uBook.AVATARITEMID.ToString() + "_Preview";
			itemId = uBook.AVATARITEMID;
			cost = uBook.MINITEMCOST;
			pSkillName = uBook.MINPRIMARYSKILLNAME;
			pSkillExplain = uBook.MINPRIMARYSKILLEXPLAIN;
			sSkillName = uBook.MINSECONDARYSKILLNAME;
			sSkillExplain = uBook.MINSECONDARYSKILLEXPLAIN;
			rank = 1;
			if(uBook.ISMAXRANK == 1){
				isMaxRank = true;
				rank = uBook.MAXRANK;
				cost = uBook.MAXITEMCOST;
				pSkillName = uBook.MAXPRIMARYSKILLNAME;
				pSkillExplain = uBook.MAXPRIMARYSKILLEXPLAIN;
				sSkillName = uBook.MAXSECONDARYSKILLNAME;
				sSkillExplain = uBook.MAXSECONDARYSKILLEXPLAIN;
			}
		// 衣装画面以外の遷移時
		}else{
			maxAssetPath = vAvatarItem.ICONASSETPATH;
			maxAssetName = vAvatarItem.AVATARITEMID.ToString() + "_Max_Preview";
			assetPath = vAvatarItem.ICONASSETPATH;
			assetName = vAvatarItem.AVATARITEMID.ToString() + "_Preview";
			itemId = vAvatarItem.AVATARITEMID;
			rank = vAvatarItem.RANK;
			pSkillName = vAvatarItem.PRIMARYSKILLNAME;
			pSkillExplain = vAvatarItem.PRIMARYSKILLEXPLAIN;
			sSkillName = vAvatarItem.SECONDARYSKILLNAME;
			sSkillExplain = vAvatarItem.SECONDARYSKILLEXPLAIN;
			if(vAvatarItem.RANK == vAvatarItem.MAXRANK){
				isMaxRank = true;
			}
		}
		if(isMaxView){
			rank = 1;
		}

		string costumeText = string.Empty;

		//説明文のラベル取得
		if(pSkillName != null && pSkillName.Length > 0) {
			costumeText += "< " + pSkillName + " > \n";
			costumeText += " " + pSkillExplain;
		}else{
			pSkillName = string.Empty;
		}
		if(sSkillName != null && sSkillName.Length > 0) {
			costumeText += "\n\n";
			costumeText += "< " + sSkillName + " > \n";
			costumeText += " " + sSkillExplain;
		}else{
			sSkillName = string.Empty;
		}
		if(costumeText.Length <= 0) {
			costumeText = CommonText.Get("CostumeDetaiil_NoSkill");
		}
		gameObject.SearchChild("DiscriptionArea").SearchChild("Description").GetComponent<UILabel>().text = costumeText;

		gameObject.SearchChild("DiscriptionArea").SearchChild("Description").GetComponent<UILabel>().text = costumeText;

		// The swap happens only for max-rank costumes; for any other costume a click only
		// refreshes the text.
		if (isMaxRank){
			//完成衣装画像表示中
			if(isMaxView){
				// The arguments are passed crosswise, so ItemMaxRank receives the normal preview
				// and Item receives the max preview. The next click restores the original
				// placement.
				StartCoroutine(ChangeItemView(maxAssetPath, maxAssetName, assetPath, assetName));
				isMaxView = false;
			//完成衣装画像が非表示中
			}else{
				StartCoroutine(ChangeItemView(assetPath, assetName, maxAssetPath, maxAssetName));
				// The flag flips as soon as the coroutine starts, not when the sprites finish
				// loading.
				isMaxView = true;
			}
		}
	}

	/// <summary>
	/// 最大衣装表示切り換え
	/// </summary>
	private IEnumerator ChangeItemView(string path, string name, string maxPath, string maxName)
	{
		//最大衣装描画
		Sprite tempst = null;
		// Fills ItemMaxRank from maxPath/maxName first, then Item from path/name, each waiting for
		// its own load.
		yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(maxPath, maxName, (r) => { tempst = r; }));
		gameObject.SearchChild("ItemMaxRank").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("ItemMaxRank").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
		//非最大衣装描画
		tempst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite(path, name, (r) => { tempst = r; }));
		gameObject.SearchChild("Item").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("Item").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
	}

	/// <summary>
	/// ロック表示箇所切り換え
	/// </summary>
	private IEnumerator LockMarkChange()
	{
		Sprite tempst = null;
		string lockMark = string.Empty;
		if(isLock){
			lockMark = "Costume_Recycle_Icon_Lock";
		}else{
			lockMark = "Costume_Detail_Unlock";
		}
		// Both lock mark sprites are loaded from the "UIParts" bundle path.
		yield return StartCoroutine(SingletonMonoBehaviour<BrireFen.AssetBundleSystem.AssetBundleResources>.Instance.LoadSprite("UIParts", lockMark, (r) => { tempst = r; }));
		gameObject.SearchChild("LockMark").GetComponent<UI2DSprite>().sprite2D = tempst;
		gameObject.SearchChild("LockMark").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;

	}

	/// <summary>
	/// isFinalize false is the back-button path, which restores the origin title and shows its
	/// option button again; true skips both.
	/// </summary>
	public void SetEnd(bool isFinalize)
	{
		//不正文言修正用でパネル名称を遷移元によって変更した場合は下記で格納したパネル名称を変更する
		string scenePanel = CommonText.Get("Title_" + Type);
		if(SingletonMonoBehaviour<CommonRootView>.Instance != null && !isFinalize){
			SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(scenePanel);
		}

		//遷移元によってシーンの再描画を行う
		costumeScene = GameObject.Find(Type);
		if(costumeScene != null){
			// For Box, Enhance, Book and Recycle, a lock change sets isReloadInit and re-runs
			// InitializeScene; otherwise only RestartCreateTables runs.
			if(Type == "CostumeBox"){
				CostumeBoxSceneController scene = costumeScene.GetComponent<CostumeBoxSceneController>();
				if(isLockChange){
					scene.isReloadInit = true;
					scene.InitializeScene();
				}else{
					scene.RestartCreateTables();
					//初期化時以外はメニューの再表示を行う
					if(!isFinalize){
						scene.ViewOptionButton();
					}
				}
			}else if(Type == "CostumeEnhance"){
				CostumeEnhanceSceneController scene = costumeScene.GetComponent<CostumeEnhanceSceneController>();
				if(isLockChange){
					scene.isReloadInit = true;
					scene.InitializeScene();
				}else{
					scene.RestartCreateTables();
					//初期化時以外はメニューの再表示を行う
					if(!isFinalize){
						scene.ViewOptionButton();
					}
				}
			}else if(Type == "CostumeBook") {
				CostumeBookSceneController scene = costumeScene.GetComponent<CostumeBookSceneController>();
				if(isLockChange){
					scene.isReloadInit = true;
					scene.InitializeScene();
				}else{
					scene.RestartCreateTables();
					//初期化時以外はメニューの再表示を行う
					if(!isFinalize){
						scene.ViewOptionButton();
					}
				}
			} else if(Type == "CostumeRecycle") {
				CostumeRecycleSceneController scene = costumeScene.GetComponent<CostumeRecycleSceneController>();
				if(isLockChange){
					scene.isReloadInit = true;
					scene.InitializeScene();
				}else{
					scene.RestartCreateTables();
					//初期化時以外はメニューの再表示を行う
					if(!isFinalize){
						scene.ViewOptionButton();
					}
				}
			} else if(Type == "CostumeChange"){
				// CostumeChange uses isReload and has no table restart, because its lock state was
				// already pushed through SetLockData.
				CostumeChangeSceneController scene = costumeScene.GetComponent<CostumeChangeSceneController>();
				if(isLockChange){
					scene.isReload = true;
					scene.InitializeScene();
				}else{
					//初期化時以外はメニューの再表示を行う
					if(!isFinalize){
						scene.ViewOptionButton();
					}
				}
			}
			
			isLockChange = false;
			// Moves the origin scene back to its local origin position.
			costumeScene.transform.localPosition = new Vector3(0, 0, 0);
		}
		isBackButton = false;
		//衣装詳細削除
		if(gameObject != null){
			// Destroying the object ends this detail screen, along with any coroutines it still
			// has running.
			GameObject.Destroy(gameObject);
		}
	}
}
