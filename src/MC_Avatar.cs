/*
 * Wraps an avatar's Animator and shadow object: it holds the avatar's data and load state, maps
 * E_ANIM values to Animator names through ANIM_NAME, and plays animations by setting bool
 * parameters and cross-fading to states. The setup, drawing and special-animation methods are
 * empty virtual hooks that do nothing unless a derived class overrides them. playAnim_fixed needs
 * an MC_AvatarReset component on a child named "Avatar" to clear parameters before each forced
 * switch. Play speed is kept in fAnimSpeed and is written to the Animator on each play call.
 */
using UnityEngine;
using System.Collections.Generic;

public class MC_Avatar : MonoBehaviour 
{
	public GameObject 	 goChara;
	public GameObject 	 goShadow;
	public Animator   	 animChara;
	public AvatarInfo 	 cAvatarInfo;
	public E_STATE 		 eState;
	public L_USER_AVATAR cUserAvatar;
	public L_TEMP_FRIEND cTempFriend;
	public List<L_USER_AVATAR_ITEM> listAvatarItem;
	public int    nDLCount;
	public float  fAnimSpeed;
	public float  fMoveSpeed;
	public E_ANIM eAnimType;
	public E_VERSION eVer;
	/// <summary>
	/// The setter stores the value and also pushes it to the Animator's "MoveSpeed" float only
	/// while goChara is set; setMoveSpeed stores the field alone and never reaches the Animator.
	/// </summary>
	public float MoveSpeed
	{
		set
		{
			fMoveSpeed = value;
			if(goChara)
			{
				animChara.SetFloat("MoveSpeed", fMoveSpeed);
			}
		}
		get { return fMoveSpeed; }
	}
	
	// スキンメッシュを格納しておくクラス
	public class AvatarInfo
	{
		public int nUserId;
		
		public int nHairId;
		public int nHairSp;
		
		public int nClotheId;
		public int nClotheSp;
		
		public int nLeftId;
		public int nLeftSp;
		
		public int nRightId;
		public int nRightSp;
		
		public List<GameObject> listBody;
		public List<GameObject> listHead;
		public List<GameObject> listFace;
		
		public GameObject goItemR;
		public GameObject goItemL;
		public GameObject goPet;
	}
	
	// 別途管理が必要なアニメメイト
	public const string ASSET_KEY_HEAD  = "head";
	public const string ASSET_KEY_BODY  = "body";
	public const string ASSET_KEY_ITEM_L= "iteml";	// ３Ｄ用の左手アイテム
	public const string ASSET_KEY_ITEM_R= "itemr";	// ３Ｄ用の右手アイテム

#region Enum
	public enum E_STATE
	{
		NONE=0,
		INIT,
		LOAD,
		DRAW,
	}

	public enum E_ASSET_TYPE
	{
		HEAD=0,
		BODY,
		ITEM_R,
		ITEM_L,
		MAX
	}

	public enum E_ANIM
	{
		RESET=0,
		STAND,
		JUMP,
		DAMAGE,
		CONFUSION,
		QUEST_START,
		MOVE_TILE,
		WAVEHAND,
		SKIP,
		SNOOZE,
		EXCITEMENT,
		GOODHUMOR,
		JUMP_SHORT,
		SKATE,
		QUEST_GOAL,
		REVERSE,
		FRIEND_ENCOUNTER,
		PANIC,
		ONEDARI,
		SING,
		COSTUME_CHANGE,
		GUTS,
		COSTUME_CHANGE2,
		APPLAUSE,
		THINKING,
		JUMP_LARGE,
		RECOVERY,
		SP,
		MAX,
	}

	/// <summary>
	/// Indexed by (int)E_ANIM, so the order must match the enum, e.g. E_ANIM.JUMP = 2 gives "Jump";
	/// MAX has no entry and would index out of range.
	/// </summary>
	public static string[] ANIM_NAME = 
	{
		"Reset",
		"Stand",
		"Jump",
		"Damage",
		"Confusion",
		"QuestStart",
		"MoveTile",
		"WaveHand",
		"Skip",
		"Snooze",
		"Excitement",
		"GoodHumor",
		"JumpShort",
		"Skate",
		"QuestGoal",
		"Reverse",
		"FriendEncounter",
		"Panic",
		"Onedari",
		"Sing",
		"CostumeChange",
		"Guts",
		"CostumeChange2",
		"Applause",
		"Thinking",
		"JumpLarge",
		"Recovery",
		"Sp",
	};

	public enum E_VERSION
	{
		NONE = 0,
		FIRST,
		SECOND
	};
#endregion

	//<-------------------------------------------------------------------------
	//		仮想関数
	virtual public void setAnimator(RuntimeAnimatorController anim){}	
	virtual public void setup( int nUserId, string sHairId, string sClotheId, string sLeftId, string sRightId ){}
	virtual public void setup( int nType, L_USER_AVATAR_ITEM lUserAvatarItem ){}
	virtual public void setup( L_USER_AVATAR cUserAvatar ){}
	virtual public void setup( L_TEMP_FRIEND cTempFriend ){}
	virtual public void setup(L_FRIEND cTempFriend){}
	/// <summary>
	/// Destroys only this component, leaving the GameObject and its children in place.
	/// </summary>
	public void remove(){ Object.Destroy( this ); }
	
