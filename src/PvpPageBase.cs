using UnityEngine;

/**
 * PvPページ基底クラス
 */
public class PvpPageBase : MonoBehaviour {

	// フェーズ
	protected enum E_PHASE
	{
		NONE		= 0,	// 未登録

		SETUP	,		// セットアップ
		CONNECTING	,		// 通信中
		WAIT	,			// 待機中
		ACT_IN	,			// アクトイン中
		DRAW	,			// 描画中
		ACT_OUT	,			// アクトアウト中
		HIDE				// 隠す時
	}
	protected E_PHASE		ePhase;
	// PvPページベース
	protected PvpMain		cPvp;

	/**
	 * キー取得
	 */
	public string keyName{ get{ return GetType().Name; } }

	/**
	 * インスタンス時
	 */
	private void Awake()
	{
		// 名前を自分の名前に
		name	= keyName;
		// ページベース取得
		if( GameObject.Find( "PvpMain" ) )
			cPvp	= GameObject.Find( "PvpMain" ).GetComponent<PvpMain>();
		// なし
		ePhase		= E_PHASE.NONE;
	}

	/**
	 * 起動
	 */
	private void Start()
	{

	}

	/**
	 * 終了
	 */
	private void OnDestroy()
	{

	}
}
