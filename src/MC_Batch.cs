/*
 * Shows a number badge, made of a background image and an MC_Number child, on its own GameObject.
 * create builds the object and stores the text through setNum. _update only pushes the text to the
 * number once Start has built the children and set START, so a value set earlier is shown when
 * Start runs its own _update.
 */
using UnityEngine;
using UnityEngine.UI;
public class MC_Batch : MonoBehaviour
{
	private enum E_STATE
	{
		NONE = 0,
		START = 1,
		LOAD = 2,
		DRAW = 3,
		TEXT = 4,
	};

	/// <summary>
	/// Stays NONE until Start has created goBase and goNum; _update checks it before touching
	/// goNum.
	/// </summary>
	private E_STATE		ePhase = E_STATE.NONE;

	/// <summary>
	/// Last text given to setNum, kept so Start can show a value set before the children existed.
	/// </summary>
	private string		sNum = "";

	GameObject goBase = null;
	GameObject goNum = null;
	
	void Awake()
	{
		if( E_STATE.NONE != ePhase )	//	初期化フェーズ以外は処理しない
		{
			return;
		}
	}
	
	void Start()
	{
		if( E_STATE.NONE != ePhase )	//	初期化フェーズ以外は処理しない
		{
			return;
		}
		
		ePhase = E_STATE.START;
		
		//	ボタン背景
		goBase = GX_ugUtility.createImage( "Base", gameObject, Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Common", "_UI_Icon_Number.png" ) );
		goBase.transform.localScale = new Vector3( 0.7f, 0.7f, 1.0f );

		goNum = MC_Number.create( "Number", gameObject, "Num_Normal20", "MC_SP_Common", "Graphics/Common/Texture/", MC_Number.E_ALIGNMENT.C, false, 0, MC_Number.E_PACK.EQUALITY, 0.0f );

		_update();
	}
	
	void Update()
	{
	}
	
	void LateUpdate()
	{
	}

	void OnDestroy()
	{
	}

	void _update()
	{
		// Before Start, goNum is still null, so it returns here instead of throwing.
		if( (int)ePhase < (int)E_STATE.START )	//	開始フェーズ以上で処理
		{
			return;
		}

		goNum.GetComponent<MC_Number>().setNum( sNum );
	}

	public void setNum( string sNum )
	{
		this.sNum = sNum;

		_update();
	}
	/// <summary>
	/// setNum runs right after AddComponent, before Start, so it only stores the text; the first
	/// frame's Start displays it.
	/// </summary>
	public static GameObject create( string sName, GameObject goParent, string sNum )
	{
		//	作成
		GameObject goRet = GX_ugUtility.createGo( sName, goParent );
		goRet.AddComponent<MC_Batch>();
		goRet.GetComponent<MC_Batch>().setNum( sNum );
		
		return goRet;
	}
}
