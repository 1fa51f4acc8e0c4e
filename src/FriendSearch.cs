/*
 * Runs the friend-search page. On Start it registers and hides the page's styled parts, then Init,
 * InitLoad and InitView wire up the navigation bar and content widgets, load their sprites and
 * fill in the labels. Update steps the page through its act-in, draw, act-out and hide phases.
 * OnSearch validates the typed ID, converts it from display form and sends a search request; that
 * request's callback runs resultSearch, which reads the stored result and either shows a
 * one-button dialog or opens the friend-info page. Each dialog built here sends its button clicks
 * to onWindowClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class FriendSearch : PageBase
{
	//自身のページ参照
	private Home cHome;
	private MC_Friend mFriend;
	private U_STATUS _uStatus;
	public U_STATUS uStatus { get { return this._uStatus; } set { this._uStatus = value; } }			//ユーザーステータス
	private GameObject _InvitationID;
	private GameObject _InvitationLabel;
	private GameObject _ReviewButton;
	private GameObject _SearchBox;
	private GameObject _SearchBoxLabel;
	private GameObject _SearchButton;
	private GameObject _SearchInput;
	private GameObject _SearchInputLabel;
	public GameObject InvitationID { get { return _InvitationID; } set { _InvitationID = value; } }
	public GameObject InvitationLabel { get { return _InvitationLabel; } set { _InvitationLabel = value; } }
	public GameObject ReviewButton{ get { return _ReviewButton; } set { _ReviewButton = value; } }
	public GameObject SearchBox { get { return _SearchBox; } set { _SearchBox = value; } }
	public GameObject SearchBoxLabel { get { return _SearchBoxLabel; } set { _SearchBoxLabel = value; } }
	public GameObject SearchButton { get { return _SearchButton; } set { _SearchButton = value; } }
	public GameObject SearchInput { get { return _SearchInput; } set { _SearchInput = value; } }
	public GameObject SearchInputLabel { get { return _SearchInputLabel; } set { _SearchInputLabel = value; } }
	/// <summary>
	/// Set by the first back-button tap so later taps do nothing until Init or the act-in phase
	/// clears it.
	/// </summary>
	private bool isBackButton;
	/// <summary>
	/// Found by name across the whole scene in Start; Init and InitLoad look up every content
	/// widget under it, so it must exist before Init runs.
	/// </summary>
	private GameObject Contents;
	private Sprite backgroundSprite;

	// Use this for initialization
	void Start () {
		// These lookups must come before Init, which uses cHome and Contents.
		this.cHome = GameObject.Find("Home").GetComponent<Home>();
		this.mFriend = this.GetComponent<MC_Friend>();
		this.Contents = GameObject.Find("Contents");
		// Walks every object under the object named by keyName; only those carrying an
		// MC_DrawStyle are registered as parts and then hidden.
		MC_Master.actAllGameObject(GameObject.Find(this.keyName), delegate(GameObject go){
			if (!go.GetComponent<MC_DrawStyle>())
			{
				return;
			}
			
			this.addParts(go);
			go.SetActive(false);
			
		}, true);
		// Init chains into InitLoad and then InitView, so all widget references and the user
		// status are set by the time Start returns.
		Init();
	
	}

	// Update is called once per frame
	void Update () {
		//フェーズ
		switch(this.ePhase)
		{
		/*--------------------
		　アクトイン
		--------------------*/
		case E_PHASE.ACT_IN:
			// Cleared on every frame of act-in, so a back tap made during an earlier showing
			// cannot block this one.
			isBackButton = false;
			updateActIn ();	
			break;
			
		/*--------------------
		　表示中
		--------------------*/
		case E_PHASE.DRAW:
			break;
		
		/*--------------------
		　アクトアウト
		--------------------*/
		case E_PHASE.ACT_OUT:
			updateActOut ();
			break;

		/*--------------------
		　非表示中
		--------------------*/
		case E_PHASE.HIDE:
			// The page stays in HIDE until its parts finish animating, then drops to NONE, where
			// Update does nothing.
			if( isPartsAnimComplete())
			{
				this.ePhase = E_PHASE.NONE;				
			}	
			break;

		default:break;
		}
	}
	/// <summary>
	/// Init this instance.
	/// </summary>
	void Init()
	{
		GameObject NavigationBar = base.gameObject.transform.Find("NavigationBar").gameObject;

		// Each sprite below is only assigned when found, so a missing asset keeps the image the
		// prefab already had.
		AssetBundle uparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite CloseImg = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if(CloseImg!=null){
			NavigationBar.GetComponent<Image>().sprite = CloseImg;
		}
		
		GameObject BackButton = NavigationBar.transform.Find("BackButton").gameObject;
		CloseImg = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(CloseImg!=null){
			BackButton.GetComponent<Image>().sprite = CloseImg;
		}	
		
		GameObject OptionButton = NavigationBar.transform.Find("OptionButton").gameObject;
		CloseImg = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if(CloseImg!=null){
			OptionButton.GetComponent<Image>().sprite = CloseImg;
		}
		Text GameMessage = NavigationBar.transform.Find("Text").GetComponent<Text>();
		GameMessage.text = Singleton<MC_CommonText>.getInstance.Get("FriendSearch");
		InvitationID = Contents.transform.Find("InvitationID").gameObject;
		InvitationLabel = InvitationID.gameObject.transform.Find("Text").gameObject;
		SearchBox = Contents.transform.Find("SearchBox").gameObject;
		SearchBoxLabel = SearchBox.transform.Find("Text").gameObject;
		SearchButton = Contents.transform.Find("SearchButton").gameObject;
		SearchInput = Contents.transform.Find("SearchInput").gameObject;
		SearchInputLabel = SearchInput.transform.Find("Text").gameObject;
		// Takes the first stored U_STATUS entry; InitView reads its USER_ID, so this must be set
		// before InitLoad runs.
		uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null)[0];
		// Cleared here and on each act-in so each time the page is shown the back button works once again.
		isBackButton = false;
		InitLoad();
	}

	/// <summary>
	/// Inits the load.
	/// </summary>
	void InitLoad()
	{
		AssetBundle uparts = null;
		Sprite setSpr = null;
		
		uparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		// Unlike in Init, these sprites are assigned without a null check, so a missing asset
		// leaves the Image with a null sprite.
		setSpr = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Background"));
		this.backgroundSprite = setSpr;
		
		// InvitationID
		setSpr = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Background"));
		Contents.transform.Find("InvitationID").gameObject.GetComponent<Image>().sprite = setSpr;
		// Searchbox
		setSpr = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Detail_Background"));
		Contents.transform.Find("SearchBox").GetComponent<Image>().sprite = setSpr;
		// SearchButton
		setSpr = uparts.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_S_Button_Yes"));
		Contents.transform.Find("SearchButton").GetComponent<Image>().sprite = setSpr;

		InitView();
	}
	/// <summary>
	/// Inits the view.
	/// </summary>
	public void InitView()
	{
		// The display-form ID is parsed to an int before formatting, so leading zeros are dropped:
		// a display form of "001234567" is shown as 1234567.
		InvitationLabel.GetComponent<Text>().text = string.Format(Singleton<MC_CommonText>.getInstance.Get("FriendSearchUserId"), int.Parse(MC_User.ConvertDispUserID(this.uStatus.USER_ID)));
		SearchBoxLabel.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("FriendSearchLabel");
		// Clears both the field and its displayed text, so each call shows an empty search box.
		SearchInput.GetComponent<InputField>().text = string.Empty;
		SearchInputLabel.GetComponent<Text>().text = string.Empty;
	}
	/// <summary>
	/// Raises the back button click event.
	/// </summary>
	public void OnBackButtonClick()
	{
		// Guards against repeated taps starting the page change and act-out twice; Init and the
		// act-in phase clear the flag.
		if(!isBackButton){
			isBackButton = true;
			// The sound plays and the page change is requested before the avatar is removed and
			// this page starts its act-out.
			this.cHome.GetComponent<Home>().playSe_Button(true);
			this.cHome.changePage(Home.E_PAGE.FRIEND_MENU);
			// Removes the object named FriendAvatar from the scene as the page is left.
			GameObject DeleteAvatar = GameObject.Find("FriendAvatar");
			Destroy(DeleteAvatar);
			this.ePhase = E_PHASE.ACT_OUT;
		}
	}
	/// <summary>
	/// Resultss the search.
	/// </summary>
	public void resultSearch()
	{
		// The search callback only reports success or failure; the result itself is read back from
		// local data here.
		List<L_FRIEND> lFriend = Singleton<MC_LocalData>.getInstance.loadData<L_FRIEND>(null);

		Dictionary<string, string> _buttonText = new Dictionary<string, string>();
		// A null or empty result shows the no-target dialog and stops before lFriend[0] is read.
		if (lFriend == null || lFriend.Count == 0)
		{
			_buttonText.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_NoTargetUser", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"),Singleton<MC_CommonText>.getInstance.Get("Message_NoTargetUser"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			return;
		}

		// State 2 is handled before the switch but produces the same one-button dialog shape as
		// the cases inside it.
		if (lFriend[0].STATE_ID == 2)
		{
			_buttonText.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_ApplyAlready", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"),Singleton<MC_CommonText>.getInstance.Get("Message_ApplyAlready"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			return;
		}
		// Only the first result is checked. States 7 and 1 show a dialog; any other state opens
		// the friend-info page.
		switch (lFriend[0].STATE_ID)
		{
		case 7:
			_buttonText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_AppliedAlready", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"), Singleton<MC_CommonText>.getInstance.Get("Message_AppliedAlready"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			break;

		case 1:
			_buttonText.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_FriendAlready", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"), Singleton<MC_CommonText>.getInstance.Get("Message_FriendAlready"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			break;

		default:
			// The target ID is stored on the game master before the page changes.
			Singleton<MC_GameMaster>.getInstance.TargetFriendId = lFriend[0].USER_ID;
			cHome.changePage(Home.E_PAGE.FRIEND_INFO);
			break;
		}
	}
	/// <summary>
	/// Gets the UI input.
	/// </summary>
	/// <returns>The UI input.</returns>
	private Input getSearchTextUIInput()
	{
		Transform searchInputTransform = base.gameObject.transform.Find("SearchInput");

		Transform searchTextTransform = searchInputTransform.transform.Find("Text");

		Input tempSearchInput = searchTextTransform.GetComponent<Input>();
		
		return tempSearchInput;
		
	}
	public void OnInputField()
	{
		// Enforces the nine-character limit that OnSearch requires; typing "1234567890" leaves
		// "123456789".
		InputField searchInput = GameObject.Find("Contents/SearchInput").GetComponent<InputField>();
		if(9 < searchInput.text.Length)
		{
			searchInput.text = searchInput.text.Substring(0, 9);
		}
	}
	/// <summary>
	/// Raises the search event.
	/// </summary>
	public void OnSearch()
	{
		// Reads the InputField's displayed Text child rather than InputField.text.
		string input = SearchInputLabel.GetComponent<Text>().text;
		U_STATUS uStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null)[0];
		Dictionary<string,string>	_buttonText = new Dictionary<string, string>();

		// Both ASCII and full-width spaces are removed before the emptiness check, so input made
		// only of spaces counts as empty.
		if (string.IsNullOrEmpty(input.Replace(" ", "").Replace("　", "")) || uStatus == null)
		{
			_buttonText.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_NoUserID", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"), Singleton<MC_CommonText>.getInstance.Get ("Message_NoUserID"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			return;
		}
		// Exactly nine characters are required. Nine digits always fit in an int, since
		// 999,999,999 is below 2,147,483,647. A nine-character value such as "-12345678" parses as
		// negative and is rejected here. Text that is not a number is rejected with the same dialog.
		int parsedInput;
		if (input.Length != 9 || !int.TryParse(input, out parsedInput) || parsedInput < 0)
		{
			_buttonText.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_BadFormat", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"), Singleton<MC_CommonText>.getInstance.Get("Message_BadFormat"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			return;
		}
		// The validated display ID is converted to the internal user ID and turned back into a
		// string, so it can be compared with the player's own ID below and parsed again for the
		// request.
		input = MC_User.ConvertUserIDFromDispUserID(SearchInputLabel.GetComponent<Text>().text).ToString();
		
		// Compares the converted ID with the status loaded in Init, which blocks the player from
		// searching for themself.
		if (input == this.uStatus.USER_ID.ToString())
		{
			_buttonText.Add(MC_WindowMng.KEY_C_BTN,Singleton<MC_CommonText>.getInstance.Get("Close"));
			_createErrorDialog("Message_OtherUser", 0, Singleton<MC_CommonText>.getInstance.Get("Message_FriendSearchResult"), Singleton<MC_CommonText>.getInstance.Get("Message_OtherUser"), MC_WindowMng.E_BTN_TYPE.ONE, _buttonText);
			return;
		}

		GetSearchUserFriend(int.Parse(input));
	}
		
	// フレンド情報
	public void GetUserFriend()	{
		// The API is registered under a name and then requested by that same name, so the two
		// strings must match.
		GetUserFriendAPI api = new GetUserFriendAPI(_onGetUserFriendAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetUserFriendAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("GetUserFriendAPI");
	}
	/// <summary>
	/// Gets the search user friend.
	/// </summary>
	/// <param name="friendID">Friend I.</param>
	public void GetSearchUserFriend(int friendID){
		// On success _onSearchUserFriendAPI runs resultSearch; on a failed connection it returns
		// without showing anything.
		SearchUserFriendAPI api = new SearchUserFriendAPI(friendID, _onSearchUserFriendAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("SearchUserFriendAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("SearchUserFriendAPI");
	}
	/// <summary>
	/// Raises the get user friend AP.
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	void _onGetUserFriendAPI(bool bConnect) {
		if (!bConnect) {
			return;
		}
	}
	/// <summary>
	/// Raises the search user friend AP.
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	void _onSearchUserFriendAPI(bool bConnect) {
		// A failed connection returns silently, so no result dialog or page change happens.
		if (!bConnect) {
			return;
		}
		resultSearch();
	}
	/// <summary>
	/// Raises the apply user friend AP.
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	void _onApplyUserFriendAPI(bool bConnect) {
		if (!bConnect) {
			return;
		}
	}
	/// <summary>
	/// _s the create error dialog.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="eErrorDetail">E error detail.</param>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="type">Type.</param>
	void _createErrorDialog(string name, int eErrorDetail, string title, string message, MC_WindowMng.E_BTN_TYPE type, Dictionary<string, string> _buttondic)
	{
		// Dictionary.Add throws on a duplicate key, so a button dictionary that already holds the
		// title or message key would raise an ArgumentException here.
		Dictionary<string, string> _text		= new Dictionary<string, string>();
		_text.Add(MC_WindowMng.KEY_TITLE,		title);
		_text.Add(MC_WindowMng.KEY_MESSAGE,		message);
		
		if(null != _buttondic)
		{
			foreach (string _key in _buttondic.Keys)
			{
				_text.Add(_key, _buttondic[_key]);
			}
		}
		// The same onWindowClick handler is passed for all four button callbacks, so every button
		// in these dialogs is handled by the window object's name.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
		                                                    name,
		                                                    _text,
		                                                    type,
		                                                    0f,
		                                                    onWindowClick,
		                                                    onWindowClick,
		                                                    onWindowClick,
		                                                    onWindowClick
		                                                    );
	}
	/// <summary>
	/// Raises the window click event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="eBtnType">E button type.</param>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{		
		// The choice depends on the clicked window object's name. Each branch closes the window
		// with closeWindow(0).
		switch (go.name)
		{
		case "Win_Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		case "Win_Friend_Error":
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			// Only this case also leaves the page: it opens the friend list and sets the target
			// mode to List.
			cHome.changePage(Home.E_PAGE.FRIEND_LIST);
			Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
			break;
		default:
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;
		}
	}
}