	virtual public void drawAvatar	( bool bDraw ){}
	/// <summary>
	/// Reports true only once eState has reached DRAW; NONE, INIT and LOAD all count as still
	/// loading.
	/// </summary>
	public bool isLoadComplete(){ return E_STATE.DRAW == eState; }
	public L_USER_AVATAR getUserActiveAvatar( int user_id ){ return cUserAvatar; }
	/// <summary>
	/// listAvatarItem is indexed by E_ASSET_TYPE, so it must hold entries in HEAD, BODY, ITEM_R,
	/// ITEM_L order.
	/// </summary>
	public L_USER_AVATAR_ITEM getUserActiveAvatarItem( E_ASSET_TYPE eType ){ return listAvatarItem[(int)eType]; }
	/// <summary>
	/// Filters the Animator's parameters by type, e.g. Bool returns the names of all bool
	/// parameters, in the controller's order.
	/// </summary>
	public List<string> getAnimNameList(AnimatorControllerParameterType eType)
	{
		List<string> listTemp = new List<string>();
		AnimatorControllerParameter[] tmpParams = animChara.parameters;
		for( int i=0;i<tmpParams.Length;i++ )
		{
			if(eType == tmpParams[i].type)
				listTemp.Add(tmpParams[i].name);
		}
		return listTemp;
	}
	//		仮想関数
	//------------------------------------------------------------------------->


	public void setPos( Vector3 vecPos ){ transform.localPosition = vecPos; }
	public void setScale( Vector3 vecScale ){ transform.localScale = vecScale; }
	
	public void setActive( bool bActive ){ gameObject.SetActive( bActive ); }

	//<-------------------------------------------------------------------------
	//		アニメ再生系
	public void play(){ animChara.speed = fAnimSpeed; }
	public void pause(){ animChara.speed = 0.0f; }
	
	public void playAnim( E_ANIM eAnim )
	{
		playAnim(ANIM_NAME[(int)eAnim]);
		eAnimType = eAnim;
	}
	/// <summary>
	/// The bool stays true until stopAnim clears it, so the state change relies on the controller's
	/// transitions.
	/// </summary>
	public void playAnim( string sAnims )
	{
		animChara.speed = fAnimSpeed;
		animChara.SetBool(sAnims, true);
	}

	public void playAnim_fixed( E_ANIM eAnim, bool bReset = true, float fFixedTime = 0.0f )
	{
		// Clears all int and bool parameters first so a flag left from an earlier animation cannot
		// pull the Animator elsewhere.
		transform.Find("Avatar").GetComponent<MC_AvatarReset>().Reset();

		// Replaying the current animation ignores fFixedTime and always cross-fades over 0.5
		// seconds.
		if(eAnim != eAnimType)
			playAnim_fixed(ANIM_NAME[(int)eAnim], bReset, fFixedTime);
		else
			playAnim_fixed(ANIM_NAME[(int)eAnim], bReset,0.5f);

		eAnimType = eAnim;
	}
	
	public void playAnim_fixed( string sAnims, bool bReset = true, float fFixedTime = 0.0f )
	{
		animChara.speed = fAnimSpeed;
		animChara.SetBool(sAnims, true);

		// A positive time blends over that many seconds; zero or less jumps to the state at once.
		if( 0.0f < fFixedTime )
			animChara.CrossFadeInFixedTime(sAnims, fFixedTime);
		else
			animChara.CrossFade(sAnims, 0.0f);
	}
	
	virtual public void playSpAnim( string sAnimName, AnimationClip baseClip, AnimationClip faceClip ){}

	
	public void stopAnim( string sAnim )
	{
		animChara.SetBool(sAnim, false);
	}

	public bool isStand(){ return animChara.GetCurrentAnimatorStateInfo(0).IsName("Stand"); }
	public bool isAnim( E_ANIM eAnim ){ return animChara.GetCurrentAnimatorStateInfo(0).IsName(ANIM_NAME[(int)eAnim]); }
	public bool isAnim( string sAnim ){ return animChara.GetCurrentAnimatorStateInfo(0).IsName(sAnim); }
	
	/// <summary>
	/// Checks whichever state layer 0 is in: normalizedTime reaches 1.0 after one full pass.
	/// </summary>
	public bool isAnimComplete(string sAnimName=""){ return 1.0f <= animChara.GetCurrentAnimatorStateInfo(0).normalizedTime; }
	//		アニメ再生系
	//------------------------------------------------------------------------->

	public void drawShadow(){ goShadow.SetActive(true); }
	public void hideShadow(){ goShadow.SetActive(false); }

	public L_USER_AVATAR_ITEM getAvatarItem( E_ASSET_TYPE eAssetType ){ return listAvatarItem[(int)eAssetType]; }
	public void setAnimSpeed( float fSpeed ){ this.fAnimSpeed = fSpeed; }
	public void setMoveSpeed( float fSpeed ){ this.fMoveSpeed = fSpeed; }
	
}
