/*
 * Builds a layered 2D avatar from SpriteRenderer parts and fills those parts with sprites from
 * asset bundles, both for the player's own avatar and for a friend's. On Awake, one coroutine per
 * body part finds or creates that part's child object and copies its renderers into this
 * component's fields. Those fields are then packed into arrays whose order matches the rows of the
 * Asset*Data name tables. Public entry points fetch records from AvatarModel and AvatarItemModel,
 * chain the loaders, and report completion through isEnd and isFriendEnd. The commit methods send
 * changes through the same models.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;

public class AvatarComponent : ArcMonoBehaviour
{
	#region Avatarパーツ定義
	/// <summary>
	/// Item type numbers in the records map onto these values starting at 1: Hair is 1, Clothe 2,
	/// left 3 and right 4. SetFriendAvatarItems walks 1 through 4 in this order. SetAvatarItems
	/// casts AVATARITEMTYPE straight to this enum, so a type outside 1 to 4 matches no case and is
	/// skipped.
	/// </summary>
	enum AvatarParts
	{
		Hair = 1,
		Clothe,
		left,	// アイテム左
		right,	// アイテム右
	}
	#endregion

	#region 定数
	// アバターコンポイネントが使用する定数群です

	// Avatarパーツ最大数
	private const int AvatarPartsMax = 4;

	// アバターコンポーネント用 FALSE
	private const int AVATAR_COMPONENT_FALSE = 0;
	// アバターコンポーネント用 TRUE
	private const int AVATAR_COMPPONENT_TRUE = 1;
	// アバター タイプ/アイテム左
	private const int AVATAR_TYPE_LEFT = 3;
	// アバター タイプ/アイテム右
	private const int AVATAR_TYPE_RIGHT = 4;
	#endregion


	#region インスペクタ指定
	// アバターの力・素早さ・スタミナ等ステータス情報です
	public BrireFen.WebApi.L_USER_AVATAR activeAvatar;

	// 着替え用API
	public ChangeCostumeAPIController changeCostumeAPIController;

	#endregion

	#region 内部変数

	// メンバーID
	private int userId = 0;
	private bool isError = false;

	// パーツ判定変数
	private bool isHead;
	private bool isBody;
	private bool isLeft;
	private bool isRight;

	/// <summary>
	/// Counts the parts loaded by SetFriendAvatarItem, one per call; only the start of
	/// SetAvatarItems resets it to 0.
	/// </summary>
	private int avatarPartsNum;

	// アバター取得用クラス
	private AvatarModel avatarModel;
	private AvatarItemModel avatarItemModel;
	/// <summary>
	/// Filled by onShortTap on the first tap in MyRoom and reused on later taps.
	/// </summary>
	private AvatarActionHome avatarActionHome;

	#endregion

	#region 外部公開用インスタンス
    // 通信結果時の処理
	public System.Action OnResult;
	#endregion

	// 顔アバターパーツ定義
    public SpriteRenderer Base_Head;
	public SpriteRenderer Base_Head_Outline;

	public SpriteRenderer Hair_Front;
	public SpriteRenderer Hair_Front_Outline;

	public SpriteRenderer Hair_Front_Side;
	public SpriteRenderer Hair_Front_Side_Outline;

	public SpriteRenderer Hair_Back;
	public SpriteRenderer Hair_Back_Outline;

	public SpriteRenderer Wear_Hat;
	public SpriteRenderer Wear_Hat_Outline;

	public SpriteRenderer Wear_Hat_Back;
	public SpriteRenderer Wear_Hat_Back_Outline;

	public SpriteRenderer Hair_Long;
	public SpriteRenderer Hair_Long_Outline;

	public SpriteRenderer Hair_TwinTail_L;
	public SpriteRenderer Hair_TwinTail_L_Outline;

	public SpriteRenderer Hair_TwinTail_R;
	public SpriteRenderer Hair_TwinTail_R_Outline;

	public SpriteRenderer BodyLower_Away;
	public SpriteRenderer BodyLower_Away_Outline;

	public SpriteRenderer BodyLower_Near;
	public SpriteRenderer BodyLower_Near_Outline;

	public SpriteRenderer Wear_Lower_Side;
	public SpriteRenderer Wear_Lower_Side_Outline;

	public SpriteRenderer LegLB;
	public SpriteRenderer LegLB_Outline;

	public SpriteRenderer LegLT;
	public SpriteRenderer LegLT_Outline;

	public SpriteRenderer LegRB;
	public SpriteRenderer LegRB_Outline;

	public SpriteRenderer LegRT;
	public SpriteRenderer LegRT_Outline;

	public SpriteRenderer BodyUpper;

	public SpriteRenderer Wear_Collar;
	public SpriteRenderer Wear_Collar_Outline;

	public SpriteRenderer Wear_Collar_Back;
	public SpriteRenderer Wear_Collar_Back_Outline;

	public SpriteRenderer BodyUpper_Outline;

	public SpriteRenderer ArmLB;
	public SpriteRenderer ArmLB_Outline;

	public SpriteRenderer HandL;
	public SpriteRenderer HandL_Outline;

	public SpriteRenderer ArmLT;
	public SpriteRenderer ArmLT_Outline;

	public SpriteRenderer ArmRB;
	public SpriteRenderer ArmRB_Outline;

	public SpriteRenderer HandR;
	public SpriteRenderer HandR_Outline;

	public SpriteRenderer ArmRT;
	public SpriteRenderer ArmRT_Outline;

	public SpriteRenderer Wear_Cloak;
	public SpriteRenderer Wear_Cloak_Outline;

	public SpriteRenderer Wear_Muffler;
	public SpriteRenderer Wear_Muffler_Outline;

	public SpriteRenderer Item_L;
	public SpriteRenderer Item_L_Outline;

	public SpriteRenderer Item_R;
	public SpriteRenderer Item_R_Outline;

	public SpriteRenderer Face_EyeBrow_Normal;
	public SpriteRenderer Face_EyeBrow_Kiri;
	public SpriteRenderer Face_EyeBrow_Shobon;

	public SpriteRenderer Face_Eye_Normal;
	public SpriteRenderer Face_Eye_Close;
	public SpriteRenderer Face_Eye_Kyaa;
	public SpriteRenderer Face_Eye_Kyoton;
	public SpriteRenderer Face_Eye_NikoNiko;
	public SpriteRenderer Face_Eye_Oko;


	public SpriteRenderer Face_Mouth_Open;
	public SpriteRenderer Face_Mouth_Nikkori;
	public SpriteRenderer Face_Mouth_Anguri;
	public SpriteRenderer Face_Mouth_Oko;
	public SpriteRenderer Face_Mouth_Pokaan;

	/// <summary>
	/// Renderer groups built in Awake from the fields above. Each array keeps the same order as the
	/// rows of its Asset*Data table, because the loaders pair slot d of an array with the sprite
	/// name in row d, column 1 of the table. A new part must go at the same position in both.
	/// </summary>
	SpriteRenderer[] AssetFaceObject;
	SpriteRenderer[] AssetBodyObject;
	SpriteRenderer[] AssetHeadObject;
	SpriteRenderer[] AssetItemLObject;
	SpriteRenderer[] AssetItemRObject;


	/// <summary>
	/// Each is set by the matching Set*Comp coroutine from the child object it finds or creates,
	/// and its renderer fields are the source of the SpriteRenderer fields above.
	/// </summary>
	public AvatarArmLComponent         armLComp       ;
	public AvatarArmRComponent         armRComp       ;

	public AvatarMufflerComponent      mufflerComp    ;
	public AvatarHeadComponent         headComp       ;
	public AvatarCloakComponent        cloakComp      ;
	public AvatarUpperGraphicsComponent upperGraphicsComp;
	public AvatarLowerGraphicsComponent lowerGraphicsComp;
	public AvatarLegLComponent         legLComp       ;
	public AvatarLegRComponent         legRComp       ;

	/// <summary>
	/// Prefab or scene references for each part. When a part's child is not found, its Set*Comp
	/// coroutine replaces the field with a new copy. upperPartsObj, bodyUpperObj and lowerPartsObj
	/// act as the parents of those copies.
	/// </summary>
	public GameObject					upperPartsObj  ;
	public GameObject                   armLObj        ;
	public GameObject                   armRObj        ;
	public GameObject                   mufflerObj     ;
	public GameObject                   headObj        ;
	public GameObject                   cloakObj       ;
	public GameObject                   bodyUpperObj     ;
	public GameObject                   upperGraphicsObj ;
	public GameObject                   lowerPartsObj  ;
	public GameObject                   lowerGraphicsObj ;
	public GameObject                   legLObj        ;
	public GameObject                   legRObj        ;


	//顔絵処理　終了判定
	bool isEnd = true;
	/// <summary>
	/// isEnd tracks builds of the player's own avatar and isFriendEnd tracks friend builds. Both
	/// start true, turn false when a build begins, and turn true again in its final callback;
	/// GetIsChange and GetIsChangeFriend report them.
	/// </summary>
	bool isFriendEnd = true;


	// 各ファイルData
	//  string:OriginalName  string:ChangeName
	//  OriginalName : /_a_/_a_clut/a_A_00_6_Hair_01.tga
	//  ChangeName : Hair_Front
	string[,] AssetHeadData = new string[,] {
		{ string.Empty, "Base_Head" },
		{ string.Empty, "Base_Head_Outline" },
		{ string.Empty, "Hair_Front" },
		{ string.Empty, "Hair_Front_Outline" },
		{ string.Empty, "Hair_Front_Side" },
		{ string.Empty, "Hair_Front_Side_Outline" },
		{ string.Empty, "Hair_Back" },
		{ string.Empty, "Hair_Back_Outline" },
		{ string.Empty, "Wear_Hat" },
		{ string.Empty, "Wear_Hat_Outline" },
		{ string.Empty, "Wear_Hat_Back" },
		{ string.Empty, "Wear_Hat_Back_Outline" },
		{ string.Empty, "Hair_Long" },
		{ string.Empty, "Hair_Long_Outline" },
		{ string.Empty, "Hair_TwinTail_L" },
		{ string.Empty, "Hair_TwinTail_L_Outline" },
		{ string.Empty, "Hair_TwinTail_R" },
		{ string.Empty, "Hair_TwinTail_R_Outline" },

	};

	// 上半身、下半身、スカートのパーツ
	string[,] AssetBodyData = new string[,] {
		{ string.Empty, "BodyLower_Away" },
		{ string.Empty, "BodyLower_Away_Outline" },
		{ string.Empty, "BodyLower_Near" },
		{ string.Empty, "BodyLower_Near_Outline" },
		{ string.Empty, "Wear_Lower_Side" },
		{ string.Empty, "Wear_Lower_Side_Outline" },
		{ string.Empty, "LegLB" },
		{ string.Empty, "LegLB_Outline" },
		{ string.Empty, "LegLT" },
		{ string.Empty, "LegLT_Outline" },
		{ string.Empty, "LegRB" },
		{ string.Empty, "LegRB_Outline" },
		{ string.Empty, "LegRT" },
		{ string.Empty, "LegRT_Outline" },
		{ string.Empty, "BodyUpper" },
		{ string.Empty, "Wear_Collar" },
		{ string.Empty, "Wear_Collar_Outline" },
		{ string.Empty, "Wear_Collar_Back" },
		{ string.Empty, "Wear_Collar_Back_Outline" },
		{ string.Empty, "BodyUpper_Outline" },
		{ string.Empty, "ArmLB" },
		{ string.Empty, "ArmLB_Outline" },
		{ string.Empty, "HandL" },
		{ string.Empty, "HandL_Outline" },
		{ string.Empty, "ArmLT" },
		{ string.Empty, "ArmLT_Outline" },
		{ string.Empty, "ArmRB" },
		{ string.Empty, "ArmRB_Outline" },
		{ string.Empty, "HandR" },
		{ string.Empty, "HandR_Outline" },
		{ string.Empty, "ArmRT" },
		{ string.Empty, "ArmRT_Outline" },
		{ string.Empty, "Wear_Cloak" },
		{ string.Empty, "Wear_Cloak_Outline" },
		{ string.Empty, "Wear_Muffler" },
		{ string.Empty, "Wear_Muffler_Outline" },
	};

	/// <summary>
	/// The hand item tables have two rows each, a sprite and its outline. UnSetAvatarItem takes
	/// only their row count to decide how many slots of AssetItemLObject or AssetItemRObject to
	/// clear.
	/// </summary>
	string[,] AssetItemLData = new string[,] {
		{ string.Empty, "Item_L" },
		{ string.Empty, "Item_L_Outline" },
	};

	string[,] AssetItemRData = new string[,] {
		{ string.Empty, "Item_R" },
		{ string.Empty, "Item_R_Outline" },
	};

	/// <summary>
	/// Fourteen face sprite names in the same order as AssetFaceObject. SetAvatarFace looks each
	/// name up among the face bundle's sprites, so a name missing from the bundle leaves that
	/// renderer empty.
	/// </summary>
	string[,] AssetFaceData = new string[,] {
		{ string.Empty, "Face_EyeBrow_Normal" },
		{ string.Empty, "Face_EyeBrow_Kiri" },
		{ string.Empty, "Face_EyeBrow_Shobon" },
		{ string.Empty, "Face_Eye_Normal" },
		{ string.Empty, "Face_Eye_Close" },
		{ string.Empty, "Face_Eye_Kyaa" },
		{ string.Empty, "Face_Eye_Kyoton" },
		{ string.Empty, "Face_Eye_NikoNiko" },
		{ string.Empty, "Face_Eye_Oko" },
		{ string.Empty, "Face_Mouth_Open" },
		{ string.Empty, "Face_Mouth_Nikkori" },
		{ string.Empty, "Face_Mouth_Anguri" },
		{ string.Empty, "Face_Mouth_Oko" },
		{ string.Empty, "Face_Mouth_Pokaan" },
	};

	/// <summary>
	/// Each holds the Object array from the latest LoadAll call only between the load and the name
	/// mapping, and its loader sets it back to null afterwards.
	/// </summary>
	Object[] FaceAssets;
	Object[] HeadAssets;
	Object[] BodyAssets;

	private string animationPath = "UAvatar/Avatar";

	/// <summary>
	/// Finds the child named ArmL or, if there is none, copies the armLObj prefab, parents it to
	/// upperPartsObj and places it at a fixed local offset with unit scale. It then takes the left
	/// arm, hand and item renderers from that object's AvatarArmLComponent. The other Set*Comp
	/// coroutines follow the same find-or-create pattern.
	/// </summary>
	public IEnumerator SetArmLComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "ArmL");

		if (Obj == null)
		{
			armLObj = (GameObject)Instantiate(armLObj, upperPartsObj);

			// The loop yields only while the field is still null. When the copy exists at once,
			// the coroutine never yields and finishes inside the StartCoroutine call in Awake.
			while (armLObj == null)
			{
				yield return(0);
			}

			// Setting the parent and then the local position fixes the arm at (0.041, 0.015, 35)
			// relative to upperPartsObj, whatever transform the copy started with.
			armLObj.transform.parent = upperPartsObj.transform;
			armLObj.transform.localPosition = new Vector3(0.041f, 0.015f, 35f);
			armLObj.transform.localScale = Vector3.one;
		}
		else
		{
			armLObj = Obj;
		}

		// The object found or created must carry AvatarArmLComponent; otherwise armLComp is null
		// and the reads below fail.
		armLComp = armLObj.GetComponent<AvatarArmLComponent>();

		//コンポーネント取得
		ArmLB          = armLComp.ArmLB;
		ArmLB_Outline  = armLComp.ArmLB_Outline;
		HandL          = armLComp.HandL;
		HandL_Outline  = armLComp.HandL_Outline;
		ArmLT          = armLComp.ArmLT;
		ArmLT_Outline  = armLComp.ArmLT_Outline;
		Item_L         = armLComp.Item_L;
		Item_L_Outline = armLComp.Item_L_Outline;
	}

	/// <summary>
	/// Mirror of SetArmLComp for the child named ArmR. A new copy goes to (-0.041, 0.011, -15), and
	/// the method takes the right arm, hand and item renderers.
	/// </summary>
	public IEnumerator SetArmRComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "ArmR");

		if (Obj == null)
		{
			armRObj = (GameObject)Instantiate(armRObj, upperPartsObj);

			while (armRObj == null)
			{
				yield return(0);
			}

			armRObj.transform.parent = upperPartsObj.transform;
			armRObj.transform.localPosition = new Vector3(-0.041f, 0.011f, -15f);
			armRObj.transform.localScale = Vector3.one;
		}
		else
		{
			armRObj = Obj;
		}

		armRComp = armRObj.GetComponent<AvatarArmRComponent>();

		//コンポーネント取得
		ArmRB          = armRComp.ArmRB;
		ArmRB_Outline  = armRComp.ArmRB_Outline;
		HandR          = armRComp.HandR;
		HandR_Outline  = armRComp.HandR_Outline;
		ArmRT          = armRComp.ArmRT;
		ArmRT_Outline  = armRComp.ArmRT_Outline;
		Item_R         = armRComp.Item_R;
		Item_R_Outline = armRComp.Item_R_Outline;
	}

	/// <summary>
	/// Same find-or-create pattern for the Muffler child at (-0.029, 0.022, 20) under
	/// upperPartsObj. It supplies only the muffler sprite and its outline.
	/// </summary>
	public IEnumerator SetMufflerComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "Muffler");

		if (Obj == null)
		{
			mufflerObj = (GameObject)Instantiate(mufflerObj, upperPartsObj);

			while (mufflerObj == null)
			{
				yield return(0);
			}

			mufflerObj.transform.parent        = upperPartsObj.transform;
			mufflerObj.transform.localPosition = new Vector3(-0.029f, 0.022f, 20f);
			mufflerObj.transform.localScale    = Vector3.one;
		}
		else
		{
			mufflerObj = Obj;
		}

		mufflerComp = mufflerObj.GetComponent<AvatarMufflerComponent>();

		//コンポーネント取得
		Wear_Muffler         = mufflerComp.Wear_Muffler;
		Wear_Muffler_Outline = mufflerComp.Wear_Muffler_Outline;
	}

	/// <summary>
	/// Same pattern for the Head child at (0, 0.049, -6). This one part supplies both the 18 hair
	/// and hat renderers and the 14 face expression renderers, so AssetHeadObject and
	/// AssetFaceObject both depend on it.
	/// </summary>
	public IEnumerator SetHeadComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "Head");

		if (Obj == null)
		{
			headObj = (GameObject)Instantiate(headObj, upperPartsObj);

			while (headObj == null)
			{
				yield return(0);
			}

			headObj.transform.parent        = upperPartsObj.transform;
			headObj.transform.localPosition = new Vector3(0f, 0.049f, -6f);
			headObj.transform.localScale    = Vector3.one;
		}
		else
		{
			headObj = Obj;
		}

		headComp = headObj.GetComponent<AvatarHeadComponent>();

		//コンポーネント取得
		Base_Head                = headComp.Base_Head;
		Base_Head_Outline        = headComp.Base_Head_Outline;
		Hair_Front               = headComp.Hair_Front;
		Hair_Front_Outline       = headComp.Hair_Front_Outline;
		Hair_Front_Side          = headComp.Hair_Front_Side;
		Hair_Front_Side_Outline  = headComp.Hair_Front_Side_Outline;
		Hair_Back                = headComp.Hair_Back;
		Hair_Back_Outline        = headComp.Hair_Back_Outline;
		Wear_Hat                 = headComp.Wear_Hat;
		Wear_Hat_Outline         = headComp.Wear_Hat_Outline;
		Wear_Hat_Back            = headComp.Wear_Hat_Back;
		Wear_Hat_Back_Outline    = headComp.Wear_Hat_Back_Outline;
		Hair_Long                = headComp.Hair_Long;
		Hair_Long_Outline        = headComp.Hair_Long_Outline;
		Hair_TwinTail_L          = headComp.Hair_TwinTail_L;
		Hair_TwinTail_L_Outline  = headComp.Hair_TwinTail_L_Outline;
		Hair_TwinTail_R          = headComp.Hair_TwinTail_R;
		Hair_TwinTail_R_Outline  = headComp.Hair_TwinTail_R_Outline;
		Face_EyeBrow_Normal      = headComp.Face_EyeBrow_Normal;
		Face_EyeBrow_Kiri        = headComp.Face_EyeBrow_Kiri;
		Face_EyeBrow_Shobon      = headComp.Face_EyeBrow_Shobon;
		Face_Eye_Normal          = headComp.Face_Eye_Normal;
		Face_Eye_Close           = headComp.Face_Eye_Close;
		Face_Eye_Kyaa            = headComp.Face_Eye_Kyaa;
		Face_Eye_Kyoton          = headComp.Face_Eye_Kyoton;
		Face_Eye_NikoNiko        = headComp.Face_Eye_NikoNiko;
		Face_Eye_Oko             = headComp.Face_Eye_Oko;
		Face_Mouth_Open          = headComp.Face_Mouth_Open;
		Face_Mouth_Nikkori       = headComp.Face_Mouth_Nikkori;
		Face_Mouth_Anguri        = headComp.Face_Mouth_Anguri;
		Face_Mouth_Oko           = headComp.Face_Mouth_Oko;
		Face_Mouth_Pokaan        = headComp.Face_Mouth_Pokaan;
	}

	/// <summary>
	/// Same pattern for the Cloak child, placed at (0, 0, 40) under upperPartsObj, supplying the
	/// cloak sprite and outline.
	/// </summary>
	public IEnumerator SetCloakComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "Cloak");

		if (Obj == null)
		{
			cloakObj = (GameObject)Instantiate(cloakObj, upperPartsObj);

			while (cloakObj == null)
			{
				yield return(0);
			}

			cloakObj.transform.parent        = upperPartsObj.transform;
			cloakObj.transform.localPosition = new Vector3(0, 0, 40f);
			cloakObj.transform.localScale    = Vector3.one;
		}
		else
		{
			cloakObj = Obj;
		}

		cloakComp = cloakObj.GetComponent<AvatarCloakComponent>();

		//コンポーネント取得
		Wear_Cloak         = cloakComp.Wear_Cloak;
		Wear_Cloak_Outline = cloakComp.Wear_Cloak_Outline;
	}

	/// <summary>
	/// Searches for a descendant named Collar rather than for the part itself and, when it is
	/// found, takes the Collar object's parent as upperGraphicsObj. The Collar object must
	/// therefore sit directly under the object that holds AvatarUpperGraphicsComponent.
	/// </summary>
	public IEnumerator SetUpperGraphicsComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "Collar");

		if (Obj == null)
		{
			upperGraphicsObj = (GameObject)Instantiate(upperGraphicsObj, bodyUpperObj);

			while (upperGraphicsObj == null)
			{
				yield return(0);
			}

			
			upperGraphicsObj.transform.parent        = bodyUpperObj.transform;
			// The y offset is 145 * 0.001 = 0.145 relative to bodyUpperObj.
			upperGraphicsObj.transform.localPosition = new Vector3(-0.017f, 145 * 0.001f, 0);
			upperGraphicsObj.transform.localScale    = Vector3.one;
		}
		else
		{
			upperGraphicsObj = Obj.transform.parent.gameObject;
		}

		upperGraphicsComp = upperGraphicsObj.GetComponent<AvatarUpperGraphicsComponent>();

		//コンポーネント取得
		BodyUpper                = upperGraphicsComp.BodyUpper;
		Wear_Collar              = upperGraphicsComp.Wear_Collar;
		Wear_Collar_Outline      = upperGraphicsComp.Wear_Collar_Outline;
		Wear_Collar_Back         = upperGraphicsComp.Wear_Collar_Back;
		Wear_Collar_Back_Outline = upperGraphicsComp.Wear_Collar_Back_Outline;
		BodyUpper_Outline        = upperGraphicsComp.BodyUpper_Outline;
	}

	/// <summary>
	/// Same parent lookup as SetUpperGraphicsComp, keyed on a child named Away. A new copy goes
	/// under lowerPartsObj.
	/// </summary>
	public IEnumerator SetLowerGraphicsComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "Away");

		if (Obj == null)
		{
			lowerGraphicsObj = (GameObject)Instantiate(lowerGraphicsObj, lowerPartsObj);

			while (lowerGraphicsObj == null)
			{
				yield return(0);
			}

			lowerGraphicsObj.transform.parent        = lowerPartsObj.transform;
			lowerGraphicsObj.transform.localPosition = new Vector3(0f, 0f, -30f);
			// Unlike the other parts, a new lower graphics copy is scaled to a quarter in x and y,
			// with z kept at 1.
			lowerGraphicsObj.transform.localScale    = new Vector3(0.25f, 0.25f, 1f);
		}
		else
		{
			lowerGraphicsObj = Obj.transform.parent.gameObject;
		}

		lowerGraphicsComp = lowerGraphicsObj.GetComponent<AvatarLowerGraphicsComponent>();

		//コンポーネント取得
		BodyLower_Away         = lowerGraphicsComp.BodyLower_Away;
		BodyLower_Away_Outline = lowerGraphicsComp.BodyLower_Away_Outline;
		BodyLower_Near         = lowerGraphicsComp.BodyLower_Near;
		BodyLower_Near_Outline = lowerGraphicsComp.BodyLower_Near_Outline;
		Wear_Lower_Side        = lowerGraphicsComp.Wear_Lower_Side;
		Wear_Lower_Side_Outline= lowerGraphicsComp.Wear_Lower_Side_Outline;
	}

	/// <summary>
	/// Same pattern for the LegL child at (0.053, -0.145, -1) under lowerPartsObj, giving the two
	/// left leg renderers and their outlines.
	/// </summary>
	public IEnumerator SetLegLComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "LegL");

		if (Obj == null)
		{
			legLObj = (GameObject)Instantiate(legLObj, lowerPartsObj);

			while (legLObj == null)
			{
				yield return(0);
			}

			legLObj.transform.parent = lowerPartsObj.transform;
			legLObj.transform.localPosition = new Vector3(0.053f, -0.145f, -1f);
			legLObj.transform.localScale = Vector3.one;
		}
		else
		{
			legLObj = Obj;
		}

		legLComp = legLObj.GetComponent<AvatarLegLComponent>();

		//コンポーネント取得
		LegLB          = legLComp.LegLB;
		LegLB_Outline  = legLComp.LegLB_Outline;
		LegLT          = legLComp.LegLT;
		LegLT_Outline  = legLComp.LegLT_Outline;
	}

	/// <summary>
	/// Same pattern for the LegR child at (-0.019, -0.149, -6) under lowerPartsObj, giving the two
	/// right leg renderers and their outlines.
	/// </summary>
	public IEnumerator SetLegRComp()
	{
		GameObject Obj = GameObjectExtensions.SearchChild(this.gameObject, "LegR");

		if (Obj == null)
		{
			legRObj = (GameObject)Instantiate(legRObj, lowerPartsObj);

			while (legRObj == null)
			{
				yield return(0);
			}

			legRObj.transform.parent = lowerPartsObj.transform;
			legRObj.transform.localPosition = new Vector3(-0.019f, -0.149f, -6f);
			legRObj.transform.localScale = Vector3.one;
		}
		else
		{
			legRObj = Obj;
		}

		legRComp = legRObj.GetComponent<AvatarLegRComponent>();

		//コンポーネント取得
		LegRB          = legRComp.LegRB;
		LegRB_Outline  = legRComp.LegRB_Outline;
		LegRT          = legRComp.LegRT;
		LegRT_Outline  = legRComp.LegRT_Outline;
	}

	// -------------------------------------------------- 
	//! @brief      Awake
	// -------------------------------------------------- 
	void Awake()
	{
		// Each Set*Comp coroutine yields only while its created object is null. In that usual case
		// it runs to completion inside StartCoroutine, so the renderer fields are filled before
		// the arrays below copy them. A renderer still null at that point stays null in its slot,
		// and the loaders skip it.
		StartCoroutine(SetArmLComp());
		StartCoroutine(SetArmRComp());
		StartCoroutine(SetHeadComp());
		StartCoroutine(SetMufflerComp());
		StartCoroutine(SetCloakComp());
		StartCoroutine(SetUpperGraphicsComp());
		StartCoroutine(SetLowerGraphicsComp());
		StartCoroutine(SetLegLComp());
		StartCoroutine(SetLegRComp());

		// Every MeasureAvatarCreate call in this class is guarded like this, so without an
		// AvatarController the timing calls are skipped rather than reached.
		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "Avatar Instantiate", true, false);
		}

		// The child named Avatar is hidden here. onShortTap later looks up the same child to reach
		// AvatarActionHome.
		GameObject Item = GameObjectExtensions.SearchChild(this.gameObject, "Avatar");
		Item.SetActive(false);

		AvatarLog("@@@@__ ----------- START AvatarComponent::Awake() -----------");
		// These arrays snapshot the renderer references at this moment; assigning a different
		// renderer to a field later does not change the array.
		AssetFaceObject = new SpriteRenderer[] {
			Face_EyeBrow_Normal,
			Face_EyeBrow_Kiri,
			Face_EyeBrow_Shobon,
			Face_Eye_Normal,
			Face_Eye_Close,
			Face_Eye_Kyaa,
			Face_Eye_Kyoton,
			Face_Eye_NikoNiko,
			Face_Eye_Oko,
			Face_Mouth_Open,
			Face_Mouth_Nikkori,
			Face_Mouth_Anguri,
			Face_Mouth_Oko,
			Face_Mouth_Pokaan,
		};

		AssetHeadObject = new SpriteRenderer[] {
			Base_Head,
			Base_Head_Outline,
			Hair_Front,
			Hair_Front_Outline,
			Hair_Front_Side,
			Hair_Front_Side_Outline,
			Hair_Back,
			Hair_Back_Outline,
			Wear_Hat,
			Wear_Hat_Outline,
			Wear_Hat_Back,
			Wear_Hat_Back_Outline,
			Hair_Long,
			Hair_Long_Outline,
			Hair_TwinTail_L,
			Hair_TwinTail_L_Outline,
			Hair_TwinTail_R,
			Hair_TwinTail_R_Outline,
		};

		AssetBodyObject = new SpriteRenderer[] {
			BodyLower_Away,
			BodyLower_Away_Outline,
			BodyLower_Near,
			BodyLower_Near_Outline,
			Wear_Lower_Side,
			Wear_Lower_Side_Outline,
			LegLB,
			LegLB_Outline,
			LegLT,
			LegLT_Outline,
			LegRB,
			LegRB_Outline,
			LegRT,
			LegRT_Outline,
			BodyUpper,
			Wear_Collar,
			Wear_Collar_Outline,
			Wear_Collar_Back,
			Wear_Collar_Back_Outline,
			BodyUpper_Outline,
			ArmLB,
			ArmLB_Outline,
			HandL,
			HandL_Outline,
			ArmLT,
			ArmLT_Outline,
			ArmRB,
			ArmRB_Outline,
			HandR,
			HandR_Outline,
			ArmRT,
			ArmRT_Outline,
			Wear_Cloak,
			Wear_Cloak_Outline,
			Wear_Muffler,
			Wear_Muffler_Outline,
		};

		AssetItemLObject = new SpriteRenderer[] {
			Item_L,
			Item_L_Outline,
		};

		AssetItemRObject = new SpriteRenderer[] {
			Item_R,
			Item_R_Outline,
		};

		AvatarLog("@@@@__ ----------- END AvatarComponent::Awake() -----------");
	}
	//顔絵更新等終了
	public bool GetIsChange()
	{
		// True when no build of the player's own avatar is running; callers can poll it after
		// InitializeAvatar, ChangeAvatar or ChangeAvatarItems.
		return isEnd;
	}

	//顔絵更新等終了 :友達
	public bool GetIsChangeFriend()
	{
		return isFriendEnd;
	}

	//ユーザContextのidをセットする
	public void SetUserID(int memberId)
	{
		// Stored for the parameterless InitializeAvatar overload, which passes it on unchanged.
		userId = memberId;
	}

	//着せ替えシーンからホーム画面に戻ってきた際の処理
	public void AnimationHome()
	{

	}

	//アバター着せ替え初期化
	public void InitializeAvatar()
	{
		// Takes the id from SetUserID or from the last InitializeAvatar(int) call; before either
		// has run it is 0.
		InitializeAvatar(userId);
	}

	//アバター着せ替え初期化
	public void InitializeAvatar(int memberId)
	{
		// Paired with the MeasureAvatarCreate call in the final callback, which differs in its
		// last argument. The loaders add labelled calls in between.
		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, string.Empty, false, false);
		}

		userId = memberId;

		AvatarLog("@@@@__ ============== START AvatarComponent::InitializeAvatar() ==============");
		// avatarModel is created only here, so ChangeAvatar, CommitAvatar and CommitAvatarItem
		// need InitializeAvatar to have run first on this component.
		if (avatarModel == null)
		{
			avatarModel = new AvatarModel();
		}

		isEnd = false;

		// アクティブのアバター情報取得
		activeAvatar = avatarModel.GetUserActiveAvatar(userId);

		// Hair and clothe ids are always requested. A hand id of 0 means no item and is left out.
		// For example, HAIRID 10, CLOTHEID 20, LEFTID 0 and RIGHTID 30 give items {10, 20, 30}.
		System.Collections.Generic.List<int> itemList = new System.Collections.Generic.List<int>();

		itemList.Add(activeAvatar.HAIRID);
		itemList.Add(activeAvatar.CLOTHEID);

		if (activeAvatar.LEFTID != 0)
		{
			itemList.Add(activeAvatar.LEFTID);
		}
		if (activeAvatar.RIGHTID != 0)
		{
			itemList.Add(activeAvatar.RIGHTID);
		}

		int[] items = itemList.ToArray();

		// The face load and the item chain run side by side. isEnd turns true only after the items
		// and the stand sprite finish; the chain does not wait for the face coroutine.
		StartCoroutine(SetAvatar(userId));
		StartCoroutine(SetAvatarItems(userId, items, () =>
		{
			StartCoroutine(SetStandView(() =>
			{
				if (SingletonMonoBehaviour<AvatarController>.Instance != null)
				{
					SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "台座", true, false);
				}
				isEnd = true;
				AvatarLog("@@@@__ ============== END AvatarComponent::InitializeAvatar() ==============");

				if (SingletonMonoBehaviour<AvatarController>.Instance != null)
				{
					SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, string.Empty, false, true);
				}
			}
			));
		}
		));
	}

	/// <summary>
	/// Activates the Stand child, waits for its sprite from the UIParts bundle, assigns that
	/// sprite, and hides the child again before calling back.
	/// </summary>
	public IEnumerator SetStandView( System.Action callback)
	{

		GameObject StandObj = GameObjectExtensions.SearchChild(this.gameObject, "Stand");
		StandObj.SetActive(true);

		Sprite tempst = null;
		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite("UIParts", "Costume_ChangeOfClothes_Stand", (Sprite r) => { tempst = r; }));

		StandObj.GetComponent<SpriteRenderer>().sprite = tempst;

		StandObj.GetComponent<SpriteRenderer>().sprite.name = tempst.name;

		StandObj.SetActive(false);

		callback();
	}
	// フレンドアバターを生成する
	public void CreateFriendAvatar(BrireFen.WebApi.L_FRIEND lFriend)
	{
		// isFriendEnd goes false before the path check, so a poller sees a build in progress until
		// the item callback or the else branch sets it back.
		isFriendEnd = false;

		AvatarLog("@@@@__ ============== START AvatarComponent::CreateFriendAvatar() ==============");

		// A friend with an empty avatar asset path is not built and isFriendEnd is set back to true.
		if (lFriend.AVATARASSETPATH.Length > 0)
		{
			// The face and the items load side by side, and isFriendEnd follows only the item
			// coroutine.
			StartCoroutine(SetAvatar(lFriend.AVATARASSETPATH));
			StartCoroutine(SetFriendAvatarItems(lFriend, () =>
			{
				isFriendEnd = true;
				AvatarLog("@@@@__ ============== END AvatarComponent::CreateFriendAvatar() ==============");
			}
			));
		}
		else
		{
			isFriendEnd = true;
		}
	}

	//アバター着せ替え
	public void ChangeAvatarItems(int memberId, int itemId)
	{
		AvatarLog("@@@@__ ============== START AvatarComponent::ChangeAvatar() ==============");

		isEnd = false;

		// A one-element list makes SetAvatarItems skip clearing both hand items. Only the
		// renderers for this item's type are replaced, and the rest of the outfit stays as drawn.
		int[] items = new int[] { itemId };

		StartCoroutine(SetAvatarItems(memberId, items, () =>
		{
			isEnd = true;
			AvatarLog("@@@@__ ============== END AvatarComponent::ChangeAvatar() ==============");
		}
		));
	}

	//アバター着せ替え
	public void ChangeAvatar(int memberId, int avatarId)
	{
		AvatarLog("@@@@__ ============== START AvatarComponent::ChangeAvatar() avatarId : " + avatarId + "==============");
		isEnd = false;



		// The face for avatarId is loaded and awaited first. The avatar record is then fetched
		// again for its item ids, which are built the same way as in InitializeAvatar, and isEnd
		// turns true only after those items load.
		StartCoroutine(ChangeAvatarFace(memberId, avatarId, () =>
		{

			BrireFen.WebApi.L_USER_AVATAR tempAvatar = avatarModel.GetUserAvatar(memberId, 0, avatarId);
			System.Collections.Generic.List<int> itemList = new System.Collections.Generic.List<int>();
			itemList.Add(tempAvatar.HAIRID);
			itemList.Add(tempAvatar.CLOTHEID);

			if (tempAvatar.LEFTID != 0)
			{
				itemList.Add(tempAvatar.LEFTID);
			}
			if (tempAvatar.RIGHTID != 0)
			{
				itemList.Add(tempAvatar.RIGHTID);
			}

			int[] items = itemList.ToArray();

			StartCoroutine(SetAvatarItems(memberId, items, () =>
			{
				isEnd = true;
				AvatarLog("@@@@__ ============== END AvatarComponent::ChangeAvatar() ==============");
			}));
		}
		));
	}

	public void CommitAvatar(int memberId, int avatarId)
	{
		AvatarLog("@@@@__ ============== START AvatarComponent::CommitAvatar() ==============");

		// The delegate reference is copied at this moment, so OnResult must be set on this
		// component before the call; a later change to OnResult does not reach avatarModel.
		avatarModel.OnResult = OnResult;
		avatarModel.ChangeUserAvatarSet(memberId, avatarId);

		AvatarLog("@@@@__ ============== END AvatarComponent::CommitAvatar() ==============");
	}

	/// <summary>
	/// Runs as avatarItemModel's result callback, set in CommitAvatarItem, and calls OnResult
	/// first, so OnResult must be set. It then reads ISOVERCOST from the model's controller. A
	/// value of 1 gives the over-cost title and message and reloads the user's avatar through
	/// AvatarController; any other value gives the success text. In both cases a one-button dialog
	/// is shown.
	/// </summary>
	public void OnResultAvatarItem()
	{
		OnResult();

		AvatarLog("@@@@__ ============== AvatarComponent::OnResultAvatarItem() ==============");

		changeCostumeAPIController = avatarItemModel.changeCostumeAPIController;

		string DialogTitle = string.Empty;
		string DialogMessage = string.Empty;

		// オーバーコスト判定を追加
		// オーバーコストの場合は、エラーメッセージ表示
		// オーバーコスト以外は Success メッセージを表示。
		if( changeCostumeAPIController.ISOVERCOST == 1 )
		{
			DialogTitle = CommonText.Get( "Costume_CostLabel" ) + CommonText.Get( "Over" );
			DialogMessage = CommonText.Get( "CostumeErrCodeOverCost" );

			// The reload starts with an empty callback, and the dialog below is created without
			// waiting for the reload.
			StartCoroutine( SingletonMonoBehaviour<AvatarController>.Instance.UserAvatarReload(true, () => {}) );
		}
		else
		{
			DialogTitle = CommonText.Get("Costume_Change");
			DialogMessage = CommonText.Get("Costume_Change") + CommonText.Get("Message_Success");
		}

		BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(DialogTitle, DialogMessage, CommonText.Get("OK"));
	}

	//アバター着せ替え
	public void CommitAvatarItem(int memberId, System.Collections.Generic.List<int> itemIds, System.Collections.Generic.List<int> OffItemType) {
		// Steps run in this order: ChangeAvatarItems returns the item list, the static
		// costumeItemids is read, the result handler is set, the avatar set is updated, and
		// CosutumeChangeApi receives both lists.
		AvatarLog("@@@@__ ============== START AvatarComponent::CommitAvatarItem() ==============");

		System.Collections.Generic.List<BrireFen.WebApi.U_AVATAR_ITEM> list = avatarItemModel.ChangeAvatarItems(memberId, itemIds.ToArray(), OffItemType.ToArray());
		// Read after ChangeAvatarItems returns. Indices 1 to 4 are read, so the array needs at
		// least five elements.
		int[] avatarCosutumeChange = AvatarItemModel.costumeItemids;

		// Set before CosutumeChangeApi is called, so the handler is in place whenever that call
		// reports its result.
		avatarItemModel.OnResult = OnResultAvatarItem;

		System.Collections.Generic.List<BrireFen.WebApi.U_AVATAR> tempUpdateAvatarList = avatarModel.ChangeUserAvatarSet(memberId, avatarCosutumeChange[1], avatarCosutumeChange[2], avatarCosutumeChange[3], avatarCosutumeChange[4], OffItemType.ToArray());

		avatarItemModel.CosutumeChangeApi(tempUpdateAvatarList, list);

		AvatarLog("@@@@__ ============== END AvatarComponent::CommitAvatarItem() ==============");
	}
	// アバター表情変更
	private IEnumerator ChangeAvatarFace(int user_id, int avatarId, System.Action callback)
	{
		BrireFen.WebApi.L_USER_AVATAR tempAvatar = new BrireFen.WebApi.L_USER_AVATAR();

		// アクティブのアバター情報取得
		tempAvatar = avatarModel.GetUserAvatar(user_id, 0, avatarId);

		// The face sprites for avatarId are loaded and awaited before the callback runs.
		// ChangeAvatar starts the item load inside that callback, so items start only after the
		// face is done.
		yield return StartCoroutine(SetAvatarFace(tempAvatar.ASSETPATH));

		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetAvatar() ==============");
		callback();
	}
	// アバターを設定する(初期化用)
	private IEnumerator SetAvatar(int user_id)
	{
		// アクティブのアバター情報取得
		BrireFen.WebApi.L_USER_AVATAR tempAvatar = new BrireFen.WebApi.L_USER_AVATAR();
		// Reads the active avatar again rather than reusing activeAvatar, then loads its face from
		// ASSETPATH.
		tempAvatar = avatarModel.GetUserActiveAvatar(user_id);
		yield return StartCoroutine(SetAvatarFace(tempAvatar.ASSETPATH));

		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetAvatar() ==============");
	}

	/// <summary>
	/// Loads the face straight from a given asset path with no model lookup. CreateFriendAvatar
	/// uses it with the friend's AVATARASSETPATH.
	/// </summary>
	private IEnumerator SetAvatar(string assetPath)
	{

		yield return StartCoroutine(SetAvatarFace(assetPath));
		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetAvatar() ==============");
	}

	// アバター顔セット
	private IEnumerator SetAvatarFace(string assetPath)
	{
		// リソースから素材取得
		string[,] datas = AssetFaceData;

		// Loads every object in the bundle at assetPath and keeps the sprites in a dictionary
		// keyed by name. Each face renderer then gets the sprite whose name matches its row in
		// AssetFaceData.
		Dictionary<string, Sprite> FaceSpriteList = new Dictionary<string, Sprite>();

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAll(assetPath, (object[] obj) =>
		{
			FaceAssets = obj as Object[];
		}));

		// The load callback must have set FaceAssets to an array before this loop reads its
		// Length.
		for (int o = 0; o < FaceAssets.Length; ++o)
		{
			// GetType() == typeof(Sprite) is an exact type match, so any other object type in the
			// bundle is skipped.
			if (FaceAssets[o].GetType() == typeof(Sprite))
			{
				// Dictionary.Add throws on a repeated key, so two sprites with one name in the
				// bundle stop the coroutine here.
				FaceSpriteList.Add(FaceAssets[o].name, (Sprite)FaceAssets[o]);
			}
		}

		// リソースから取得した素材をパーツに適用
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = AssetFaceObject[d];
			if (s_temp)
			{
				Sprite texture = null;
				// TryGetValue sets texture to null when the name is absent, so a part the bundle
				// lacks is cleared rather than keeping an old sprite. For example, with no
				// Face_Eye_Oko sprite in the bundle, that renderer shows nothing.
				FaceSpriteList.TryGetValue(datas[d, 1], out texture);
				s_temp.sprite = texture;
			}
		}

		// Drops this component's references to the loaded objects once the mapping is done.
		FaceAssets = null;
		FaceSpriteList.Clear();

		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "キャラ作成", true, false);
		}
	}
	// アバターアイテムを消す
	public void SetOffAvatarItem(int itemType)
	{
		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetOffAvatarItems() ==============");

		// Only the hand item types 3 (left) and 4 (right) can be taken off. Any other type, such
		// as 1 for hair, does nothing.
		if (itemType == (int)AvatarParts.left)
		{
			UnSetAvatarItem((int)AvatarParts.left, AssetItemLData);
		}
		else if (itemType == (int)AvatarParts.right)
		{
			UnSetAvatarItem((int)AvatarParts.right, AssetItemRData);
		}
	}
	// アバターアイテムを設定する
	private IEnumerator SetAvatarItems(int user_id, int[] items , System.Action callback)
	{
		// Fetches the item records for the given ids and loads them one at a time in list order.
		// It then unloads unused assets, forces a garbage collection and calls back. Each load is
		// awaited with yield return, so the callback runs only after every item has finished.
		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetAvatarItems() ==============");

		// Created on first use and reused afterwards. CommitAvatarItem and OnResultAvatarItem read
		// it without creating it, so an item load must have started before them.
		if (avatarItemModel == null)
		{
			avatarItemModel = new AvatarItemModel();
		}

		// アバターPartsコレクション
		System.Collections.Generic.List<BrireFen.WebApi.L_USER_AVATAR_ITEM> avatarItems = new System.Collections.Generic.List<BrireFen.WebApi.L_USER_AVATAR_ITEM>();

		// 一つだけ着せ替える場合は、すでに消してある可能性があるため、更新しない
		avatarItems = avatarItemModel.GetAvatarItems(user_id, items);
		
		// Reset on every call; SetFriendAvatarItem counts up from here.
		avatarPartsNum = 0;
		
		// Loading several items replaces the whole outfit, so both hand items are emptied first,
		// and a hand with no item in the new set stays empty. With one item, such as a hair id
		// alone, the hands are left as they are.
		if( avatarItems.Count > 1 )
		{
			UnSetAvatarItem((int)AvatarParts.left, AssetItemLData);
			UnSetAvatarItem((int)AvatarParts.right, AssetItemRData);
		}

		Log4u.CheckRapTime("SetAvatarItems#Start() 開始");
		// 取得したPartsの種類を判定して、リソースから読み込むパーツをセットする
		foreach (BrireFen.WebApi.L_USER_AVATAR_ITEM avatarItem in avatarItems)
		{
			// During a load, only the flag for the part being loaded is false, and that part's
			// loader sets it back to true at its end, so all four are true between items.
			isHead = true;
			isBody = true;
			isLeft = true;
			isRight = true;

			AvatarParts parts = (AvatarParts)avatarItem.AVATARITEMTYPE;

			switch (parts)
			{
				case AvatarParts.Hair:
					isHead = false;
					yield return StartCoroutine(SetAvatarItemHead(avatarItem));
					break;
				case AvatarParts.Clothe:
					isBody = false;
					yield return StartCoroutine(SetAvatarItemBody(avatarItem));
					break;
				case AvatarParts.left:
					isLeft = false;
					yield return StartCoroutine(SetAvatarItemLeft(avatarItem));
					break;
				case AvatarParts.right:
					isRight = false;
					yield return StartCoroutine(SetAvatarItemRight(avatarItem));
					break;
			}
		}

		Log4u.CheckRapTime("SetAvatarItems#End() 終了");

		// Runs once after all items rather than per item. The operation returned by
		// UnloadUnusedAssets is not awaited, and the callback follows immediately.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// すべてのアバターパーツ生成が完了したらコールバック
		callback();
	}

	// フレンドアバターアイテムを生成する
	private IEnumerator SetFriendAvatarItems(BrireFen.WebApi.L_FRIEND lFriend, System.Action callback)
	{
		// Both hand items are cleared first because the loop below skips a friend's hand slot that
		// has no asset path or name. Without the clear, that slot would keep the previous avatar's
		// sprite.
		UnSetAvatarItem((int)AvatarParts.left, AssetItemLData);
		UnSetAvatarItem((int)AvatarParts.right, AssetItemRData);

		string assetPath = string.Empty;
		string assetName = string.Empty;

		// Walks the part numbers 1 to 4 in order (Hair, Clothe, left, right). Every value hits a
		// case, so assetPath and assetName always hold the current part's values, and a part loads
		// only when both are non-empty.
		for (int i = (int)AvatarParts.Hair; i <= (int)AvatarParts.right; i++)
		{
			switch (i)
			{
				case (int)AvatarParts.Hair:
					assetPath = lFriend.HAIRASSETPATH;
					assetName = lFriend.HAIRASSETNAME;
					break;
				case (int)AvatarParts.Clothe:
					assetPath = lFriend.CLOTHEASSETPATH;
					assetName = lFriend.CLOTHEASSETNAME;
					break;
				case (int)AvatarParts.left:
					assetPath = lFriend.LEFTASSETPATH;
					assetName = lFriend.LEFTASSETNAME;
					break;
				case (int)AvatarParts.right:
					assetPath = lFriend.RIGHTASSETPATH;
					assetName = lFriend.RIGHTASSETNAME;
					break;
			}

			if (assetPath.Length > 0 && assetName.Length > 0)
			{
				yield return StartCoroutine(SetFriendAvatarItem(i, assetPath, assetName));
			}
		}

		AvatarLog("@@@@__ ============== IsHeare? AvatarComponent::SetFriendAvatarItems() ==============");
		callback();
	}

	// フレンドアバターアイテム（Partsごと）
	private IEnumerator SetFriendAvatarItem(int avatarType, string path, string name)
	{
		AvatarLog("@@@@__ ============== AvatarComponent::SetFriendAvatarItem() ==============");

		// AssetHeadData is the default. The switch picks the table, and the loop below picks the
		// renderer array for the part type, so for types 1 to 4 row d of the table and slot d of
		// the array describe the same part.
		string[,] datas = AssetHeadData;

		switch (avatarType)
		{
			case (int)AvatarParts.Hair:
				datas = AssetHeadData;
				break;
			case (int)AvatarParts.Clothe:
				datas = AssetBodyData;
				break;
			case (int)AvatarParts.left:
				datas = AssetItemLData;
				break;
			case (int)AvatarParts.right:
				datas = AssetItemRData;
				break;
		}

		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = null;
			// For a type outside 1 to 4, s_temp stays null, every row is skipped, and nothing is
			// loaded.
			switch (avatarType)
			{
				case (int)AvatarParts.Hair:
					s_temp = AssetHeadObject[d] as SpriteRenderer;
					break;
				case (int)AvatarParts.Clothe:
					s_temp = AssetBodyObject[d] as SpriteRenderer;
					break;
				case (int)AvatarParts.left:
					s_temp = AssetItemLObject[d] as SpriteRenderer;
					break;
				case (int)AvatarParts.right:
					s_temp = AssetItemRObject[d] as SpriteRenderer;
					break;
			}

			if (s_temp != null)
			{
				Sprite texture = null;
				// Each sprite is loaded separately by its row name from the part's bundle path,
				// and every load is awaited. A 36-row clothes part therefore means 36 loads in
				// sequence.
				yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(path, datas[d, 1], false, (Sprite r) => { texture = r; }));
				// Like the player's loaders, a sprite that fails to load clears the renderer.
				s_temp.sprite = texture;
				if (texture != null) {
					s_temp.sprite.name = texture.name;
				}
			}
		}

		// Counted once per part, whether or not each of its sprites loaded.
		avatarPartsNum++;
		AvatarLog("@@@@__ avatarPartsNum : " + avatarPartsNum);
	}

	/// <summary>
	/// Picks MAXRANKASSETPATH when RANK equals MAXRANK (for example RANK 3 and MAXRANK 3) and
	/// ASSETPATH otherwise. It loads the whole bundle and maps its sprites by name onto the 18 hair
	/// and hat renderers in AssetHeadData order. Any renderer whose name the bundle lacks is
	/// cleared.
	/// </summary>
	private IEnumerator SetAvatarItemHead(BrireFen.WebApi.L_USER_AVATAR_ITEM avatarItem)
	{
		AvatarLog("@@@@__ ============== SetAvatarItemHead ==============");
		// リソースから素材取得
		string[,] datas = AssetHeadData;
		string assetPath = avatarItem.ASSETPATH;
		string assetName = avatarItem.ASSETNAME;
		//マックスランクの場合、
		if (avatarItem.RANK == avatarItem.MAXRANK)
		{
			assetPath = avatarItem.MAXRANKASSETPATH;
			assetName = avatarItem.MAXRANKASSETNAME;
		}

		Dictionary<string, Sprite> HeadSpriteList = new Dictionary<string, Sprite>();

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAll(assetPath, (object[] obj) =>
		{
			HeadAssets = obj as Object[];
		}));

		for (int o = 0; o < HeadAssets.Length; ++o)
		{
			if (HeadAssets[o].GetType() == typeof(Sprite))
			{
				HeadSpriteList.Add(HeadAssets[o].name, (Sprite)HeadAssets[o]);
			}
		}

		// リソースから取得した素材をパーツに適用
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = AssetHeadObject[d];
			if (s_temp)
			{
				Sprite texture = null;
				HeadSpriteList.TryGetValue(datas[d, 1], out texture);
				s_temp.sprite = texture;
				if (texture != null)
				{
					s_temp.sprite.name = texture.name;
				}
			}
		}

		HeadAssets = null;
		HeadSpriteList.Clear();
		// Marks the head load as finished, restoring the flag SetAvatarItems cleared before
		// starting it.
		isHead = true;
		AvatarLog("@@@@__ isHead : " + isHead);

		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "髪型", true, false);
		}
	}
	/// <summary>
	/// Same steps as SetAvatarItemHead for clothes, over the 36 rows of AssetBodyData covering
	/// lower body, legs, upper body, collar, arms, cloak and muffler. A RANK equal to MAXRANK again
	/// selects the MAXRANK asset path.
	/// </summary>
	private IEnumerator SetAvatarItemBody(BrireFen.WebApi.L_USER_AVATAR_ITEM avatarItem)
	{
		AvatarLog("@@@@__ ============== SetAvatarItemBody ==============");
		// リソースから素材取得
		string[,] datas = AssetBodyData;
		string assetPath = avatarItem.ASSETPATH;
		string assetName = avatarItem.ASSETNAME;
		//マックスランクの場合、
		if (avatarItem.RANK == avatarItem.MAXRANK)
		{
			assetPath = avatarItem.MAXRANKASSETPATH;
			assetName = avatarItem.MAXRANKASSETNAME;
		}

		Dictionary<string, Sprite> BodySpriteList = new Dictionary<string, Sprite>();

		yield return StartCoroutine(AssetBundleResources.Instance.LoadAll(assetPath, (object[] obj) =>
		{
			BodyAssets = obj as Object[];
		}));

		// BodyAssets must hold the loaded array here. As in the face and head loaders, only
		// objects of exactly type Sprite are kept.
		for (int o = 0; o < BodyAssets.Length; ++o)
		{
			if (BodyAssets[o].GetType() == typeof(Sprite))
			{
				BodySpriteList.Add(BodyAssets[o].name, (Sprite)BodyAssets[o]);
			}
		}

		// リソースから取得した素材をパーツに適用
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = AssetBodyObject[d];
			if (s_temp)
			{
				Sprite texture = null;
				BodySpriteList.TryGetValue(datas[d, 1], out texture);
				s_temp.sprite = texture;
				if (texture != null)
				{
					s_temp.sprite.name = texture.name;
				}
			}
		}

		BodyAssets = null;
		BodySpriteList.Clear();
		isBody = true;
		AvatarLog("@@@@__ isBody : " + isBody);

		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "衣装", true, false);
		}
	}
	/// <summary>
	/// Unlike the head and body loaders, this loads each of the two left item sprites by name from
	/// assetPath, one awaited LoadSprite call per row. If the callback never delivers a sprite,
	/// texture stays null and the renderer is cleared.
	/// </summary>
	private IEnumerator SetAvatarItemLeft(BrireFen.WebApi.L_USER_AVATAR_ITEM avatarItem)
	{
		AvatarLog("@@@@__ ============== SetAvatarItemLeft ==============");
		// リソースから素材取得
		string[,] datas = AssetItemLData;
		string assetPath = avatarItem.ASSETPATH;
		string assetName = avatarItem.ASSETNAME;
		//マックスランクの場合、
		if (avatarItem.RANK == avatarItem.MAXRANK)
		{
			assetPath = avatarItem.MAXRANKASSETPATH;
			assetName = avatarItem.MAXRANKASSETNAME;
		}

		// リソースから取得した素材をパーツに適用
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = AssetItemLObject[d];
			if (s_temp)
			{
				Sprite texture = null;
				yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, datas[d, 1], false, (Sprite r) => { texture = r; }));
				s_temp.sprite = texture;
				if (texture != null)
				{
					s_temp.sprite.name = texture.name;
				}
			}
		}
		isLeft = true;
		AvatarLog("@@@@__ isLeft : " + isLeft);

		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "左手アイテム", true, false);
		}
	}
	/// <summary>
	/// Mirror of SetAvatarItemLeft for the right hand renderers and AssetItemRData, with the same
	/// MAXRANK path switch.
	/// </summary>
	private IEnumerator SetAvatarItemRight(BrireFen.WebApi.L_USER_AVATAR_ITEM avatarItem)
	{
		AvatarLog("@@@@__ ============== SetAvatarItemRight ==============");
		// リソースから素材取得
		string[,] datas = AssetItemRData;
		string assetPath = avatarItem.ASSETPATH;
		string assetName = avatarItem.ASSETNAME;
		//マックスランクの場合、
		if (avatarItem.RANK == avatarItem.MAXRANK)
		{
			assetPath = avatarItem.MAXRANKASSETPATH;
			assetName = avatarItem.MAXRANKASSETNAME;
		}

		// リソースから取得した素材をパーツに適用
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			SpriteRenderer s_temp = AssetItemRObject[d];
			if (s_temp)
			{
				Sprite texture = null;
				yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(assetPath, datas[d, 1], false, (Sprite r) => { texture = r; }));
				s_temp.sprite = texture;
				if (texture != null)
				{
					s_temp.sprite.name = texture.name;
				}
			}
		}
		isRight = true;
		AvatarLog("@@@@__ isRight : " + isRight);

		if (SingletonMonoBehaviour<AvatarController>.Instance != null)
		{
			SingletonMonoBehaviour<AvatarController>.Instance.MeasureAvatarCreate(Time.realtimeSinceStartup, "右手アイテム", true, false);
		}
	}

	/// <summary>
	/// Clears the sprite on each renderer of one hand. avatarType 3 selects the left array and any
	/// other value the right. datas only supplies the row count, so it must have no more rows than
	/// the chosen array has slots.
	/// </summary>
	private void UnSetAvatarItem(int avatarType, string[,] datas)
	{
		AvatarLog("@@@@__ ============== UnSetAvatarItem ==============");

		SpriteRenderer s_temp;

		// 該当項目を空にし非表示にする
		for (int d = 0; d < datas.GetLength(0); d++)
		{
			if (avatarType == (int)AvatarParts.left)
			{
				s_temp = AssetItemLObject[d];
			}
			else
			{
				s_temp = AssetItemRObject[d];
			}

			if (s_temp)
			{
				Sprite texture = null;
				s_temp.sprite = texture;
			}
		}
	}

	// （クリックされた対象が捜索）
	public void getCharacterIds( int targetSetId ) {
	}

	/// <summary>
	/// Reacts to a tap only while MainSceneController's current scene is MyRoom. The
	/// AvatarActionHome on the child named Avatar is looked up on the first such tap and cached,
	/// then OnTapAvatar is called.
	/// </summary>
	public void onShortTap()
	{
		if(SingletonMonoBehaviour<MainSceneController>.Instance.CurrentSceneName == "MyRoom")
		{
			if (avatarActionHome == null)
			{
				GameObject AvatarObj = GameObjectExtensions.SearchChild(this.gameObject, "Avatar");
				avatarActionHome = AvatarObj.GetComponent<AvatarActionHome>(); 
			}
			avatarActionHome.OnTapAvatar();
		}
	}

	// デバッグ用出力（for IPhone）
	public void AvatarLog(string message)
	{
	}
}
