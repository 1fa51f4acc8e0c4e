/*
 * Queues network requests under string keys and drives them from Update. A waiting unit is started
 * and marked CONNECT, and a unit found in DONE, DISPOSE or FAIL is dropped. At most ten entries
 * are examined per frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ネットワーク通信クラス
/// </summary>
public class Net_wwwMng : SingletonMono<Net_wwwMng>
{
	public enum E_CLIENT_ERROR
	{
		CANCEL,			/**<	クライアント側でのキャンセル */
		TIMEOUT,		/**<	クライアント側でのタイムアウト */
		CONNECT_ERROR,	/**<	クライアント側でのコネクションエラー */
	};

	/// <summary>
	/// WWWの状態
	/// </summary>
	public enum E_WWW_STATE
	{
		NONE		= 0,
		WAIT,
		CONNECT,
		DONE,

		DISPOSE,
		FAIL,
	}

	/// <summary>
	/// 通信先
	/// </summary>
	public enum E_CONNECT_TYPE
	{
		PHP,
		ASSET,
	}

	private Dictionary<string,Net_wwwUnit>			dicWWW;

	private void Awake()
	{
		dicWWW		= new Dictionary<string,Net_wwwUnit>();
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{
		// リクエストが無ければ終了
		if( null == dicWWW || 0 == dicWWW.Count )
		{
			return;
		}

		int count = 0;
		foreach( KeyValuePair<string,Net_wwwUnit> info in dicWWW )
		{
			// 最大処理数を超えていたらスキップ
			if( 10 <= count )
			{
				break;
			}

			switch( info.Value.state )
			{
			case E_WWW_STATE.WAIT:
				{
					info.Value.request();
					info.Value.state = E_WWW_STATE.CONNECT;
					break;
				}
			case E_WWW_STATE.CONNECT:
				break;
			case E_WWW_STATE.DONE:
			case E_WWW_STATE.DISPOSE:
			case E_WWW_STATE.FAIL:
				// 処理頻度を減らすためにreturn
				dicWWW.Remove(info.Key);
				// Returning right after Remove stops the now invalid enumeration, so at most one
				// finished entry is dropped per frame.
				return;
			}
			count++;
		}
	}

	public void init()
	{

	}

	public void remove()
	{

	}

	public void request(string sKey,Net_wwwUnit unit)
	{
		// Dictionary.Add throws if the same key is still queued.
		dicWWW.Add(sKey,unit);
		unit.state = E_WWW_STATE.WAIT;
	}
}
