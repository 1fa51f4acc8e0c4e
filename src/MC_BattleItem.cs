/*
 * Animates item drops in battle. setup finds the enemy parent and loads the drop prefab, and init
 * creates the drop list; both must run before addDropItem. addDropItem spawns a sprite object
 * under the enemy parent and starts it on a curved fall to one side. update moves each DROP item
 * along a quadratic curve and parks it in WAIT at its landing point. deleteDropItem_all destroys
 * every spawned object, and switchBattleSpeed sets the fall duration.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// バトル中のドロップアイテム管理クラス
/// </summary>
public class MC_BattleItem {

	private GameObject	goEnemy;				//敵ベースオブジェクト
	private Object		objDropItem;			//ドロップアイテムのPrefab
	private List<DropItem> listDrop = null;		//ドロップ情報リスト

	//ドロップアイテムの状態
	private enum	E_STATE{
		WAIT	= 0,				//待機中
		DROP,						//ドロップ演出中	
	};
	//移動時間(秒)
	private const float MOVE_TIME		= 1.0f;					//移動時間(秒)
	/// <summary>
	/// Stays zero until switchBattleSpeed is called; at speed 2 the fall takes 0.5s.
	/// </summary>
	private float		fSpd_ItemDrop;							//スロー演出の処理速度

	//ドロップアイテムの情報
	class DropItem{
		public GameObject goItem;
		public Vector3    vecPos;				//現在の位置
		public float      fRotate;		        //現在の角度(左に上がります)
		public Vector3    vecPoint;				//２次ベジェ用制御点
		public Vector3    vecPosSt;				//開始位置
		public Vector3    vecPosEd;				//終了位置
		public float      fMoveStartTime;		//移動開始時間
		public E_STATE    eState;				//状態
	};


	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MC_BattleItem() 
	{
	}

	/// <summary>
	/// バトルモードによるモーション速度変更イベント
	/// </summary>
	/// <param name="fSpeed">バトルモード速度</param>
	public void	switchBattleSpeed( float fSpeed )
	{
		fSpd_ItemDrop		= MOVE_TIME / fSpeed;
	}

	/// <summary>
	/// バトル中ドロップ演出の初期化
	/// </summary>
	public void init() 
	{
		this.listDrop = new List<DropItem>();
	}

	/// <summary>
	/// ドロップアイテムで使用するリソースの読み込みとセットアップを行う。
	/// </summary>
	public void setup()
	{
		//敵の親オブジェクトを取得
		goEnemy		= GameObject.Find( "Battle_UI/Enemy" );

		//Prefab読込
		this.objDropItem	= Singleton<AssetBundleMng>.getInstance.getAssetBundle("quest").LoadAsset<GameObject>("Battle_DropItem");
	}


	/// <summary>
	/// ドロップアイテムの更新処理
	/// </summary>
	public void update()
	{
		//ドロップアイテムがない場合処理を抜ける
		if(null == listDrop || 0 == listDrop.Count) return;

		foreach(DropItem cItem in listDrop) {
			switch( cItem.eState ) {
			//ドロップ中
			case E_STATE.DROP:
				//2次ベジェで計算
				float calc = (Time.time - cItem.fMoveStartTime) / fSpd_ItemDrop;
				// x and y follow the curve through vecPoint, which sits above the landing x, while
				// z stays as set.
				cItem.vecPos.x = MC_Math.getBezPoint( cItem.vecPosSt.x, cItem.vecPoint.x, cItem.vecPosEd.x, calc );
				cItem.vecPos.y = MC_Math.getBezPoint( cItem.vecPosSt.y, cItem.vecPoint.y, cItem.vecPosEd.y, calc );

				//ドロップ完了
				if( 1.0f <= calc ) {
					cItem.eState        = E_STATE.WAIT;
					// Snaps to the landing point so overshoot past calc 1 is removed; a WAIT item
					// is not moved again.
					cItem.vecPos        = cItem.vecPosEd;
				}

				// Local space, because items are parented under the enemy object.
				cItem.goItem.transform.localPosition = cItem.vecPos;

				break;
			}
		}
	}

	/// <summary>
	/// ドロップアイテム生成処理
	/// </summary>
	/// <param name="cLEnemyDrop">生成するアイテムのドロップ情報</param>
	/// <param name="vecPos">生成座標</param>
	public void addDropItem( L_TEMP_ENEMY_DROP cLEnemyDrop, Vector3 vecPos ) 
	{
		DropItem	cItem = new DropItem();
		Sprite		sprite;

		cItem.vecPos  	= vecPos;

		// A positive rank uses the chest sprite for that rank, so rank 3 gives "Chest_l_3";
		// otherwise the icon fields pick the sprite.
		if (0 < cLEnemyDrop.ITEM_RANK)
		{
			sprite		= Singleton<GX_Sprite>.getInstance.getSprite( "Chest_l_" + cLEnemyDrop.ITEM_RANK, string.Empty );
		} 
		//sprite名が登録されていない場合
		else if (string.IsNullOrEmpty(cLEnemyDrop.ICON_SPRITE_NAME))
		{
			sprite		= Singleton<GX_Sprite>.getInstance.getSprite( "MC_SP_Quest", cLEnemyDrop.ICON_ASSET_NAME + ".png" );
		} 
		else if (string.IsNullOrEmpty(cLEnemyDrop.ICON_SPRITE_NAME))
		{
			sprite		= Singleton<GX_Sprite>.getInstance.getSprite( cLEnemyDrop.ICON_ASSET_NAME, string.Empty );
		}
		else
		{
			sprite		= Singleton<GX_Sprite>.getInstance.getSprite( cLEnemyDrop.ICON_ASSET_NAME, cLEnemyDrop.ICON_SPRITE_NAME );
		}

        cItem.goItem = (GameObject)GameObject.Instantiate(objDropItem);
		cItem.goItem.GetComponent<SpriteRenderer>().sprite = sprite;
		//キャラリストに追加
        cItem.goItem.transform.SetParent(goEnemy.transform);

        cItem.eState = E_STATE.DROP;

		//ドロップ演出の座標設定
        cItem.vecPosSt = cItem.vecPos = cItem.vecPosEd = cItem.vecPoint = vecPos;
		// Shifts the roll around zero and then pushes it 10 further from zero, so a drop never
		// lands straight down. A roll of 30 gives -20 and then -30, and a roll of 70 gives 20 and
		// then 30.
		float range = MC_BattleMaster.getRandom( 0, 100 ) - 50;
		range += ( 10.0f * (( range < 0.0f ) ? -1.0f : 1.0f ) );
		cItem.vecPosEd.x  += range;
		// The landing height is fixed in the parent's local space, whatever the start height.
		cItem.vecPosEd.y	 = -60.0f;
		cItem.vecPoint.x	 = cItem.vecPosEd.x;
		// The peak rises with the sideways distance: a range of -30 puts the control point 220
		// above the start.
		cItem.vecPoint.y	 = cItem.vecPosSt.y + ( 100.0f + Mathf.Abs( range * 4.0f ) );
		cItem.fMoveStartTime = Time.time;

		//マテリアルを適用
        MC_Master.setMaterial_Shader(cItem.goItem, cItem.goItem.layer, null );

		// Placed at the start point immediately so it does not appear at the prefab position
		// before the first update.
		cItem.goItem.transform.localPosition = cItem.vecPos;

		listDrop.Add(cItem);

	}

	/// <summary>
	/// ドロップアイテムの削除処理
	/// </summary>
	public void deleteDropItem_all()
	{
		// Requires init to have created listDrop.
		for (int i = 0; i < listDrop.Count; i++)
		{
			GameObject.Destroy(listDrop[i].goItem);
			listDrop[i].goItem = null;
		}
		listDrop.Clear();
	}

}
