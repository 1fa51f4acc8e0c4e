/*
 * Plays battle effects as a small per-frame state machine. create gathers every master row whose
 * name matches the key and instantiates one prefab per order value (start, move, end) under the
 * battle UI effect node. It then queues an EffectInfo in INIT. Each update call moves every queued
 * entry through INIT, MOVE, ACTION and END: projectiles travel along a curve, impact effects
 * appear, a target shakes, the action callback fires, and the entry is finally dropped.
 * switchBattleSpeed must run before update so the durations are nonzero, and isAnimComplete
 * reports when the queue is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// エフェクト管理クラス
/// </summary>
public class MC_BattleEffect
{
	//=============================================
	//属性
	//=============================================
	/// <summary>
	/// エフェクトステート
	/// </summary>
	public enum E_STATE
	{
		/// <summary>
		/// START, MOVE and END (1 to 3) are also the EFFECT_ORDER values that create matches in
		/// master rows. update runs ACTION before END, so the numeric order is not the run order.
		/// </summary>
		INIT	= 0,
        START,
		MOVE,
		END,
		ACTION,
		MAX,
	};

	//エフェクト情報クラス
	class EffectInfo
	{
		/// <summary>
		/// Equals the number of end positions given to create; every per-target list is indexed
		/// from 0 to nTargetCount-1.
		/// </summary>
		public int						nTargetCount;			//ターゲット数
		public MC_BattleEffect.E_STATE	eState;					//ステータス
		/// <summary>
		/// Used as a timestamp. INIT stores the start time for MOVE's progress, MOVE overwrites it
		/// with the arrival time, and END waits the destroy duration counted from it.
		/// </summary>
		public float					fEndTime;				//ステート終了時間
		public GameObject				goEffectStart;			//開始時に生成されるエフェクト
		public List<GameObject>			listEffectMove;			//移動時に生成されるエフェクト
		public List<GameObject>			listEffectEnd;			//終了時に生成されるエフェクト
		public bool						bPlaySE;				//SE設定
		public string					sEffectStartSE;			//開始時のSE
		public string					sEffectMoveSE;			//移動時のSE
		public string					sEffectEndSE;			//終了時のSE
		/// <summary>
		/// Every entry of listPos begins at this point.
		/// </summary>
		public Vector3					vecPosSt;				//開始座標(下駄)
		public List<Vector3>			listPos;				//現在座標
		public List<Vector3>			listPosEd;				//最終座標
		public GameObject				goShake;				//揺らしオブジェクト
		/// <summary>
		/// Invoked once, in ACTION, with the indices, skill and counter flag stored below.
		/// </summary>
		public OnCharaAction			onAction;				//アクション時イベント
		public int						nCharaIdx;				//キャラ配列No
		public MC_QuestDef.E_CHARA_TYPE	eTarget;				//タゲキャラ種別
		public int						nTargetIdx;				//タゲキャラ配列No
		public L_TEMP_SKILL				cLSkill;				//発動スキル
		public bool						bCounter;				//カウンターフラグ
	};

	//エフェクト情報リスト
	private List<EffectInfo> listEffect;

	//アクション時イベント定義
	public delegate void OnCharaAction( int nCharaIdx, MC_QuestDef.E_CHARA_TYPE eTarget, int nTargetIdx, L_TEMP_SKILL cLSkill, bool bCounter );

	//エフェクトマスタ配列
	private List<M_EFFECT> list_mEffect;

	//エフェクトの移動にかかる時間
	private float fSpd_EffectMove;

	//エフェクトの消去にかかる時間
	private float fSpd_EffectDestroy;

	//揺らしにかかる時間
	private float fSpd_ShakeTime;

	//エフェクト消去時間
	private const float DESTROY_TIME	= 1.0f;

	//=============================================
	//処理
	//=============================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MC_BattleEffect()
	{
		//エフェクト情報リスト作成
		this.listEffect	= new List<EffectInfo>();

		//エフェクトマスタリスト作成
		this.list_mEffect = Singleton<MC_LocalData>.getInstance.loadData<M_EFFECT>();
	}

	/// <summary>
	/// デストラクタ
	/// </summary>
	~MC_BattleEffect()
	{
		//リストをクリア
		listEffect.Clear();
		listEffect	= null;

		//リストをクリア
		list_mEffect.Clear();
		list_mEffect = null;
	}

	/// <summary>
	/// バトルモードによるモーション速度変更イベント
	/// </summary>
	/// <param name="fSpeed">バトルモード速度</param>
	public void	switchBattleSpeed( float fSpeed )
	{
		// Higher speeds shorten all three durations; at fSpeed 2 they become 0.15s move, 0.5s
		// destroy and 0.25s shake.
		fSpd_EffectMove		= 0.3f / fSpeed;
		fSpd_EffectDestroy	= DESTROY_TIME / fSpeed;
		fSpd_ShakeTime		= 0.5f / fSpeed;
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	public void update()
	{
		//エフェクトがリスト登録していない場合、抜ける
		if( null == listEffect || 0 == listEffect.Count ) { return; }

		//登録されているエフェクト分ループ
		for( int i = 0 ; i < this.listEffect.Count ; i++ )
		{
			EffectInfo info = this.listEffect[i];

			//エフェクトステートによって処理を分岐
			switch( info.eState )
			{
			//初期化
			case E_STATE.INIT:
				// Start time for MOVE's progress, and also for END's wait when MOVE is skipped.
				info.fEndTime = Time.time;

				//開始時エフェクトが設定されていれば
				if( info.goEffectStart )
				{
					// This branch indexes listEffectMove without a null check, so an effect with a
					// start row is expected to also have a move row.
					info.goEffectStart.SetActive( true );		//開始時のエフェクトを有効化
					GameObject.Destroy( info.goEffectStart, this.fSpd_EffectDestroy );

					//SEを鳴らす
					if (info.bPlaySE)	Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectStartSE);

					//設定されている着弾エフェクト分ループ
					for (int j = 0; j < info.nTargetCount; j++)
					{
						//エフェクト有効化
						info.listEffectMove[j].SetActive(true);
					}

					//SEを鳴らす
					if (info.bPlaySE)	Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectMoveSE);

					info.eState = E_STATE.MOVE;
				}
				//移動時エフェクトが設定されていれば
				else if( null != listEffect[i].listEffectMove && 0 < listEffect[i].listEffectMove.Count )
				{
					//設定されている着弾エフェクト分ループ
					for( int j = 0 ; j < info.nTargetCount ; j++ )
					{
						//エフェクト有効化
						if (info.listEffectMove[j])    info.listEffectMove[j].SetActive(true);
					}

					//SEを鳴らす
					if (info.bPlaySE)	Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectMoveSE);

					info.eState = E_STATE.MOVE;
				}
                else
                {
                    //設定されている着弾エフェクト分ループ
                    for (int j = 0; j < info.nTargetCount; j++)
                    {
                        //着弾エフェクトが設定されている
                        if (info.listEffectEnd != null && info.listEffectEnd[j])
                        {
                            // With neither start nor move effects, the impact effects show at once
                            // and the entry jumps to ACTION, skipping MOVE. The SE plays once per
                            // target, and with no end list nothing is shown.
                            info.listEffectEnd[j].SetActive(true);          //着弾時のエフェクトを有効化

                            //SEを鳴らす
                            if (info.bPlaySE)   Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectEndSE);

                            GameObject.Destroy(info.listEffectEnd[j], this.fSpd_EffectDestroy);
                        }
                    }
                    info.eState = E_STATE.ACTION;
                }
				break;

			//移動
			case E_STATE.MOVE:
				// Progress runs from 0 at start to 1 after fSpd_EffectMove seconds; with 0.3s and
				// 0.15s elapsed it is 0.5. It is not clamped, so the final frame can exceed 1.
				float calc = (Time.time - info.fEndTime) / this.fSpd_EffectMove;

                // Each target's position is computed with the control point (start x, end y), and
                // its current z is kept.
                for ( int j = 0 ; j < info.nTargetCount ; j++)
                {
                    //2次ベジエで座標計算
                    info.listPos[j]	= MC_Master.setVector(	MC_Math.getBezPoint( info.vecPosSt.x, info.vecPosSt.x, info.listPosEd[j].x, calc ),
															MC_Math.getBezPoint( info.vecPosSt.y, info.listPosEd[j].y, info.listPosEd[j].y, calc ),
															info.listPos[j].z );

				    //計算した座標設定
				    info.listEffectMove[j].transform.position	= info.listPos[j];
                }

				//移動完了
				if( 1.0f <= calc )
				{
					// On arrival each move object is hidden and destroyed, and its target's impact
					// effect is shown and scheduled for destruction.
					for (int j = 0; j < info.nTargetCount; j++)
					{
						info.listEffectMove[j].SetActive(false);
						GameObject.Destroy(info.listEffectMove[j]);

						//設定されている着弾エフェクト分ループ
						//着弾エフェクトが設定されている
						if (info.listEffectEnd != null && info.listEffectEnd[j])
						{
							info.listEffectEnd[j].SetActive(true);          //着弾時のエフェクトを有効化

							//SEを鳴らす
							if (info.bPlaySE)   Singleton<MC_Sound>.getInstance.loadPlaySE(info.sEffectEndSE);

							GameObject.Destroy(info.listEffectEnd[j], this.fSpd_EffectDestroy);
						}
					}

					// Restarts the clock so END waits the destroy duration after impact.
					listEffect[i].fEndTime = Time.time;
					listEffect[i].eState = E_STATE.ACTION;
				}
				break;

			//アクション
			case E_STATE.ACTION:
				//揺らすオブジェクトが設定されていれば
				if( info.goShake )
				{
					// Uses the duration and type set on the component in create.
					info.goShake.GetComponent<MC_ShakeObject>().shake();
				}

				if (info.onAction != null)
				{
					info.onAction( info.nCharaIdx, info.eTarget, info.nTargetIdx, info.cLSkill, info.bCounter);
				}

				// ACTION lasts exactly one update, so the callback fires once per entry.
				info.eState = E_STATE.END;
				break;

			//終了
			case E_STATE.END:
				// Once the destroy duration has passed, the entry is removed and update returns,
				// so later entries wait until the next call.
				if( fSpd_EffectDestroy <= ( Time.time - info.fEndTime ) )
				{
					//リストから削除
					listEffect.Remove( info );
					return;
				}
				break;
			}
		}
	}

	/// <summary>
	/// エフェクト生成処理
	/// </summary>
	/// <param name="sKey">エフェクトキー</param>
	/// <param name="vecPosSt">生成座標</param>
	/// <param name="vecPosEd">最終座標</param>
	public void create(		string sKey, 
							Vector3 vecPosSt, 
							Vector3 vecPosEd, 
							int nCharaIdx,
							MC_QuestDef.E_CHARA_TYPE eTarget,
							int nTargetIdx,
							L_TEMP_SKILL cLSkill,
							bool bCounter,
							bool bPlaySE,
							OnCharaAction onAction,
							GameObject goShake = null)
	{
		// Wraps the single end position in a list so the multi-target overload handles both.
		List<Vector3> listPosEd = new List<Vector3>();

		listPosEd.Add( vecPosEd );

		create( sKey, vecPosSt, listPosEd, nCharaIdx,eTarget,nTargetIdx,cLSkill,bCounter,bPlaySE, onAction, goShake);
	}

	/// <summary>
	/// エフェクト生成処理
	/// </summary>
	/// <param name="sKey">エフェクトキー</param>
	/// <param name="vecPosSt">生成座標</param>
	/// <param name="listPosEd">最終座標リスト</param>
	public void create(		string sKey, 
							Vector3 vecPosSt, 
							List<Vector3> listPosEd, 
							int nCharaIdx,
							MC_QuestDef.E_CHARA_TYPE eTarget,
							int nTargetIdx,
							L_TEMP_SKILL cLSkill,
							bool bCounter,
							bool bPlaySE,
							OnCharaAction onAction,
							GameObject goShake = null)
	{
		//Prefab読込
		UnityEngine.Object objPref;

		//エフェクトマスタ情報
		List<M_EFFECT> listEffect = new List<M_EFFECT>();

		// Every object instantiated below is parented under this node, which is looked up by path
		// on each call.
		GameObject goParent = GameObject.Find( "Battle_UI/PlayerArea/Effect" );

		//エフェクトデータをキー名から検索して取得
		for( int i = 0 ; i < this.list_mEffect.Count ; i++ )
		{
			// Collects all rows with this name. If none match, the entry has no objects and update
			// sends it straight to ACTION.
			if( sKey == this.list_mEffect[i].EFFECT_NAME )
			{
				listEffect.Add( this.list_mEffect[i] );
			}
		}

		EffectInfo	info		= new EffectInfo();
		info.eState				= E_STATE.INIT;
		// An empty end list gives zero targets, so no per-target objects are made.
		info.nTargetCount		= listPosEd.Count;
		info.vecPosSt			= vecPosSt;
		info.listPos			= new List<Vector3>();
		info.listPosEd			= new List<Vector3>();
		info.nCharaIdx			= nCharaIdx;
		info.eTarget			= eTarget;
		info.nTargetIdx			= nTargetIdx;
		info.cLSkill			= cLSkill;
		info.bCounter			= bCounter;
		info.bPlaySE			= bPlaySE;
		info.onAction			= onAction;

		//ターゲット数分
		for( int i = 0 ; i < info.nTargetCount ; i++ )
		{
			info.listPos.Add( vecPosSt );
			info.listPosEd.Add( listPosEd[i] );
		}

		// Iterating by order value handles rows in order 1 upward, whatever their order in the
		// master. A later row with the same order replaces the earlier one's object and SE.
		for (int i = 1; i < (int)E_STATE.MAX; ++i )
		{
			foreach( M_EFFECT cEffect in listEffect )
			{
				//エフェクトが無ければ次へ
				if( string.IsNullOrEmpty( cEffect.EFFECT ) )
				{
					continue;
				} 

				//オーダがiじゃなかったら次へ
				if (i != cEffect.EFFECT_ORDER) {
					continue;
				}

				//オブジェクトの状態設定、生成
				objPref			= Singleton<AssetBundleMng>.getInstance.getAssetBundle( cEffect.EFFECT_PATH.ToLower() ).LoadAsset( cEffect.EFFECT );
				// The prefab comes from the asset bundle named by the row's path in lower case.
				GameObject go	= (GameObject)MonoBehaviour.Instantiate( objPref );
				go.transform.SetParent( goParent.transform );
				go.SetActive( false );
				// Puts every child renderer and particle system on the FG sorting layer.
				MC_Master.setMaterial_Shader( go, 5, ( GameObject goChild ) =>
				{
					//レンダラーがあれば前面レイヤーに設定
					if( goChild.GetComponent<Renderer>() )	goChild.GetComponent<Renderer>().sortingLayerName = "FG";

					//パーティクルがあれば前面レイヤーに設定
					if( goChild.GetComponent<ParticleSystem>() )	goChild.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "FG";

					return true;
				} );

				switch (cEffect.EFFECT_ORDER)
				{
					case (int)E_STATE.START:
						go.transform.position = info.vecPosSt;

						//開始時のエフェクト作成
						info.goEffectStart		= go;
						info.sEffectStartSE		= cEffect.SE;
						break;

					case (int)E_STATE.MOVE:
						//設定されている攻撃対象分ループ
						info.listEffectMove = new List<GameObject>();
						for (int j = 0; j < info.nTargetCount; j++)
						{
							// The first target reuses the instantiated object and the others get
							// clones. Clones copy its inactive state, so INIT must activate them.
							GameObject goMove = (0 == j) ? go : (GameObject)MonoBehaviour.Instantiate( go );
							goMove.transform.SetParent( goParent.transform );
							goMove.transform.position = info.vecPosSt;

							//移動時エフェクト配列に追加
							info.listEffectMove.Add(goMove);
						}
						info.sEffectMoveSE	= cEffect.SE;
						break;

					case (int)E_STATE.END:
						info.listEffectEnd = new List<GameObject>();
						for (int j = 0; j < info.nTargetCount; j++)  {
							GameObject goEnd = (0 == j) ? go : (GameObject)MonoBehaviour.Instantiate( go );
							goEnd.transform.SetParent( goParent.transform );

							//終了時のエフェクトのポジション設定
							goEnd.transform.position = info.listPosEd[j];

							//終了時エフェクト配列に追加
							info.listEffectEnd.Add(goEnd);
						}
						info.sEffectEndSE		= cEffect.SE;

						break;
				}
			}
		}

		//揺らしオブジェクト設定
		if( goShake )
		{
			info.goShake	= goShake;

			//コンポーネント無ければ、設定
			if( !info.goShake.GetComponent<MC_ShakeObject>() )	info.goShake.AddComponent<MC_ShakeObject>();

			//揺れ中でなければ
			if( !info.goShake.GetComponent<MC_ShakeObject>().isShake() )
			{
				//位置保存
				info.goShake.GetComponent<MC_ShakeObject>().setPos_origin( info.goShake.transform.localPosition );
			}

			// The shake duration follows the current battle speed.
			info.goShake.GetComponent<MC_ShakeObject>().setup( fSpd_ShakeTime, 40.0f, MC_ShakeObject.E_SHAKE_TYPE.ALL );
		}

		//エフェクト情報登録
		this.listEffect.Add( info );
	}

	/// <summary>
	/// エフェクト演出完了確認
	/// </summary>
	/// <returns>true:完了、false:演出中</returns>
	public bool	isAnimComplete()
	{
		//エフェクトリストが0ならtrue、そうでなければ、false
		return ( 0 == listEffect.Count ) ? true : false;
	}
}
