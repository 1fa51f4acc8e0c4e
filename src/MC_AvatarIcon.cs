/*
 * Drives a UI Image that shows an icon sprite pulled from an asset bundle, plus helpers that add
 * or remove marker children on other objects and update local card and avatar data. Each setup
 * overload resolves a bundle record from game data and then takes one of two paths. It uses the
 * cached sprite from GX_Sprite when one exists. Otherwise it gets the bundle, either directly or
 * through an asynchronous API request, and _loadImage is the callback that finishes the job. While
 * loading, a spinner child may exist. ePhase moves to LOAD and then DRAW, and reaching DRAW stops
 * Update and removes the spinner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// --------------------------------------------------------------
// 衣装アイコン、アイテムアイコン用
// --------------------------------------------------------------
public class MC_AvatarIcon : MonoBehaviour
{
	/// <summary>
	/// Load progress of the icon; Awake and Start only initialise while it is still NONE, and
	/// Update stops working once it is DRAW.
	/// </summary>
	public enum E_STATE
	{
		NONE = 0,
		INIT = 1,
		LOAD = 2,
		DRAW = 3,
	};

	/// <summary>
	/// When true, Start creates the spinning loading child before the first setup finishes.
	/// </summary>
	public bool bLoading = true;

	public E_STATE ePhase = E_STATE.NONE;

	/// <summary>
	/// Angle counter stepped by Update while loading.
	/// </summary>
	private float fRotate = 0.0f;

	/// <summary>
	/// Loading spinner child; every path that reaches DRAW destroys it and clears this reference.
	/// </summary>
	GameObject goLoadIcon = null;

	private bool bGray = false;

	/// <summary>
	/// Sprite name inside the bundle; _loadImage loads "&lt;sName&gt;.png", and the cache key is
	/// sSpName + sName.
	/// </summary>
	public string sName = string.Empty;
	public string sPath = string.Empty;
	/// <summary>
	/// Lower-cased bundle name used as the prefix of the GX_Sprite cache key.
	/// </summary>
	public string sSpName = string.Empty;
	private Sprite spLoadIcon = null;

	void Awake( )
	{
		if( E_STATE.NONE != ePhase )
		{
			return;
		}

		ePhase = E_STATE.NONE;

		fRotate = 0.0f;

		// Makes sure an Image exists, because every later method calls GetComponent<Image>()
		// without a null check; it stays hidden until a sprite is assigned.
		if( false == GetComponent<Image>() )
		{
			gameObject.AddComponent<Image>( );
		}

		GetComponent<Image>().enabled = false;
	}

	void Start( )
	{
		if( E_STATE.NONE != ePhase )
		{
			return;
		}

		if( true == bLoading )
		{
			if( null == goLoadIcon )
			{
				goLoadIcon = GX_ugUtility.createImage( "Loading", gameObject, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "Card_Loading_LoadCircle.png" ) );
				goLoadIcon.transform.localScale = new Vector3( 0.5f, 0.5f, 1.0f );
			}
		}

		ePhase = E_STATE.INIT;
	}

	void OnDestroy( )
	{
	}

	/// <summary>
	/// Per frame while not yet drawn and a spinner exists, lowers fRotate by 5; starting from 0,
	/// the first frame gives -5, which the wrap branch turns into 365.
	/// </summary>
	void Update( )
	{
		if( E_STATE.DRAW == ePhase ||
			null == goLoadIcon )
		{
			return;
		}

		fRotate -= 5.0f;

		if( 0.0f >= fRotate )
		{
			fRotate = 360.0f - fRotate;
		}
	}

	// -------------------------------------------------------
	// ロードが終わった後の処理
	// -------------------------------------------------------
	private void _loadImage( string sKey, AssetBundle assetBundle )
	{
		Sprite Icon = null;

		if( null == assetBundle ||
			null == this )
		{
			return;
		}

		Icon = assetBundle.LoadAsset<Sprite>( string.Format( "{0}.png", sName ) );

		if( null != Icon )
		{
			// アバターブック用の処理
			if (transform.GetComponent<AvatarBoxItem>() != null)
			{
				if (transform.GetComponent<AvatarBoxItem>().ParentSceneName == "AvatarBook")
				{
					int id = int.Parse(sName.Replace("_Icon", string.Empty));
					if (id == transform.GetComponent<AvatarBoxItem>().ItemId)
					{
						// Caching under sSpName + sName lets a later setup with the same bundle
						// and name take the isLoadSprite shortcut with no bundle access.
						Singleton<GX_Sprite>.getInstance.add(sSpName + sName, Icon, GX_Sprite.E_LOAD_TYPE.GAME);
						GetComponent<Image>().sprite = Icon;
						GetComponent<Image>().enabled = true;
					}
					else
					{
						AssetBundle assetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
						GetComponent<Image>().sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "Card_Card_Box_Secret"));
						GetComponent<Image>().enabled = true;
					}
				}
				else
				{
					Singleton<GX_Sprite>.getInstance.add(sSpName + sName, Icon, GX_Sprite.E_LOAD_TYPE.GAME);
					GetComponent<Image>().sprite = Icon;
					GetComponent<Image>().enabled = true;
				}
			}
			else
			{
				Singleton<GX_Sprite>.getInstance.add(sSpName + sName, Icon, GX_Sprite.E_LOAD_TYPE.GAME);
				GetComponent<Image>().sprite = Icon;
				GetComponent<Image>().enabled = true;
			}
		}

		if( null != goLoadIcon )
		{
			Destroy( goLoadIcon );

			goLoadIcon = null;
		}

		ePhase = E_STATE.DRAW;

		// Clears any rotation left on this object so the finished icon is drawn upright.
		GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
	}

	/// <summary>
	/// Sets up an icon from a bundle key looked up directly in dicM_AssetBundleList2. Awake is
	/// called first so that an instance set up before Unity ran Awake still has a hidden Image.
	/// </summary>
	public void setup( string sPath, string sName )
	{
		M_ASSET_BUNDLE_LIST_2	lastData		= new M_ASSET_BUNDLE_LIST_2( );

		// 最初に初期化
		Awake( );

		// データセット用インスタンスが失われる現象が発生する為、念のためチェック
		try
		{
			lastData	= Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sPath];
		}
		catch
		{
		}
		
		if( string.Empty == lastData.ASSET_BUNDLE_PATH )
		{
			return;
		}
		// Hides the previous sprite so a reused icon never shows stale art while the new one
		// loads.
		GetComponent<Image>().sprite = null;
		GetComponent<Image>().enabled = false;

		//	情報セット
		this.sName		= sName;
		this.sPath		= lastData.ASSET_BUNDLE_PATH;
		this.sSpName	= lastData.ASSET_BUNDLE_NAME.ToLower( );

		//	スプライト利用可能かチェック
		if( true == Singleton<GX_Sprite>.getInstance.isLoadSprite( sSpName + this.sName ) )
		{
			if(  null == Singleton<GX_Sprite>.getInstance.getSprite( sSpName + this.sName, this.sName ) )
			{
				Debug.Log( sSpName + this.sName );
			}

			GetComponent<Image>().enabled = true;

			GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( sSpName+ this.sName, this.sName );

			GetComponent<Image>().color = new Color( GetComponent<Image>().color.r,
													GetComponent<Image>().color.g,
													GetComponent<Image>().color.b,
													255.0f );

			ePhase = E_STATE.DRAW;

			if( null != goLoadIcon )
			{
				Destroy( goLoadIcon );

				goLoadIcon = null;
			}

			return;
		}

		//	AssetBundleからとりあえず取ってくる
		ePhase = E_STATE.LOAD;

		if( false == Singleton<AssetBundleMng>.getInstance.isAssetBundle( sPath ) )
		{
			// The request is registered under "GetAssetBundleAPI_" + sName and calls _loadImage
			// when the bundle arrives; when the bundle is already held, _loadImage runs
			// synchronously instead.
			GetAssetBundleAPI	Api	= new GetAssetBundleAPI( lastData, _loadImage );

			Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + sName, Api );

			Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + sName );
		}
		else
		{
			_loadImage( sPath, Singleton<AssetBundleMng>.getInstance.getAssetBundle( sPath ) );
		}
	}

	// -------------------------------------------------------
	// 衣装などアバターデータをセットする
	public void setup( string sKey, string sName, string sSceneName )
	{
		// 最初に初期化
		Awake( );
		GetComponent<Image>().sprite = null;
		GetComponent<Image>().enabled = false;

		string sFolderPath;
		M_ASSET_BUNDLE_LIST_2	lastData;
		// The scene decides where the bundle record comes from. In the avatar book it comes from
		// the user's book entry. In the gacha scene, sName is the bundle key and sKey becomes the
		// sprite name. Elsewhere it comes from the master avatar item. The dictionary indexers
		// throw if a referenced bundle key is absent.
		if( SceneNames.AvatarBook == sSceneName )
		{
			// Avatar not yet in the user's book: it finishes as DRAW with the Image left disabled
			// and the spinner removed, so nothing is drawn.
			if( false == Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook.ContainsKey( sKey ) )
			{
				ePhase = E_STATE.DRAW;

				// ロード中のアイコンを消す
				if( null != goLoadIcon )
				{
					Destroy( goLoadIcon );
					goLoadIcon = null;
				}

				return;
			}

			L_USER_AVATAR_BOOK	LocalUserAvatarBook = Singleton<MC_GameData>.getInstance.dicL_UserAvatarBook[sKey];

			lastData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[LocalUserAvatarBook.ICON_ASSET_PATH.ToLower()];

			//	情報セット
			this.sName		= sName;
			this.sPath		= lastData.ASSET_BUNDLE_PATH;
			this.sSpName	= lastData.ASSET_BUNDLE_NAME.ToLower( );

			sFolderPath = LocalUserAvatarBook.ICON_ASSET_PATH.ToLower();
		}
		else if( SceneNames.Gacha == sSceneName )
		{
			lastData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sName];

			//	情報セット
			this.sName		= sKey;
			this.sPath		= lastData.ASSET_BUNDLE_PATH;
			this.sSpName	= lastData.ASSET_BUNDLE_NAME.ToLower( );

			sFolderPath = sName;
		}
		else
		{
			// Unknown item: it returns with the Image disabled and leaves phase and spinner
			// unchanged.
			if( false == Singleton<MC_GameData>.getInstance.dicM_AvatarItem.ContainsKey( sKey ) )
			{
				return;
			}

			M_AVATAR_ITEM	MasterDataAvatarItem = Singleton<MC_GameData>.getInstance.dicM_AvatarItem[sKey];

			lastData = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[MasterDataAvatarItem.ICON_ASSET_PATH.ToLower()];

			//	情報セット
			this.sName		= sName;
			this.sPath		= lastData.ASSET_BUNDLE_PATH;
			this.sSpName	= lastData.ASSET_BUNDLE_NAME.ToLower( );

			sFolderPath = MasterDataAvatarItem.ICON_ASSET_PATH.ToLower();
		}

		//	スプライト利用可能かチェック
		if( true == Singleton<GX_Sprite>.getInstance.isLoadSprite( sSpName + this.sName ) )
		{
			if(  null == Singleton<GX_Sprite>.getInstance.getSprite( sSpName+ this.sName, this.sName ) )
			{
				Debug.Log( sSpName + this.sName );
			}

			GetComponent<Image>().enabled = true;

			GetComponent<Image>().sprite = Singleton<GX_Sprite>.getInstance.getSprite( sSpName+ this.sName, this.sName );

			GetComponent<Image>().color = new Color( GetComponent<Image>().color.r,
													GetComponent<Image>().color.g,
													GetComponent<Image>().color.b,
													255.0f );

			ePhase = E_STATE.DRAW;

			// ロード中のアイコンを消す
			if( null != goLoadIcon )
			{
				Destroy( goLoadIcon );

				goLoadIcon = null;
			}

			return;
		}

		//	AssetBundleからとりあえず取ってくる
		ePhase = E_STATE.LOAD;

		// Here the request name and the loaded-bundle test use the lower-cased bundle name rather
		// than the sprite name, so icons that share a bundle share one request key.
		if( false == Singleton<AssetBundleMng>.getInstance.isAssetBundle( sSpName ) )
		{
			GetAssetBundleAPI	Api	= new GetAssetBundleAPI( lastData, _loadImage );

			// アセットロード要求
			Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + sSpName, Api );

			Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + sSpName );
		}
		else
		{
			_loadImage( sFolderPath, Singleton<AssetBundleMng>.getInstance.getAssetBundle( sFolderPath ) );
		}
	}

	/// <summary>
	/// Sets RGB to half grey or full white and keeps the current alpha, so any other tint on the
	/// Image is replaced either way.
	/// </summary>
	public void setGrayout(bool bGray)
	{
		this.bGray = bGray;
		if (this.bGray)
		{
			GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, GetComponent<Image>().color.a);
		}
		else
		{
			GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, GetComponent<Image>().color.a);
		}
	}

	public bool isGrayout()
	{
		return this.bGray;
	}

	/// <summary>
	/// Marker helpers work on the given target, not on this object, and find their child by name
	/// ("New", "Favorite", "Checked"); unsetting destroys that child if present.
	/// </summary>
	public void SetNewMark(GameObject target, Sprite newMark, bool isNew)
	{
		if (isNew)
		{
			setIcon(target, "New", newMark, 0);
		}
		else
		{
			unsetIcon(target, "New");
		}
	}

	public void SetFavoriteMark(GameObject target, Sprite favoriteMark, bool isFavorite)
	{
		if (isFavorite)
		{
			setIcon(target, "Favorite", favoriteMark, 0);
		}
		else
		{
			unsetIcon(target, "Favorite");
		}
	}

	public void UnsetNewCard(UserCard cardData)
	{
		UnsetNewCard(cardData.Id);
	}

	/// <summary>
	/// Loads every local L_CARD row, clears IS_NEW on the first row whose ID matches, and saves the
	/// whole list back, even when no row matched.
	/// </summary>
	public void UnsetNewCard(int id)
	{
		List<L_CARD> cards = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);

		for (int i = 0; i < cards.Count; i++)
		{
			if (cards[i].ID == id)
			{
				cards[i].IS_NEW = 0;
				break;
			}
		}

		Singleton<MC_LocalData>.getInstance.saveData<L_CARD>(cards);
	}

	// 指定されたカードナンバーにチェックマークと順番をつける
	public void SetCheckedMark(GameObject target, Sprite checkMark, int index, bool isChecked)
	{
		if (isChecked)
		{
			setIcon(target, "Checked", checkMark, index);
		}
		else
		{
			unsetIcon(target, "Checked");
		}
	}

	// チェックマーク（順番含む）を一旦消してもう一度付け直す
	public void resetCheckedMark(GameObject target, Sprite checkMark, int index)
	{
		unsetIcon(target, "Checked");
		GameObject Mark = new GameObject("Checked");
		Mark.AddComponent<RectTransform>();
		Mark.layer = target.layer;
		Mark.transform.SetParent(target.transform);
		Mark.transform.localScale = Vector3.one;
		Mark.transform.localPosition = Vector3.zero;
		Mark.GetComponent<RectTransform>().sizeDelta = target.GetComponent<RectTransform>().sizeDelta;
		Image image = Mark.AddComponent<Image>();
		image.sprite = checkMark;
		GameObject text = new GameObject("Text");
		text.AddComponent<Text>();
		text.transform.SetParent(Mark.transform);
		text.transform.localScale = Vector3.one;
		text.transform.localPosition = new Vector3(-39f, -57f, 0f);
		text.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
		text.GetComponent<Text>().fontSize = 18;
		text.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
		text.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		text.GetComponent<Text>().color = Color.white;
		text.GetComponent<Text>().text = (index + 1).ToString();
	}

	/// <summary>
	/// Finds the named child of target or creates it, lays it out by name and assigns the sprite,
	/// returning that sprite. Only newly created children get the target's layer, the parent link
	/// and unit scale; names not in the switch keep their current position and size.
	/// </summary>
	private Sprite setIcon(GameObject target, string name, Sprite sprite, int index)
	{
		Image iconImage = null;
		GameObject icon = null;
		bool existsIcon = false;

		if (target.transform.Find(name) == null)
		{
			icon = new GameObject(name);
			icon.AddComponent<RectTransform>();
		}
		else
		{
			icon = target.transform.Find(name).gameObject;
			existsIcon = true;
		}

		if (icon != null)
		{
			if (!existsIcon)
			{
				icon.layer = target.layer;
				icon.transform.SetParent(target.transform);
				icon.transform.localScale = Vector3.one;
			}

			switch (name)
			{
				case "Checked":
					icon.transform.localPosition = Vector3.zero;
					// This target-sized rect is then overwritten by the 108x144 set through the
					// Image, since the Image lives on the same object.
					icon.GetComponent<RectTransform>().sizeDelta = target.GetComponent<RectTransform>().sizeDelta;
					GameObject text = null;

					if (!existsIcon)
					{
						text = new GameObject("Text");
						text.AddComponent<Text>();
						text.transform.SetParent(icon.transform);
						text.transform.localScale = Vector3.one;
						text.transform.localPosition = new Vector3(-39f, -57f, 0f);
					}
					else
					{
						// Reusing an existing "Checked" child assumes it already has a "Text"
						// child, as created below.
						text = icon.transform.Find("Text").gameObject;
					}

					text.GetComponent<RectTransform>().sizeDelta = new Vector2(30, 30);
					text.GetComponent<Text>().fontSize = 18;
					text.GetComponent<Text>().font = (Font)SingletonMono<ResourceMng>.getInstance.getResource("Font");
					text.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
					text.GetComponent<Text>().color = Color.white;
					text.GetComponent<Text>().text = (index + 1).ToString();
					iconImage = icon.GetComponent<Image>();

					if (iconImage == null)
					{
						iconImage = icon.AddComponent<Image>();
					}

					iconImage.GetComponent<RectTransform>().sizeDelta = new Vector2(108, 144);
					break;

				case "Favorite":
					icon.transform.localPosition = new Vector3(-30f, 48f, 0f);
					icon.GetComponent<RectTransform>().sizeDelta = new Vector2(48f, 48f);
					break;

				case "New":
					icon.transform.localPosition = new Vector3(24f, 59.5f, 0f);
					icon.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 25f);
					break;

				case "UsedInDeck":
					icon.transform.localPosition = new Vector3(24f, 59.5f, 0f);
					icon.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 25f);
					break;

				case "SelectUsedInDeck":
					icon.transform.localPosition = new Vector3(24f, 59.5f, 0f);
					icon.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 25f);
					break;
			}

			iconImage = icon.GetComponent<Image>();

			if (iconImage == null)
			{
				iconImage = icon.AddComponent<Image>();
			}

			iconImage.sprite = sprite;
		}

		if (iconImage != null)
		{
			return iconImage.sprite;
		}

		return null;
	}

	private void unsetIcon(GameObject target, string name)
	{
		if (target.transform.Find(name) != null)
		{
			GameObject icon = target.transform.Find(name).gameObject;
			if (icon != null)
			{
				Destroy(icon);
			}
		}
	}

	// キャラクターのアイコンをセットする
	public int SetCharacterIcon(int itemType, int itemId)
	{
		GameObject icon = transform.Find("Character").gameObject;
		AssetBundle assetBundle_uiparts = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		Sprite sprite = null;

		List<L_USER_AVATAR> avatars = new List<L_USER_AVATAR>();
		Dictionary<string, object> additional = new Dictionary<string, object>();

		int ret = 0;
		switch (itemType)
		{
			case 1:		// 髪型
			{
				additional.Add("HAIR_ID", itemId);
			}
			break;

			case 2:		// 上着
			{
				additional.Add("CLOTHE_ID", itemId);
			}
			break;

			case 3:		// 左手持ち
			{
				additional.Add("LEFT_ID", itemId);
			}
			break;

			case 4:		// 右手持ち
			{
				additional.Add("RIGHT_ID", itemId);
			}
			break;
		}


		avatars = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(additional, MC_LocalData.E_CONDITION.AND);
		if (avatars != null)
		{
			if (avatars.Count > 0)
			{
				switch (avatars[0].AVATAR_ID)
				{
					case 10001:
						ret = 1;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_miku"));
						break;

					case 10002:
						ret = 2;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_rin"));
						break;

					case 10003:
						ret = 3;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_len"));
						break;

					case 10004:
						ret = 4;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_luka"));
						break;

					case 10005:
						ret = 5;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_kaito"));
						break;

					case 10006:
						ret = 6;
						sprite = assetBundle_uiparts.LoadAsset<Sprite>(string.Format("{0}.png", "icon_meiko"));

						break;
				}
			}
			else
			{
				icon.SetActive(false);
			}
		}
		else
		{
			icon.SetActive(false);
		}

		icon.GetComponent<Image>().sprite = sprite;

		return ret;
	}
}
