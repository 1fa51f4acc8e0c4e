/*
 * Runs the costume screen's 3D avatar: it builds the user's active avatar under "3DWorld_Costume"
 * and previews item and character changes behind a curtain animation. _loadChara and changeCostume
 * pick the Resources "Character" prefab when the hair or clothe item's master VERSION is 0, and
 * the "CharacterV2" asset bundle prefab otherwise, rebuilding the model when the needed kind
 * differs. Edits run through NowChanging(true), which closes the curtain and then applies the
 * change in its callback; checkChange waits for the model to finish loading and reopens it with
 * NowChanging(false). Picked and removed items wait in two dictionaries keyed by item type until
 * CommitAvatarItem sends them with ChangeCostumeAPI. Character switches go through
 * ChangeCharacterAPI and then GetUserAvatarAPI, and the wait coroutines poll ChangingStatus and
 * isChangingClothe.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Avatar : MonoBehaviour {
	/// <summary>
	/// A_MODEL_TRUE is the IS_ACTIVE value used to find active avatar rows, and A_MODEL_FALSE is
	/// written when a row is deactivated.
	/// </summary>
	private const int AVATAR_STATUS_NON = 0;
	private const int AVATAR_STATUS_ACTIVE = 1;
	private const int A_MODEL_FALSE = 0;
	private const int A_MODEL_TRUE = 1;

	public GameObject Footer;

	public GameObject userAvatar;
    public GameObject nowChanging;

	private MC_AvatarItem avatarItemModel;

	/// <summary>
	/// Parsed from the config string when the component is constructed, so a non-numeric sUserId
	/// throws here; Initialize later replaces it with USER_ID from the first U_STATUS row.
	/// </summary>
	private int userId = int.Parse( Singleton<MC_Config>.getInstance.sUserId );

	private bool isAvatarView;
	/// <summary>
	/// Set by NowChanging to its isChange argument; checkChange reads it to decide between
	/// reopening the curtain and just activating the avatar.
	/// </summary>
	private bool changeAnimation;
	/// <summary>
	/// Cleared in every curtain callback; ChangeAvatarItem and SetOffAvatarItem return early while
	/// it is true, and UserAvatarReload, checkChange(callback) and checkChangeAvatar wait on it.
	/// </summary>
	private bool ChangingStatus;

	private GameObject friendAvatar;

	/// <summary>
	/// Maps item type to the item id picked but not yet committed, so there is at most one pending
	/// pick per type.
	/// </summary>
	private Dictionary<int, int> changeingItemIds = new Dictionary<int, int>();
	/// <summary>
	/// Item types the user removed, each stored with itself as the value, so CommitAvatarItem's
	/// value list is a list of types.
	/// </summary>
	private Dictionary<int, int> SetOffItemTypes = new Dictionary<int, int>();

	private const string MY_AVATAR_OBJECT = "UserAvatar";
	private const string NOW_CHANGING_OBJECT = "NowChanging";
	/// <summary>
	/// Local position of the curtain object under 3DWorld_Costume, applied both on creation and
	/// each time the curtain closes.
	/// </summary>
	private Vector3 ChangingPos = new Vector3( -1.5f, 3.15f, 0.0f );
	private const int AVATAR_ITEM_TYPE_LEFT = 3;
	private const int AVATAR_ITEM_TYPE_RIGHT = 4;

	/// <summary>
	/// isChangingClothe covers an edit from its start until its curtain callback ends;
	/// isChangingCharacter stops the costume-change animation when the curtain reopens after a
	/// character switch.
	/// </summary>
	private bool isChangingClothe;
    private bool isChangingCharacter;

	//For friends
	private bool friendFlg = false;
	/// <summary>
	/// Invoked after a successful ChangeCostumeAPI or GetUserAvatarItem response; it must be
	/// assigned first, since invoking a null delegate throws.
	/// </summary>
	public System.Action OnResult;

	private GameObject CurtainObj;
	private GameObject TapGuardObj;

	//計測用の変数
	private float startTime;
	/// <summary>
	/// Lap-timing state for MeasureAvatarCreate; textData collects one "message：seconds" line per
	/// recorded lap.
	/// </summary>
	private float preRapTime;
	private float dataTime;
	private string textData =string.Empty;
	/// <summary>
	/// TapGuard is hidden here so input stays open until a curtain close turns it back on.
	/// </summary>
	void Start()
	{
		Footer = GameObject.Find( "Footer" );
		avatarItemModel = GetComponent<MC_AvatarItem>();
		TapGuardObj = GameObject.Find("TapGuard");
		if (TapGuardObj != null) {
			TapGuardObj.SetActive(false);
		}
		Initialize();
	}

	/// <summary>
	/// The curtain is parented to 3DWorld_Costume rather than to this object, so it has to be
	/// destroyed explicitly.
	/// </summary>
	void OnDestroy()
	{
		Destroy( nowChanging );
	}

	public void delete()
	{
		if( userAvatar ){
			Destroy(userAvatar);
			userAvatar = null;
		}
	}

	/// <summary>
	/// Loads the user id and creates the curtain, and builds the user's own avatar only when no
	/// friend is targeted (TargetFriendId 0); startTime is the base for the first
	/// MeasureAvatarCreate lap.
	/// </summary>
	public void Initialize()
	{
		this.userId = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>( null, MC_LocalData.E_CONDITION.AND )[0].USER_ID;
		InitializeAnimation();

		if( Singleton<MC_GameMaster>.getInstance.TargetFriendId == 0 ){
			startTime = Time.realtimeSinceStartup;//User
			L_USER_AVATAR lUserAvatar = GetComponent<MC_AvatarItem>().GetUserActiveAvatar( userId );
			_loadChara( lUserAvatar );
		}
	}

	/// <summary>
	/// Takes the first-generation branch when either the hair or the clothe id resolves to master
	/// VERSION 0. For example, HAIR_ID 12 looks up dicL_UserAvatarItem["12"], takes its
	/// AVATAR_ITEM_ID, and reads that item's VERSION from dicM_AvatarItem. An id of 0 skips the
	/// lookup because of short-circuit evaluation, and a missing key throws KeyNotFoundException.
	/// </summary>
	private void _loadChara( L_USER_AVATAR lUserAvatar )
	{
		if( (0 < lUserAvatar.HAIR_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[lUserAvatar.HAIR_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0)
			|| (0 < lUserAvatar.CLOTHE_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[lUserAvatar.CLOTHE_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0))
		{
			// An existing avatar is reused only if it is the same kind; a second-generation model
			// is destroyed so the first-generation prefab can replace it.
			if( userAvatar && userAvatar.GetComponent<MC_Avatar>().eVer == MC_Avatar.E_VERSION.SECOND){
				Destroy(userAvatar);
				userAvatar = null;
			}
			if( !userAvatar ){
                userAvatar = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Graphics/Common/Prefab/Character"));
			}
			// The first-generation prefab needs its "Avatar" child switched on, and it is scaled
			// to 0.46 instead of the 0.5 used for CharacterV2.
			userAvatar.transform.Find( "Avatar" ).gameObject.SetActive( true );
			userAvatar.transform.parent = GameObject.Find( "3DWorld_Costume" ).transform;
			userAvatar.transform.name = MY_AVATAR_OBJECT;
			userAvatar.transform.localPosition = new Vector3( 0.0f, -0.2f, 0.0f );
			userAvatar.transform.localScale = new Vector3( 0.46f, 0.46f, 0.5f );
			userAvatar.GetComponent<MC_Avatar>().setup( lUserAvatar );
		}
		else
		{
			if( userAvatar && userAvatar.GetComponent<MC_Avatar>().eVer == MC_Avatar.E_VERSION.FIRST ){
				Destroy(userAvatar);
				userAvatar = null;
			}
			if( !userAvatar ){
				userAvatar = UnityEngine.Object.Instantiate( Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2") );
				// Makes sure the bundle prefab has the V2 component before MC_Avatar is fetched
				// and given the animator controller named after CHARA_NAME[CHARACTER_ID] plus
				// "Anim_Ctrl".
				if( !userAvatar.GetComponent<MC_AvatarV2>() ){
					userAvatar.AddComponent<MC_AvatarV2>();
				}
				userAvatar.GetComponent<MC_Avatar>().setAnimator( Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<RuntimeAnimatorController>( MC_Def.CHARA_NAME[ lUserAvatar.CHARACTER_ID ] + "Anim_Ctrl" ) );
			}
			userAvatar.transform.name = MY_AVATAR_OBJECT;
			userAvatar.transform.SetParent( GameObject.Find( "3DWorld_Costume" ).transform );
			userAvatar.GetComponent<MC_Avatar>().setup( lUserAvatar );
			userAvatar.transform.localPosition = new Vector3( 0.0f, -0.2f, 0.0f );
			userAvatar.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
		}
	}

	/// <summary>
	/// Builds a preview record from avatar nAvatarId, sets the four slot ids from the arguments,
	/// and then lets lUserAvatarItem override the slot chosen by nType (1 hair, 2 clothe, 3 left, 4
	/// right). For example, nType 2 with item ID 40 gives CLOTHE_ID 40. If the current model kind
	/// still fits, only the changed slot is reapplied; otherwise the model is rebuilt from the
	/// whole record.
	/// </summary>
	public void changeCostume(int nType, int nAvatarId, L_USER_AVATAR_ITEM lUserAvatarItem, int nHairId = 0, int nClotheId = 0, int nLeftId = 0, int nRightId = 0)
	{
		L_USER_AVATAR lUserAvatar = GetComponent<MC_AvatarItem>().GetUserAvatar(this.userId, 0, nAvatarId);
		lUserAvatar.HAIR_ID = nHairId;
		lUserAvatar.CLOTHE_ID = nClotheId;
		lUserAvatar.LEFT_ID = nLeftId;
		lUserAvatar.RIGHT_ID = nRightId;
		if( null != lUserAvatarItem){
			switch (nType)
			{
				case 1:
					lUserAvatar.HAIR_ID = lUserAvatarItem.ID;
					break;
				case 2:
					lUserAvatar.CLOTHE_ID = lUserAvatarItem.ID;
					break;
				case 3:
					lUserAvatar.LEFT_ID = lUserAvatarItem.ID;
					break;
				case 4:
					lUserAvatar.RIGHT_ID = lUserAvatarItem.ID;
					break;
			}
		}

		if((0 < lUserAvatar.HAIR_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[lUserAvatar.HAIR_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0) 
			|| (0 < lUserAvatar.CLOTHE_ID && Singleton<MC_GameData>.getInstance.dicM_AvatarItem[Singleton<MC_GameData>.getInstance.dicL_UserAvatarItem[lUserAvatar.CLOTHE_ID.ToString()].AVATAR_ITEM_ID.ToString()].VERSION == 0)) {
			// A second-generation model cannot show a VERSION 0 item, so it is replaced with the
			// first-generation prefab and set up from the full record.
			if (userAvatar.GetComponent<MC_Avatar>().eVer == MC_Avatar.E_VERSION.SECOND ) {
				Destroy (userAvatar);
				userAvatar = null;
				userAvatar = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Graphics/Common/Prefab/Character"));
				userAvatar.transform.Find( "Avatar" ).gameObject.SetActive( true );
				userAvatar.transform.parent = GameObject.Find( "3DWorld_Costume" ).transform;
				userAvatar.transform.name = MY_AVATAR_OBJECT;
				userAvatar.transform.localPosition = new Vector3( 0.0f, -0.2f, 0.0f );
				userAvatar.transform.localScale = new Vector3( 0.46f, 0.46f, 0.5f );
				userAvatar.GetComponent<MC_Avatar>().setup( lUserAvatar );
			} else {
				// The model kind already matches, so only the slot nType is updated with the new
				// item.
				userAvatar.GetComponent<MC_Avatar>().setup (nType, lUserAvatarItem);
			}
		} else {
			// The reverse case: a first-generation model is swapped for CharacterV2 once no
			// VERSION 0 hair or clothe remains.
			if( userAvatar && userAvatar.GetComponent<MC_Avatar>().eVer == MC_Avatar.E_VERSION.FIRST ){
				Destroy(userAvatar);
				userAvatar = null;
				userAvatar = UnityEngine.Object.Instantiate( Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<GameObject>("CharacterV2") );
				if( !userAvatar.GetComponent<MC_AvatarV2>() ){
					userAvatar.AddComponent<MC_AvatarV2>();
				}
				userAvatar.GetComponent<MC_Avatar>().setAnimator( Singleton<AssetBundleMng>.getInstance.getAssetBundle("common").LoadAsset<RuntimeAnimatorController>( MC_Def.CHARA_NAME[ lUserAvatar.CHARACTER_ID ] + "Anim_Ctrl" ) );
				userAvatar.transform.name = MY_AVATAR_OBJECT;
				userAvatar.transform.SetParent( GameObject.Find( "3DWorld_Costume" ).transform );
				userAvatar.transform.localPosition = new Vector3( 0.0f, -0.2f, 0.0f );
				userAvatar.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );
				userAvatar.GetComponent<MC_Avatar>().setup( lUserAvatar );
			} else {
				userAvatar.GetComponent<MC_Avatar>().setup (nType, lUserAvatarItem);
			}
		}
	}

	/// <summary>
	/// Records the time since the previous lap. The first call measures from startTime because
	/// preRapTime is still 0. For example, with startTime 10.0, a call at 10.4 appends "msg：0.4"
	/// and a call at 11.0 appends "msg：0.6". Calls with isSetData false only move the lap mark, and
	/// isFinish returns without touching it.
	/// </summary>
	public void MeasureAvatarCreate( float rapTime, string msg, bool isSetData ,bool isFinish  )
	{
		if ( isFinish ) {
			return ;
		}

		if ( preRapTime == 0 )
		{
			preRapTime = startTime ;
		}
		if ( isSetData == true )
		{
			dataTime = rapTime - preRapTime;
			textData += msg + "：" + dataTime + "\n";
			dataTime = 0;
		}
		preRapTime = rapTime;
	}

	public void	setUserAvatarlocalPosition(Vector3 pos){
		userAvatar.transform.localPosition = pos;
	}

	public void setUserAvatarScale(Vector3 scl){
		userAvatar.transform.localScale = scl;
	}

	/// <summary>
	/// These overloads fix the display offset: 0.25 when no random flag is given, and 0.44
	/// otherwise.
	/// </summary>
	public void avatarView( bool isView ){
		avatarView( isView, new Vector3( 0.0f, 0.25f, 0.0f ), false );
	}
	public void avatarView( bool isView, bool isRandom ){
		avatarView( isView, new Vector3( 0.0f, 0.44f, 0.0f ), isRandom );
	}
	public void avatarView( bool isView, bool isRandom, bool isMyRoom ){
		avatarView( isView, new Vector3( 0.0f, 0.44f, 0.0f ), isRandom );
	}
	/// <summary>
	/// Showing waits for loading in checkChange. Hiding stops any iTween on the avatar and moves it
	/// to x = -5, and only happens when the avatar is currently shown.
	/// </summary>
	public void avatarView( bool isView, Vector3 pos, bool isRandom ){
		if( userAvatar == null ) return;
		if( isView ){
				StartCoroutine( checkChange( pos, isRandom ) );
		}else if( isAvatarView ){
			iTween.Stop( userAvatar );
			StartCoroutine( checkChange( new Vector3( -5.0f, 0.0f, 0.0f ), isRandom ) );
		}
		isAvatarView = isView;
	}
	/// <summary>
	/// Parks the avatar off-screen and drops pending removals, then waits until no curtain change
	/// is running before showing it and calling back.
	/// </summary>
	public IEnumerator UserAvatarReload(bool isView,System.Action callback)
	{
        userAvatar.transform.localPosition = new Vector3( -5.0f, 0.0f, 0.0f );
	    SetOffItemTypes.Clear();
		while(ChangingStatus){
			yield return 0;
		}
		avatarView(isView);
		callback();
	}
	//フレンド
	public void friendAvatarView( bool isView ){
		friendAvatarView( friendAvatar, isView, new Vector3( 0.0f, 0.25f, 0.0f ), false );
	}
	public void friendAvatarView( bool isView, Vector3 pos ){
		friendAvatarView( friendAvatar, isView, pos, false );
	}
	public void friendAvatarView(GameObject FObj, bool isView )
	{
		friendAvatarView( FObj, isView, new Vector3( 0.0f, 0.25f, 0.0f ), false );
	}
	/// <summary>
	/// Hiding a friend avatar both moves it off-screen and deactivates it, unlike the user's
	/// avatar, which is only moved.
	/// </summary>
	public void friendAvatarView(GameObject FObj, bool isView, Vector3 pos, bool isRandom )
	{
		if(FObj == null){
			return;
		}
		if( isView ){
			StartCoroutine( checkFriendChange( FObj, pos, isRandom) );
		}else{
			FObj.transform.localPosition = new Vector3( -5.0f, 0.0f, 0.0f );
			FObj.SetActive(false);
		}
	}

	public IEnumerator checkChange( System.Action callback )
	{
		while( ChangingStatus == true ){
			yield return 0;
		}
		callback();
	}
	public IEnumerator checkChangeAvatar( System.Action callback )
	{
		while ( isChangingClothe || ChangingStatus == true )
		{
			yield return 0;
		}
		callback();

	}
	/// <summary>
	/// Waits until the model reports loading complete, and then one more end of frame, before
	/// placing it, so the curtain never opens on a half-built model.
	/// </summary>
	public IEnumerator checkChange( Vector3 pos, bool isRandom ) 
	{
		while( userAvatar.GetComponent<MC_Avatar>().isLoadComplete() == false ){
			yield return 0;
		}
		yield return new WaitForEndOfFrame();
		userAvatar.transform.localPosition = pos;
		if( changeAnimation ){
			StartCoroutine( NowChanging( false, ()=>{
				ChangingStatus = false;
			}) );
		}else{
			userAvatar.SetActive( true );
		}
	}

	public IEnumerator checkFriendChange( Vector3 pos ) 
	{
		yield return StartCoroutine(checkFriendChange(friendAvatar, pos, false) );
	}

	/// <summary>
	/// friendFlg makes NowChanging skip the user's costume-change animation when the curtain
	/// reopens for a friend.
	/// </summary>
	public IEnumerator checkFriendChange( GameObject FObj, Vector3 pos, bool isRandom ) 
	{
		if (FObj != null) {
			FObj.SetActive(true);
			FObj.transform.localPosition = pos;
			friendFlg = true;
			StartCoroutine( NowChanging( false, ()=>{}) );
		}
		yield break;
	}
	
	
	//For friends
	public IEnumerator checkFriendChange( GameObject FObj, System.Action callback )
	{
		if(FObj != null){
			friendFlg = true;
			callback();
		}
		yield break;
	}
	
	/// <summary>
	/// Starting a character switch discards every pending item pick and removal, because they
	/// belong to the previous character.
	/// </summary>
	public void ChangeAvatarChara( int avatarId )
	{
		this.changeingItemIds = new Dictionary<int, int>();
		this.SetOffItemTypes = new Dictionary<int, int>();
		isChangingClothe = true;
        isChangingCharacter = true;
		this.ChangeAvatarChara( avatarId, false );
	}

	public void ChangeAvatarChara( int avatarId, bool isRandom)
	{
		// The switch happens while the curtain is closed: the callback loads the avatar row whose
		// ID is avatarId (indexing [0] throws if there is none), rebuilds the model and lets
		// checkChange reopen the curtain.
		StartCoroutine( NowChanging( true, ()=>{
			ChangingStatus = false;
			Dictionary<string, object> findDic = new Dictionary<string, object>();
			findDic.Add("ID", avatarId);
			L_USER_AVATAR lUserAvatar = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>( findDic, MC_LocalData.E_CONDITION.AND )[0];
			_loadChara( lUserAvatar );
			StartCoroutine( checkChange( userAvatar.transform.localPosition, isRandom ) );
			isChangingClothe = false;
		}) );
	}
	
	/// <summary>
	/// Picking the item already pending for a type returns with no curtain. For example, with type
	/// 2 holding id 40, picking 40 again returns, while picking 41 removes the old entry and adds
	/// 41 in the callback.
	/// </summary>
	public void ChangeAvatarItem( int itemId, int itemType)
	{
		isChangingClothe = true;
        isChangingCharacter = false;
		if( ChangingStatus )
		{
			isChangingClothe = false;
			return;
		}

		int referncedItemId = 0;
		bool isChangedItem = changeingItemIds.TryGetValue( itemType, out referncedItemId );
		if( isChangedItem )
		{
			if( referncedItemId == itemId )
			{
				isChangingClothe = false;
				return;
			}

			changeingItemIds.Remove(itemType);
		}

		StartCoroutine(NowChanging( true, ()=> {
			ChangingStatus = false;
			if(!changeingItemIds.ContainsKey(itemType))
			{
				changeingItemIds.Add(itemType, itemId);
			}

			// Re-equipping a left or right item cancels a pending removal of that type; tmpValue
			// equals itemType because removals store the type as their value.
			if( itemType == 3 || itemType == 4 )
			{
				int tmpValue = 0;
				bool contain = SetOffItemTypes.TryGetValue( itemType, out tmpValue );
				if( contain )
				{
					SetOffItemTypes.Remove( tmpValue );
				}
			}

			StartCoroutine( checkChange( userAvatar.transform.localPosition, false) );
			isChangingClothe = false;
		} ) );
	}
	
	/// <summary>
	/// A type that is already pending removal is ignored. Otherwise the callback drops any pending
	/// pick for that type before recording the removal, so a type is never both picked and removed.
	/// </summary>
	public void SetOffAvatarItem( int itemType )
	{
		isChangingClothe = true;
        isChangingCharacter = false;
		if( ChangingStatus )
		{
			isChangingClothe = false;
			return;
		}

		int tmpValue = 0;
		bool contain = SetOffItemTypes.TryGetValue( itemType, out tmpValue );
		if( contain )
		{
			isChangingClothe = false;
			return;
		}

		StartCoroutine( NowChanging( true, ()=>{
			ChangingStatus = false;
			
			int referncedItemId = 0;
			bool isChangedItem = changeingItemIds.TryGetValue( itemType, out referncedItemId );
			if( isChangedItem )
			{
				changeingItemIds.Remove(itemType);
			}

			if(!SetOffItemTypes.ContainsKey(itemType))
			{
				SetOffItemTypes.Add(itemType, itemType);
			}

			StartCoroutine( checkChange( userAvatar.transform.localPosition, false) );
			isChangingClothe = false;
		} ) );
	}
	
	
	
	/// <summary>
	/// Flattens the pending picks and removals into lists, sends them, and clears both maps right
	/// away without waiting for the API result.
	/// </summary>
	public void CommitAvatarItem( int characterId )
	{

		List<int> itemIdList = new List<int>();
		foreach ( int itemId in this.changeingItemIds.Values )
		{
		    itemIdList.Add( itemId );
		}

	    List<int> OffItemIdList = new List<int>();
	    foreach(int Offitem in this.SetOffItemTypes.Values)
	    {
	        OffItemIdList.Add(Offitem);
	    }

	    CommitAvatarItem( userId, characterId, itemIdList, OffItemIdList );
		this.changeingItemIds.Clear();
		this.SetOffItemTypes.Clear();
	}

	public void CommitAvatarItem( int memberId, int characterId, List<int> itemIds, List<int> OffItemType )
	{
		
		// The item model applies the picks and removals and returns the changed item rows;
		// costumeItemids is then read at indices 1 to 4 as hair, clothe, left and right.
		List<U_AVATAR_ITEM> updAvatarItems = avatarItemModel.ChangeAvatarItems( memberId, characterId, itemIds.ToArray() ,OffItemType.ToArray());

		int[] newItemIds = avatarItemModel.costumeItemids;
		List<U_AVATAR> updAvatars = this.ChangeUserAvatarSet( memberId, characterId, newItemIds[1], newItemIds[2], newItemIds[3], newItemIds[4],OffItemType.ToArray() );
	    ChangeCostumeAPI CCAPI = new ChangeCostumeAPI( updAvatars, updAvatarItems, _onChangeCostumeAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "ChangeCostumeAPI",CCAPI );
		Singleton<MC_ApiMng>.getInstance.request( "ChangeCostumeAPI" );
	}

	private void _onChangeCostumeAPI( bool bConnect)
	{
		if( !bConnect ) return;
		OnResult();
	}
	private void _onGetUserAvatarAPI( bool bConnect)
	{
		if( !bConnect ) return;
	}
	private void _onGetUserAvatarItemAPI( bool bConnect )
	{
		if( !bConnect ) return;
		OnResult();
	}


	/// <summary>
	/// Closing turns on the tap guard and turns off the footer buttons, then plays Curtain_Close
	/// and waits for it plus one frame before the callback. Opening reverses the input blocking,
	/// plays Curtain_Open, plays the change voice and hides the curtain. The callback always runs
	/// last, after the animation has finished.
	/// </summary>
	public IEnumerator NowChanging( bool isChange, System.Action callback )
	{
		// Creates the curtain lazily when it is missing; CurtainObj is cached after the first
		// lookup of its "Curtain" child.
		if( nowChanging == null ) InitializeAnimation();
		changeAnimation = isChange;
		if (CurtainObj == null) {
			CurtainObj = nowChanging.transform.Find ("Curtain").gameObject;
		}
		if( isChange ){	
			if (TapGuardObj != null) {
				TapGuardObj.SetActive(true);
			}
			if (this.Footer != null) {
				Footer footer = this.Footer.GetComponent<Footer>();
				if(this.Footer != null)
				{
					footer.setButtonEnable(false);
				}
			}
			changeAnimation = true;
			nowChanging.SetActive( isChange );
			nowChanging.transform.localPosition = ChangingPos;
			CurtainObj.GetComponent<Animation>().Play( "Curtain_Close");
			while( CurtainObj.GetComponent<Animation>().isPlaying ){
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}else{
			if (TapGuardObj != null) {
				TapGuardObj.SetActive(false);
			}
			if (this.Footer != null) {
				Footer footer = this.Footer.GetComponent<Footer>();
				if(this.Footer != null)
				{
					footer.setButtonEnable(true);
				}
			}
			CurtainObj.GetComponent<Animation>().Play( "Curtain_Open");
			while( CurtainObj.GetComponent<Animation>().isPlaying ){
				yield return new WaitForEndOfFrame();
			}
			Singleton<MC_Sound>.getInstance.loadPlayCharaSE( "vo_costume_change" );
            // The costume-change pose plays only after item edits on the user's own avatar.
            if (!isChangingCharacter && !friendFlg)
            {
                changeCostumeAnimation();
            }
			nowChanging.SetActive( isChange );
		}
		callback();
	}

	public void StandView( bool isView )
	{
		GameObject stand = GameObject.Find("Stand");
		if (stand != null) {
			stand.SetActive (isView);
		}
	}

	public void InitializeAnimation()
	{
		this.InitializeAnimation( gameObject );
	}
		
	/// <summary>
	/// Loads "NowChanging.prefab" from the "uiparts" bundle only when no curtain exists yet, then
	/// re-parents, places and hides it. Every renderer found by setMaterial_Shader is moved to the
	/// "FG" sorting layer.
	/// </summary>
	public void InitializeAnimation( GameObject parent )
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		if( nowChanging == null )
		{
			GameObject nowChangingPrefab = assetBundle.LoadAsset<GameObject>(string.Format("{0}.prefab",NOW_CHANGING_OBJECT));
			nowChanging = Instantiate(nowChangingPrefab);
		}

		if( nowChanging == null ) return;
		nowChanging.transform.parent = GameObject.Find( "3DWorld_Costume" ).transform;
		nowChanging.transform.name = NOW_CHANGING_OBJECT;
		nowChanging.transform.localPosition = ChangingPos;
		nowChanging.transform.localScale = new Vector3( 0.5f, 0.7f, 0.5f );
		nowChanging.SetActive( false );
		MC_Master.setMaterial_Shader( nowChanging, 9, (go)=>{
			if( go.GetComponent<Renderer>() ){
				go.GetComponent<Renderer>().sortingLayerName = "FG";
			}
			return true;
		});
	}

	public void changeCostumeAnimation()
	{
		if( userAvatar != null ){
			userAvatar.GetComponent<MC_Avatar>().playAnim_fixed( MC_Avatar.E_ANIM.COSTUME_CHANGE, true, 0.0f );
		}
	}
	public void commitCharacterAnimation()
	{
		if( userAvatar != null ){
			userAvatar.GetComponent<MC_Avatar>().playAnim_fixed( MC_Avatar.E_ANIM.COSTUME_CHANGE2, true, 0.0f );
		}
	}

	/// <summary>
	/// Clears only the pending picks; pending removals are kept.
	/// </summary>
	public void resetChangeAvatarIds(){
		this.changeingItemIds.Clear();
	}

	public int[] getChanginItemIds()
	{
		List<int> changeingItemIdList = new List<int>();
		foreach ( int itemId in this.changeingItemIds.Values )
		{
			changeingItemIdList.Add( itemId );
		}

		return changeingItemIdList.ToArray();
	}

	public void CommitAvatarChara( int user_id, int avatar_Id )
	{
		this.ChangeUserAvatarSet( user_id , avatar_Id);
	}

	/// <summary>
	/// Builds the list for ChangeCharacterAPI: every active avatar row of the user is marked
	/// inactive, then the row whose ID is newId is marked active. The deactivations are added
	/// first, so the activation comes last in the list.
	/// </summary>
	public void ChangeUserAvatarSet( int user_id, int newId )
	{
		List<L_USER_AVATAR> lAvatar = new List<L_USER_AVATAR>();
		
		Dictionary<string, object>findDic = new Dictionary<string, object>();
		findDic.Add( "USER_ID", user_id );
		findDic.Add( "IS_ACTIVE", A_MODEL_TRUE );
		List<L_USER_AVATAR> lAvatarTmp = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>( findDic, MC_LocalData.E_CONDITION.AND );
		if( lAvatarTmp != null && lAvatarTmp.Count > 0 )
		{
			foreach( L_USER_AVATAR la in lAvatarTmp )
			{
				la.IS_ACTIVE = A_MODEL_FALSE;
				lAvatar.Add( la );
			}
		}
		
		Dictionary<string, object> newFindDic = new Dictionary<string, object>();
		newFindDic.Add( "USER_ID", user_id );
		newFindDic.Add( "ID", newId );
		List<L_USER_AVATAR> changedUserAvatar = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>( newFindDic, MC_LocalData.E_CONDITION.AND );
		if( changedUserAvatar != null && changedUserAvatar.Count > 0 )
		{
			foreach( L_USER_AVATAR la in changedUserAvatar )
			{
				la.IS_ACTIVE = AVATAR_STATUS_ACTIVE;
				lAvatar.Add( la );
			}
		}
		
		List<U_AVATAR> updUserAvatar = new List<U_AVATAR>();
		updUserAvatar = ConvertUserAvatarData( lAvatar );
		ChangeAvatarApi( updUserAvatar);
	}

    /// <summary>
    /// Builds an update row for each avatar of the character. A zero head or clothe id keeps the
    /// stored value. Left and right are also kept when the id is 0, unless that type is in
    /// OffItems, in which case they are set to 0. For example, OffItems [3] with leftId 0 clears
    /// LEFT_ID. AVATAR_COSTS is then recomputed from the resulting four ids.
    /// </summary>
    public List<U_AVATAR> ChangeUserAvatarSet( int userId, int characterId, int headId, int clotheId, int leftId, int rightId,int[] OffItems )
	{
		Dictionary<string, object>findDic = new Dictionary<string, object>();
		findDic.Add( "USER_ID", userId );
		findDic.Add( "CHARACTER_ID", characterId );
		List<L_USER_AVATAR> lAvatar = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>( findDic, MC_LocalData.E_CONDITION.AND );

		List<U_AVATAR> updUserAvatar = new List<U_AVATAR>();

	    bool flagLeft = false;
	    bool flagRight = false;
	    foreach (var i in OffItems)
	    {
	        if (i == avatarItemModel.AVATAR_ITEM_TYPE_LEFT)
	        {
	            flagLeft = true;
	        }
	        else if (i == avatarItemModel.AVATAR_ITEM_TYPE_RIGHT)
	        {
	            flagRight = true;
	        }
	    }

		if( lAvatar != null && lAvatar.Count > 0)
		{
			foreach( L_USER_AVATAR la in lAvatar )
			{
				U_AVATAR tempUserAvatar = new U_AVATAR();
				tempUserAvatar.ID = la.ID;
				tempUserAvatar.USER_ID = la.USER_ID;
				tempUserAvatar.AVATAR_ID = la.AVATAR_ID;
				tempUserAvatar.IS_ACTIVE = la.IS_ACTIVE;
				tempUserAvatar.AVATAR_COSTS = la.AVATAR_COSTS;
				tempUserAvatar.HAIR_ID = la.HAIR_ID;
				tempUserAvatar.CLOTHE_ID = la.CLOTHE_ID;
				tempUserAvatar.LEFT_ID = la.LEFT_ID;
				tempUserAvatar.RIGHT_ID = la.RIGHT_ID;
				tempUserAvatar.ENABLE = la.ENABLE;
				tempUserAvatar.INS_DATE = la.INS_DATE;
				tempUserAvatar.UPD_DATE = la.UPD_DATE;

            if (headId != 0)
				{
					tempUserAvatar.HAIR_ID = headId;
				}
				
				if (clotheId != 0)
				{
					tempUserAvatar.CLOTHE_ID = clotheId;
				}

                if (leftId != 0 || flagLeft)
				{
					tempUserAvatar.LEFT_ID = leftId;
				}

                if (rightId != 0 || flagRight)
				{
					tempUserAvatar.RIGHT_ID = rightId;
				}

				int cost = this.GetAvatarCost(tempUserAvatar.HAIR_ID, tempUserAvatar.CLOTHE_ID, tempUserAvatar.LEFT_ID, tempUserAvatar.RIGHT_ID );
				tempUserAvatar.AVATAR_COSTS = cost;
				updUserAvatar.Add( tempUserAvatar );
			}
		}

		return updUserAvatar;
	}

	/// <summary>
	/// Only non-zero ids are summed by the item model, and when all four are 0 the cost is 0
	/// without calling it.
	/// </summary>
	private int GetAvatarCost( int headId, int clotheId, int leftId, int rightId )
	{
		List<int> itemIds = new List<int>();
		if( headId != 0 )
		{
			itemIds.Add( headId );
		}

		if( clotheId != 0 )
		{
			itemIds.Add( clotheId );
		}

		if( leftId != 0 )
		{
			itemIds.Add( leftId );
		}
		
		if( rightId != 0 )
		{
			itemIds.Add( rightId );
		}

		int totalCost =0;
		if( itemIds.Count > 0 )
		{
			totalCost = avatarItemModel.GetAvatarItemCosts( itemIds.ToArray() );
		}

		return totalCost;
	}

	//キャラクターIDを指定しない場合は-1にする
	public List<L_USER_AVATAR> GetAvatarList( int characterId )
	{
		Dictionary<string, object> findDic = new Dictionary<string, object>();
		List<L_USER_AVATAR> lAvatar = null;
		findDic.Add( "USER_ID", this.userId );
		if( characterId > 0 )
		{
			findDic.Add( "CHARACTER_ID", characterId );
		}
		
		List<L_USER_AVATAR> lAvatarTmp = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>( findDic, MC_LocalData.E_CONDITION.AND );
		if( lAvatarTmp != null && lAvatarTmp.Count > 0 )
		{
			lAvatar = lAvatarTmp;
		}

		return lAvatar;
	}


	/// <summary>
	/// Copies the avatar fields for the API request; INS_DATE and UPD_DATE are not copied.
	/// </summary>
	private List<U_AVATAR> ConvertUserAvatarData( List<L_USER_AVATAR> lAvatar )
	{
		List<U_AVATAR> apiUserAvatarList = new List<U_AVATAR>();
		foreach( L_USER_AVATAR la in lAvatar )
		{
			U_AVATAR tempAvatar = new U_AVATAR();
			tempAvatar.ID = la.ID;
			tempAvatar.USER_ID = la.USER_ID;
			tempAvatar.AVATAR_ID = la.AVATAR_ID;
			tempAvatar.HAIR_ID = la.HAIR_ID;
			tempAvatar.CLOTHE_ID = la.CLOTHE_ID;
			tempAvatar.LEFT_ID = la.LEFT_ID;
			tempAvatar.RIGHT_ID = la.RIGHT_ID;
			tempAvatar.IS_ACTIVE = la.IS_ACTIVE;
			tempAvatar.AVATAR_COSTS = la.AVATAR_COSTS;
			tempAvatar.ENABLE = la.ENABLE;

			apiUserAvatarList.Add( tempAvatar );
		}

		return apiUserAvatarList;
	}

	private void ChangeAvatarApi( List<U_AVATAR> avatarList )
	{
		ChangeCharacterAPI CCAPI = new ChangeCharacterAPI( avatarList, _onChangeCharacterAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "ChangeCharacterAPI", CCAPI );
		Singleton<MC_ApiMng>.getInstance.request( "ChangeCharacterAPI" );
	}

	/// <summary>
	/// On success, refreshes the Home status and then requests the user's avatars again; that
	/// request's callback only checks the connection.
	/// </summary>
	private void _onChangeCharacterAPI( bool bConnect)
	{
		if( !bConnect ) return;
		Home home = GameObject.Find("Home").GetComponent<Home>();
		home.UpdateUserStatus();
 		GetUserAvatarAPI CCAPI = new GetUserAvatarAPI( _onGetUserAvatarAPI );
		Singleton<MC_ApiMng>.getInstance.createApi( "GetUserAvatarAPI", CCAPI );
		Singleton<MC_ApiMng>.getInstance.request( "GetUserAvatarAPI" );
	}

}
