/*
 * Drives a screen where the user previews and commits which character's avatar is active.
 * InitializeScene reads the local user ID and greys out all six character icons. It then
 * re-enables the icon of each character that has at least one avatar row, records the active row
 * and moves the cursor to it. Each icon handler shares the OnTapping guard, previews the first
 * avatar row of its character and enables the exec button only when that character differs from
 * the committed one. OnCommitAvatarButtonClick commits the previewed avatar, and FinalizeScene
 * reloads or hides the avatar depending on whether a preview happened.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.Dialog;

/// <summary>
/// 衣装キャラクター変更シーンのコントローラークラス
/// </summary>
public class CostumeCharacterChangeSceneController : SceneController 
{
	/// <summary>
	/// アバターコントローラのオブジェクトパス
	/// </summary>
	private const string AVATAR_CONTROLLER = "CommonRoot/CommonGameObject/InstantiateObjects/AvatarController";
	/// <summary>
	/// Passed as a type-name string to GetComponent on the object found at AVATAR_CONTROLLER, then
	/// cast to AvatarController.
	/// </summary>
	private const string SRC_AVATAR_CONTROLLER = "AvatarController";

	#region CONSTANT Character
	/// <summary>
	/// Values 1 to 6 are compared against CHARACTERID from avatar rows in the switches of
	/// InitializeScene and SelectCursor and in the click handlers. Adding a character needs a new
	/// member, new cases in both switches and a new handler. 0 is not a member, so a character ID
	/// of 0 matches no icon.
	/// </summary>
	private enum characterList{
		Miku = 0x01,
		Rin  = 0x02,
		Len  = 0x03,
		Luka = 0x04,
		Kaito = 0x05,
		Meiko = 0x06
	}
	#endregion

	/// <summary>
	/// Used only by IsSetExecButton; it must be assigned before InitializeScene runs, because
	/// InitializeScene calls IsSetExecButton(false) early on.
	/// </summary>
	public CostumeCharacterChangeView costumeCharacterChangeview;

    /// <summary>
    /// ユーザモデル
    /// </summary>
    private UserModel uModel = new UserModel();

    /// <summary>
    /// ユーザID
    /// </summary>
    private int userId = 0;       //Costume change userID
	/// <summary>
	/// ID of the avatar row that OnCommitAvatarButtonClick will commit; while it is 0 the commit
	/// button does nothing.
	/// </summary>
	private int avatarId = 0;     //Costume change avatarID
	/// <summary>
	/// Character currently previewed; tapping the icon of this same character returns without doing
	/// anything.
	/// </summary>
	private int characterId = 0;  //Costume change characterID
    /// <summary>
    /// Character of the committed (active) avatar; each handler compares against it to decide
    /// whether to enable the exec button.
    /// </summary>
    private int SetOncharacterId = 0; //SetOn character Id
	/// <summary>
	/// Set only while InitializeScene scans the rows, and used there to place the cursor.
	/// </summary>
	private int selectedCharacter = 0;
    /// <summary>
    /// Becomes true once any icon handler starts a preview; FinalizeScene uses it to choose between
    /// reloading the user avatar and simply hiding it.
    /// </summary>
    private bool isChange = false;

    /// <summary>
    /// タッピング中判定
    /// </summary>
    private bool OnTapping = false;

    /// <summary>
    /// 初期化終了判定
    /// </summary>
    public bool isInitEnd = false;

    /// <summary>
    /// アバターコントローラ
    /// </summary>
    private GameObject clothierAvatar;
    /// <summary>
    /// Resolved in InitializeScene and dereferenced without checks by FinalizeScene, the commit
    /// button and the icon handlers, so none of them may run before initialization.
    /// </summary>
    private AvatarController avatarController;

    /// <summary>
    /// Bool of Back Button
    /// </summary>
    private bool isBackButton = false;

    /// <summary>
    /// BOOL for checking CostumeCharacter  "Tap" to "Tap"
    /// </summary>
    private bool isChangeCharacter = false;
    //////////////////////////////////////////////////////////////////////////////
    // MonoBehaviour
    //////////////////////////////////////////////////////////////////////////////

	private void Start() 
	{
		// InitializeScene also clears this flag at its start, so it reads true only after a full
		// initialization pass has finished.
		isInitEnd = false;
    }

        
    /// <summary>
    /// 初期化（上位クラスから呼ぶ特殊メソッド）
    /// </summary>
    override public void InitializeScene()
    {
        // 初期化
        isInitEnd = false;

        //DB USER_ID -> local USER_ID
        BrireFen.WebApi.U_STATUS us = uModel.GetLocalUserStatus();
        // Must be set before GetAvatarList runs, because every query there filters on USER_ID.
        userId = us.USERID;

        //Confirm suiton do not working when screen shift
        IsSetExecButton(false);

        //Character's icon
        var cCharacterChangeView  = gameObject.GetComponent<CostumeCharacterChangeView>();
        // Stays null when the user has no avatar rows, because GetAvatarList returns null rather
        // than an empty list.
        List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;

        //init Icons (turn off all characters)
        turnIconsDisplay(gameObject.SearchChild("Button01MikuIcon"), false);
        // All six icons are first made grey and untappable, so that only characters with at least
        // one avatar row are re-enabled by the loop below.
        turnIconsDisplay(gameObject.SearchChild("Button02RinIcon"),  false);
        turnIconsDisplay(gameObject.SearchChild("Button03LenIcon"),  false);
        turnIconsDisplay(gameObject.SearchChild("Button04LukaIcon"), false);
        turnIconsDisplay(gameObject.SearchChild("Button05KaitoIcon"),false);
        turnIconsDisplay(gameObject.SearchChild("Button06MeikoIcon"),false);

        CostumeLog("@@@@__================ START CostumeCharacterChangeSceneController ================");

        //put the button at the left upper corner.
        isBackButton = false;
        // isBackButton is cleared so that OnBackButtonClick accepts the first press on this
        // screen.
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        //Get Avatar Controller
        clothierAvatar = GameObject.Find(AVATAR_CONTROLLER);
        // The object at the AVATAR_CONTROLLER path must exist and carry the component, because the
        // result is used without a null check.
        avatarController = (AvatarController)clothierAvatar.GetComponent(SRC_AVATAR_CONTROLLER);
        avatarController.avatarView(true);

        // The avatar view and stand view are shown for previewing; FinalizeScene hides them again
        // when no preview was started.
        avatarController.StandView(true);
        //////////////////
        //GET AVATAR LIST
        //////////////////
        avatarList = GetAvatarList(0);
        
        // GetAvatarList(0) applies no character filter, so this returns every avatar row of the
        // user. When there are none, no icon is enabled and the cursor is not moved, but isInitEnd
        // is still set.
        if (avatarList != null)
        {
            foreach (var avatar in avatarList)
            {
                //checking character for avatar
                //active the character icon 
                switch (avatar.CHARACTERID)
                {
                    // Example: a row with CHARACTERID 3 enables the third icon. IDs outside 1 to 6
                    // reach the default case and enable nothing.
                    case (int)characterList.Miku:
                        turnIconsDisplay(gameObject.SearchChild("Button01MikuIcon").gameObject, true);
                        break;
                    case (int)characterList.Rin:
                        turnIconsDisplay(gameObject.SearchChild("Button02RinIcon").gameObject, true);
                        break;
                    case (int)characterList.Len:
                        turnIconsDisplay(gameObject.SearchChild("Button03LenIcon").gameObject, true);
                        break;
                    case (int)characterList.Luka:
                        turnIconsDisplay(gameObject.SearchChild("Button04LukaIcon").gameObject, true);
                        break;
                    case (int)characterList.Kaito:
                        turnIconsDisplay(gameObject.SearchChild("Button05KaitoIcon").gameObject, true);
                        break;
                    case (int)characterList.Meiko:
                        turnIconsDisplay(gameObject.SearchChild("Button06MeikoIcon").gameObject, true);
                        break;
                    default:
                        break;
                }

                //registing getCharacterID when turn on
				if (avatar.ISACTIVE == 1)
				{
                    // If several rows have ISACTIVE == 1, the last one in list order wins. For
                    // example, with active rows for characters 2 and then 5, the cursor and all
                    // three IDs end up on 5.
                    selectedCharacter = avatar.CHARACTERID;
					avatarId = avatar.ID;
                    characterId	= avatar.CHARACTERID;
                    SetOncharacterId = avatar.CHARACTERID;
				}	
            }
			// Change a "cursor" position
			SelectCursor(selectedCharacter);
        }

        // 初期化終了
        isInitEnd = true;
    }

    /// <summary>
    /// 解放（上位クラスから呼ぶ特殊メソッド）
    /// </summary>
    override public void FinalizeScene()
    {
        // A preview changes the displayed avatar, so the user's committed avatar is reloaded by a
        // coroutine with an empty callback. Otherwise the views opened in InitializeScene are just
        // hidden.
        if (isChange)
        {
            StartCoroutine(avatarController.UserAvatarReload(false, () => { return; }));
        }
        else
        {
            avatarController.StandView(false);
            avatarController.avatarView(false);
        }
        // Cleared so that the next visit to this screen starts without a pending preview.
        isChange = false;
    }

	///////////////
    // EVENTS
    ///////////////	
    public void OnCommitAvatarButtonClick()
    {
		// 0 means no avatar has been chosen, either at initialization or by an icon tap.
		if( avatarId > 0 )
        {
            // The callback is assigned before CommitAvatarChara, so the success dialog is ready
            // when the controller reports a result.
            avatarController.OnResult = () =>
            {
                CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Costume_Change"), CommonText.Get("Costume_CharacterChange") + CommonText.Get("Message_Success2"), CommonText.Get("OK"));
            };
			avatarController.CommitAvatarChara(avatarId);

            AvatarModel AvatarModel = new AvatarModel();
            // Marks the committed avatar as no longer new in the avatar data.
            AvatarModel.UpdateIsNewOff(avatarId);

			// The cursor moves only on commit, not on preview. SetOncharacterId is updated so that
			// tapping back to this character later keeps the exec button disabled.
			SelectCursor(characterId);
            IsSetExecButton(false);
            SetOncharacterId = characterId;
        }
    }
////////////////////
// Character items
////////////////////
	public void OnButton01MikuIconClick(){
		// Blocks further taps until this one finishes; the flag is cleared either by the early
		// return below or by the callback passed to checkChangeAvatar.
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Miku;
		// Re-tapping the character that is already previewed returns at once and releases the tap
		// guard.
		if( characterId == onCharacter ) {
			CostumeLog("ミク変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}

        List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;

		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			// Only the first row returned for the character is used, so its order comes from
			// LocalDataController.
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID) {
                isChangeCharacter = false;
            } else {
                isChangeCharacter = true;
            }
			characterId = avatarList[0].CHARACTERID;
            isChange = true;
            // The preview starts here. The callback passed to checkChangeAvatar is what releases
            // OnTapping and, when the character differs, enables the exec button.
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter) {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

	/// <summary>
	/// Same flow as OnButton01MikuIconClick, with enum value 2 and extra log calls before the
	/// lookup.
	/// </summary>
	public void OnButton02RinIconClick(){
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Rin;
		if( characterId == onCharacter ) {
			CostumeLog("リン変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;
        CostumeLog("リン変更ボタン押下　暫定対応押下されました.");
        Log4u.CheckRapTime("リン変更ボタン押下　暫定対応押下されました.", true);
		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID) {
                isChangeCharacter = false;
            } else {
                isChangeCharacter = true;
            }
			characterId = avatarList[0].CHARACTERID;
            isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter) {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

	/// <summary>
	/// Same flow as OnButton01MikuIconClick, with enum value 3.
	/// </summary>
	public void OnButton03LenIconClick(){
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Len;
		if( characterId == onCharacter ) {
			CostumeLog("レン変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;
		CostumeLog("レン変更ボタン押下　暫定対応押下されました.");
        Log4u.CheckRapTime("レン変更ボタン押下　暫定対応押下されました.", true);
		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
			characterId = avatarList[0].CHARACTERID;
            isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter)
                    {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

	/// <summary>
	/// Same flow as OnButton01MikuIconClick, with enum value 4.
	/// </summary>
	public void OnButton04LukaIconClick(){
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Luka;
		if( characterId == onCharacter ) {
			CostumeLog("ルカ変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;
		CostumeLog("ルカ変更ボタン押下　暫定対応押下されました.");
        Log4u.CheckRapTime("ルカ変更ボタン押下　暫定対応押下されました.", true);
		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = avatarList[0].CHARACTERID;
            isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter)
                    {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

	/// <summary>
	/// Same flow as OnButton01MikuIconClick, with enum value 5.
	/// </summary>
	public void OnButton05KaitoIconClick(){
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Kaito;
		if( characterId == onCharacter ) {
			CostumeLog("カイト変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;
		CostumeLog("カイト変更ボタン押下　暫定対応押下されました.");
        Log4u.CheckRapTime("カイト変更ボタン押下　暫定対応押下されました.", true);
		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = avatarList[0].CHARACTERID;
            isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter)
                    {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

	/// <summary>
	/// Same flow as OnButton01MikuIconClick, with enum value 6.
	/// </summary>
	public void OnButton06MeikoIconClick(){
		if (OnTapping) {return;}			
		OnTapping = true;

		int onCharacter = (int)characterList.Meiko;
		if( characterId == onCharacter ) {
			CostumeLog("メイコ変更ボタン押下　中断しました.");
			OnTapping = false;
			return;
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = null;
		CostumeLog("メイコ変更ボタン押下　暫定対応押下されました.");
        Log4u.CheckRapTime("メイコ変更ボタン押下　暫定対応押下されました.", true);
		avatarList = GetAvatarList( onCharacter );
		if( avatarList != null ) {
            IsSetExecButton(false);
			avatarId = avatarList[0].ID; 
            //Testing CostumeChange "Tap" <-->"Tap"
            if (SetOncharacterId == avatarList[0].CHARACTERID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
			characterId = avatarList[0].CHARACTERID;
            isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
                {
                    OnTapping = false;
                    if (isChangeCharacter)
                    {
                        IsSetExecButton(true);
                    }
                    return;
                }));
        }
	}

    public override void OnBackButtonClick()
    {
        // isBackButton suppresses repeated presses while a scene change is pending; every failure
        // path clears it so the user can press again.
        if (!isBackButton)
        {
            isBackButton = true;

            // Checks through the AvatarController singleton rather than the avatarController
            // field, and refuses to leave while an avatar change is still in progress.
            if (!SingletonMonoBehaviour<AvatarController>.Instance.checkEndChangingAvatar())
            {
                isBackButton = false;
                return;
            }

            // When ChangeScene returns false, the flag is cleared so a later press can retry.
            if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CostumeMenu"))
            {
                isBackButton = false;
            }
        }
    }   
    

    ///////////////
    // LOGIC
    ///////////////
	/// <summary>
	/// Get AvatarList
	/// </summary>
	/// <param name="characterId"></param>
	private List<BrireFen.WebApi.L_USER_AVATAR> GetAvatarList(int characterId) {
		SqlCondition condition = new SqlCondition();

		List<BrireFen.WebApi.L_USER_AVATAR> retAvatar = null;	

		condition.Where("USER_ID", userId);
		// A characterId of 0 or less adds no character filter, which is how InitializeScene
		// fetches every row of the user.
		if(characterId > 0)
		{
			condition.Where("CHARACTER_ID", characterId);
		}
		List<BrireFen.WebApi.L_USER_AVATAR> avatarList = LocalDataController.GetData<BrireFen.WebApi.L_USER_AVATAR>(condition);
        // An empty result is turned into null, so callers only need a null check and can then
        // safely index [0].
        if (avatarList != null && avatarList.Count > 0) {
			retAvatar = avatarList;
        }
        return retAvatar;
	}

    private void SelectCursor(int characterId)
    {
		// An ID that matches no enum member, such as 0, leaves the cursor where it already is.
		switch (characterId)
		{
		case (int)characterList.Miku:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button01MikuIcon").GetComponent<Transform>().localPosition;
			break;
		case (int)characterList.Rin:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button02RinIcon").GetComponent<Transform>().localPosition;
			break;
		case (int)characterList.Len:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button03LenIcon").GetComponent<Transform>().localPosition;
			break;
		case (int)characterList.Luka:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button04LukaIcon").GetComponent<Transform>().localPosition;
			break;
		case (int)characterList.Kaito:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button05KaitoIcon").GetComponent<Transform>().localPosition;
			break;
		case (int)characterList.Meiko:
			gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition
				= gameObject.SearchChild("Button06MeikoIcon").GetComponent<Transform>().localPosition;
			break;
		default:
			break;
		}
		// CostumeLog has an empty body, so nothing is output here, but the SearchChild lookup in
		// the argument still runs.
		CostumeLog("@@@@@@@@@@@@@@--------SelectedCursor Position------------"+
			                           gameObject.SearchChild("SelectedCursor").GetComponent<Transform>().localPosition+"--------------------@@@@@@@@@@@@@@@@@@@@");
    }

    /// <summary>
    /// The target must carry both a BoxCollider and a UI2DSprite. Enabling turns the collider on
    /// with a white tint, and disabling turns it off with a gray tint so the icon ignores taps.
    /// </summary>
    private void turnIconsDisplay(GameObject targetGameObj, bool enableFlag) {
        if (enableFlag) {
            targetGameObj.GetComponent<BoxCollider>().enabled = true;
            targetGameObj.GetComponent<UI2DSprite>().color = Color.white;
        }
        else {
            targetGameObj.GetComponent<BoxCollider>().enabled = false;
            targetGameObj.GetComponent<UI2DSprite>().color = Color.gray;
        }
    }

    //Enable and Disable for "SelecButton"
    public void IsSetExecButton (bool isSet){
        // Forwards the flag to the view, which owns the exec button.
        costumeCharacterChangeview.SetExecButton(isSet);
    }

    // For Log
    public void CostumeLog(string message)
    {
    }
}
