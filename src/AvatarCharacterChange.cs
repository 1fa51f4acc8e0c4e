/*
 * Lets the user preview and commit which character their avatar uses, by choosing from six
 * character icon buttons. Start skins the navigation bar and calls Init. Init reads the local user
 * status and avatar list, enables an icon for each character id from 1 to 6 that appears in the
 * list, records the active avatar and places the cursor on it. InitLoad then fills in the sprites
 * and texts. Tapping an icon previews that character through the Avatar component; committing
 * sends the chosen avatar and opens a result window whose button plays the commit animation. Going
 * back switches pages and enters ACT_OUT, and the HIDE branch of Update tears the avatar display
 * down.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class AvatarCharacterChange : PageBase {

	/// <summary>
	/// Parent Home, fetched in Start; used for page changes, the background stand and the home
	/// avatar, with no null check.
	/// </summary>
	private Home cHome;
	private Footer cFooter;
    public int ItemId;

	/// <summary>
	/// Taken from the first U_STATUS row in Init and passed to CommitAvatarChara.
	/// </summary>
	private int userId 			= 0;
	/// <summary>
	/// Record id of the avatar now previewed; the commit handler does nothing while it is 0, e.g.
	/// when Init found no active avatar on first load.
	/// </summary>
	private int avatarId 		= 0;
	/// <summary>
	/// Character id now previewed; tapping the icon with this same id is ignored.
	/// </summary>
	private int characterId 	= 0;
	/// <summary>
	/// Character id last committed (or active when Init ran); a preview only enables the commit
	/// button when it differs from this.
	/// </summary>
	private int SetOncharacterId = 0;
	/// <summary>
	/// Written only in Init, where it feeds SelectCursor.
	/// </summary>
	private int selectedCharacter = 0;
	private bool isChange		= false;
	/// <summary>
	/// Found by global name in Init, then used as the root for every icon and cursor lookup.
	/// </summary>
	private GameObject CharacterSelectionWindowGrid;

	private Avatar avatarController;
	/// <summary>
	/// Makes OnBackButtonClick act once per page visit; Init resets it.
	/// </summary>
	private bool isBackButton;
    /// <summary>
    /// False while Init runs and true only after InitLoad has set every sprite and text.
    /// </summary>
    public bool isInitEnd = false;
    /// <summary>
    /// Lock that allows one preview at a time: set on tap, cleared by an early return or by the
    /// preview coroutine's callback.
    /// </summary>
    private bool OnTapping = false;
    private bool isDestroy = false;
    /// <summary>
    /// Read inside the preview coroutine callback, so the value used is the one held when the
    /// coroutine finishes, not when the tap began.
    /// </summary>
    private bool isChangeCharacter = false;



    // Use this for initialization
    void Start () {
        // The child lookups below assume NavigationBar and its buttons exist; a missing one makes
        // .gameObject throw.
        isDestroy = false;
		cHome = GetComponentInParent<Home>();

        GameObject NavigationBar = transform.Find("NavigationBar").gameObject;
        AssetBundle uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
        // Each sprite is applied only when the bundle returned one, so the prefab's own image
        // stays otherwise.
        if (sprite != null)
        {
            NavigationBar.GetComponent<Image>().sprite = sprite;
        }

        GameObject BackButton = NavigationBar.transform.Find("BackButton").gameObject;
        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
        if (sprite != null)
        {
            BackButton.GetComponent<Image>().sprite = sprite;
        }

        GameObject OptionButton = NavigationBar.transform.Find("OptionButton").gameObject;
        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
        if (sprite != null)
        {
            OptionButton.GetComponent<Image>().sprite = sprite;
        }

        // Init runs after the navigation bar is skinned; the object named Stand, found scene-wide,
        // is moved to (0, -83) only when present.
        Init();

        GameObject go = GameObject.Find("Stand");
        if (go != null)
        {
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -83f);
        }

    }

    // Update is called once per frame
    void Update () {
		// DRAW does nothing; ACT_IN and ACT_OUT defer to PageBase. HIDE waits until
		// isPartsAnimComplete, then sets NONE first so the cleanup below runs a single time.
		switch(ePhase) {
			case PageBase.E_PHASE.ACT_IN:
				updateActIn();
				break;
			case PageBase.E_PHASE.DRAW:
				break;
			case PageBase.E_PHASE.ACT_OUT:
				updateActOut();
				break;
		    case PageBase.E_PHASE.HIDE:
                if(isPartsAnimComplete())
                {
                    ePhase = PageBase.E_PHASE.NONE;
                    Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
                    Destroy(GameObject.Find("UserAvatar"));
                    // Pairs with drawStand(true) in InitLoad.
                    cHome.cHomeBg.drawStand(false);
                }
                break;
		}        
	}

    public override void hideParts()
    {
        // The Unity bool check skips deletion when the Avatar component is missing or destroyed;
        // the avatar is removed before the base class hides the parts.
        if (avatarController)
        {
            avatarController.delete();
        }

        base.hideParts();
    }

	public void Init()
	{
        isInitEnd = false;

		// Index 0 assumes at least one status row; an empty result throws here.
		U_STATUS userStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND)[0];
		userId = userStatus.USER_ID; 
			
		// The commit button stays disabled until a preview picks a character other than the
		// committed one.
		IsSetExecButton(false);
		List<L_USER_AVATAR> avatarList = null;
		CharacterSelectionWindowGrid = GameObject.Find("CharacterSelectionWindowGrid");
		// All six icons start grey and non-interactive, so only characters present in the avatar
		// list end up enabled below.
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button01MikuIcon").gameObject, false);
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button02RinIcon").gameObject, false);
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button03LenIcon").gameObject, false);
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button04LukaIcon").gameObject, false);
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button05KaitoIcon").gameObject, false);
		turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button06MeikoIcon").gameObject, false);

		isBackButton = false;

		// The Avatar component must sit on this same GameObject; its avatar and stand views are
		// switched on before the list is read.
		avatarController = gameObject.GetComponent<Avatar>();
		avatarController.avatarView(true);
		avatarController.StandView(true);

		// Init passes 0 here where the tap handlers pass a single character id.
		avatarList = avatarController.GetAvatarList(0);
		if (avatarList != null)
		{
			foreach (L_USER_AVATAR avatar in avatarList)
			{
				// Ids outside 1 to 6 enable no icon but can still be recorded as active below.
				switch (avatar.CHARACTER_ID)
				{
					case 1:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button01MikuIcon").gameObject, true);
						break;
					case 2:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button02RinIcon").gameObject, true);
						break;
					case 3:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button03LenIcon").gameObject, true);
						break;
					case 4:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button04LukaIcon").gameObject, true);
						break;
					case 5:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button05KaitoIcon").gameObject, true);
						break;
					case 6:
						turnIconsDisplay(CharacterSelectionWindowGrid.transform.Find("Button06MeikoIcon").gameObject, true);
						break;
					default:
						break;
				}

				// If several rows are active the last one wins; if none is, the ids keep their
				// earlier values. Example: a list holding characters 2 and 3 with 3 active gives
				// characterId = SetOncharacterId = 3 and the cursor on the third icon.
				if (avatar.IS_ACTIVE == 1)
				{
					selectedCharacter = avatar.CHARACTER_ID;
					avatarId = avatar.ID;
					characterId = avatar.CHARACTER_ID;
					SetOncharacterId = avatar.CHARACTER_ID;
				}
			}
			// Runs only when a list came back; an id of 0 leaves the cursor where it was.
			SelectCursor(selectedCharacter);
		}

        // InitLoad relies on CharacterSelectionWindowGrid having been found above.
        InitLoad();
	}

    /// <summary>
    /// Unlike Start, these sprites are assigned even when LoadAsset returns null; texts come from
    /// MC_CommonText keys.
    /// </summary>
    void InitLoad()
    {
        AssetBundle uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
        Sprite sprite = null;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Background"));
        gameObject.transform.Find("CharacterSelectionWindow").GetComponent<Image>().sprite = sprite;
        gameObject.transform.Find("CharacterSelectionWindow").transform.Find("CharacterSelectionWindowText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_CharacterSelection");

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Miku"));
        CharacterSelectionWindowGrid.transform.Find("Button01MikuIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Rin"));
        CharacterSelectionWindowGrid.transform.Find("Button02RinIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Len"));
        CharacterSelectionWindowGrid.transform.Find("Button03LenIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Luka"));
        CharacterSelectionWindowGrid.transform.Find("Button04LukaIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Kaito"));
        CharacterSelectionWindowGrid.transform.Find("Button05KaitoIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Meiko"));
        CharacterSelectionWindowGrid.transform.Find("Button06MeikoIcon").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_IconFrame"));
        CharacterSelectionWindowGrid.transform.Find("SelectedCursor").GetComponent<Image>().sprite = sprite;

        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_CharaChange_Icon_Set"));
        CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.Find("SelectedCursorText").GetComponent<Image>().sprite = sprite;


        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Button_Circle"));
        gameObject.transform.Find("CommitAvatarButton").GetComponent<Image>().sprite = sprite;
        gameObject.transform.Find("CommitAvatarButton").transform.Find("ChangeCommitButtonText").GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Costume_Commit");

        // Turns on the home background stand, which the HIDE branch of Update turns off again.
        cHome.cHomeBg.drawStand(true);
        sprite = uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Costume_ChangeOfClothes_Stand"));
        GameObject.Find("Stand").GetComponent<Image>().sprite = sprite;

        // Marks the end of initialisation, after every sprite and text is set.
        isInitEnd = true;

    }
	public void SetExecButton(bool isView)
	{
		// Enables or disables the Button on CommitAvatarButton without hiding it.
		gameObject.transform.Find("CommitAvatarButton").GetComponent<Button>().interactable = isView;
    }
	
	public void OnCommitAvatarButtonClick()
	{
		// Nothing happens until an avatar id above 0 has been recorded by Init or by a tap.
		if (avatarId > 0)
		{
			// The callback is stored before CommitAvatarChara is called; it opens a one-button
			// window named Costume_Change whose four click callbacks all go to onWindowClick,
			// which matches on that name.
			avatarController.OnResult = () =>
			{
                Dictionary<string, string> _dic = new Dictionary<string, string>();
                _dic.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
                _dic.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get("Costume_Change"));
                _dic.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Costume_CharacterChange") + Singleton<MC_CommonText>.getInstance.Get("Message_Success2"));
                Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Costume_Change", _dic,
                                                                    MC_WindowMng.E_BTN_TYPE.ONE, 0,
                                                                    new MC_WindowMng.OnButtonClick(onWindowClick),
                                                                    new MC_WindowMng.OnButtonClick(onWindowClick),
                                                                    new MC_WindowMng.OnButtonClick(onWindowClick),
                                                                    new MC_WindowMng.OnButtonClick(onWindowClick)
                                                                    );
            };
			
			// Flags Home to reload the avatar and switches the home avatar, when one exists, to
			// the previewed character.
			cHome.bReloadAvatar = true;
			if (cHome.cHomeAvatar != null)
			{
                cHome.cHomeAvatar.changeChara(characterId);
			}
            avatarController.CommitAvatarChara(userId, avatarId);
		
            MC_AvatarItem avatarItem = this.GetComponent<MC_AvatarItem>();
            // Calls UpdateIsNewOff on the MC_AvatarItem of this GameObject with the committed
            // avatar id.
            avatarItem.UpdateIsNewOff(avatarId);

            // After commit the cursor follows the character, the button is disabled, and
            // SetOncharacterId is updated so previewing it again cannot re-enable commit.
            SelectCursor(characterId);
            IsSetExecButton(false);
            SetOncharacterId = characterId;
		}
	}

	/// <summary>
	/// Previews character 1. Trace: committed 2, tap 1 → first entry has character 1 ≠ 2 →
	/// isChangeCharacter true → commit enabled when the preview finishes; tapping 2 again sets it
	/// false and the button stays off.
	/// </summary>
	public void OnButton01MikuIconClick()
	{
        if (OnTapping)
            return;

        OnTapping = true;

        int charaID = 1;
		// Re-tapping the previewed character releases the lock and changes nothing.
		if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

		List<L_USER_AVATAR> results = null;
		results = avatarController.GetAvatarList(charaID);
		if (results != null)
		{
			// The button is disabled during the preview, and only the first entry of the returned
			// list is used.
			IsSetExecButton(false);
			avatarId = results[0].ID;

            if(SetOncharacterId == results[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }

			characterId = results[0].CHARACTER_ID;
            isChange = true;

            avatarController.ChangeAvatarChara(avatarId);
			// ChangeAvatarChara starts the preview; the coroutine's callback releases OnTapping
			// and, if a different character was chosen, enables commit.
			StartCoroutine(avatarController.checkChangeAvatar(() =>
			{
 				OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
		}
	}

    /// <summary>
    /// Same flow as the first icon handler, with character id 2.
    /// </summary>
    public void OnButton02RinIconClick()
    {
        if (OnTapping)
            return;

        OnTapping = true;
        int charaID = 2;
        if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

        List<L_USER_AVATAR> tempResults = null;
        tempResults = avatarController.GetAvatarList(charaID);
        if (tempResults != null)
        {
            IsSetExecButton(false);
            avatarId = tempResults[0].ID;
            if(SetOncharacterId == tempResults[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = tempResults[0].CHARACTER_ID;
			isChange = true;
            avatarController.ChangeAvatarChara(avatarId);

            StartCoroutine(avatarController.checkChangeAvatar(() =>
            {
                OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
        }

    }

    /// <summary>
    /// Same flow as the first icon handler, with character id 3.
    /// </summary>
    public void OnButton03LenIconClick()
    {
        if (OnTapping)
            return;

        OnTapping = true;
        int charaID = 3;
        if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

        List<L_USER_AVATAR> tempResults = null;
        tempResults = avatarController.GetAvatarList(charaID);
        if (tempResults != null)
        {
            IsSetExecButton(false);
            avatarId = tempResults[0].ID;
            if(SetOncharacterId == tempResults[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = tempResults[0].CHARACTER_ID;
			isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
            {
                OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
        }

    }

    /// <summary>
    /// Same flow as the first icon handler, with character id 4.
    /// </summary>
    public void OnButton04LukaIconClick()
    {
        if (OnTapping)
            return;

        OnTapping = true;
        int charaID = 4;
        if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

        List<L_USER_AVATAR> tempResults = null;
        tempResults = avatarController.GetAvatarList(charaID);
        if (tempResults != null)
        {
            IsSetExecButton(false);
            avatarId = tempResults[0].ID;
            if(SetOncharacterId == tempResults[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = tempResults[0].CHARACTER_ID;
			isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
            {
                OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
        }

    }

    /// <summary>
    /// Same flow as the first icon handler, with character id 5.
    /// </summary>
    public void OnButton05KaitoIconClick()
    {
        if (OnTapping)
            return;

        OnTapping = true;
        int charaID = 5;
        if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

        List<L_USER_AVATAR> tempResults = null;
        tempResults = avatarController.GetAvatarList(charaID);
        if (tempResults != null)
        {
            IsSetExecButton(false);
            avatarId = tempResults[0].ID;
            if(SetOncharacterId == tempResults[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = tempResults[0].CHARACTER_ID;
			isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
            {
                OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
        }

    }

    /// <summary>
    /// Same flow as the first icon handler, with character id 6.
    /// </summary>
    public void OnButton06MeikoIconClick()
    {
        if (OnTapping)
            return;

        OnTapping = true;
        int charaID = 6;
        if (characterId == charaID)
        {
            OnTapping = false;
            return;
        }

        List<L_USER_AVATAR> tempResults = null;
        tempResults = avatarController.GetAvatarList(charaID);
        if (tempResults != null)
        {
            IsSetExecButton(false);
            avatarId = tempResults[0].ID;
            if(SetOncharacterId == tempResults[0].CHARACTER_ID)
            {
                isChangeCharacter = false;
            }
            else
            {
                isChangeCharacter = true;
            }
            characterId = tempResults[0].CHARACTER_ID;
			isChange = true;
            avatarController.ChangeAvatarChara(avatarId);
            StartCoroutine(avatarController.checkChangeAvatar(() =>
            {
                OnTapping = false;
                if (isChangeCharacter)
                {
                    IsSetExecButton(true);
                }
            }));
        }

    }

    public void OnBackButtonClick()
    {
        // The target page depends on the game master's TargetMode: StageSelect returns to quest
        // stage select, any other mode to the avatar menu. ACT_OUT is set after the page change is
        // requested.
        if (!isBackButton)
        {
            isBackButton = true;

            if (Singleton<MC_GameMaster>.getInstance.TargetMode == FriendMode.StageSelect)
            {
                cHome.changePage(Home.E_PAGE.QUEST_STAGE_SELECT, null);
            }
            else
            {
                cHome.changePage(Home.E_PAGE.AVATAR_MENU, null);
            }
            ePhase = PageBase.E_PHASE.ACT_OUT;
        }
    }


    // カーソル再配置（キャラ別）
	void SelectCursor(int characterId)
	{
		// The parameter hides the characterId field. For ids 1 to 6 the cursor takes that icon's
		// localPosition; any other id leaves it unchanged.
		switch (characterId)
		{
			case 1:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button01MikuIcon").transform.localPosition;
				break;
			case 2:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button02RinIcon").transform.localPosition;
				break;
			case 3:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button03LenIcon").transform.localPosition;
				break;
			case 4:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button04LukaIcon").transform.localPosition;
				break;
			case 5:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button05KaitoIcon").transform.localPosition;
				break;
			case 6:
				CharacterSelectionWindowGrid.transform.Find("SelectedCursor").transform.localPosition = CharacterSelectionWindowGrid.transform.Find("Button06MeikoIcon").transform.localPosition;
				break;
			default:
				break;
		}
	}


	// キャラクター別アイコンボタンの可否の切り替え
	private void turnIconsDisplay(GameObject targetGameObj, bool enableFlag)
	{
		// Enabled icons are interactive and white; disabled ones are non-interactive and grey.
		if (enableFlag == true)
		{
			targetGameObj.GetComponent<Button>().interactable = true;
			targetGameObj.GetComponent<Image>().color = Color.white;
		}
		else
		{
			targetGameObj.GetComponent<Button>().interactable = false;
			targetGameObj.GetComponent<Image>().color = Color.gray;
		}
	}
    
    public void IsSetExecButton(bool isSet)
    {
        // Forwards to SetExecButton unchanged.
        SetExecButton(isSet);
    }

    public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType) {
        // Only the window named Costume_Change is handled: window 0 is closed, then the commit
        // animation runs; other names are ignored.
        switch (go.name) {
            case "Costume_Change":
                Singleton<MC_WindowMng>.getInstance.closeWindow(0);
                avatarController.commitCharacterAnimation();
                break;
        }
    }
}
