/*
 * Drives an enemy on the battle field. InitFaces loads the enemy's prefab from an asset bundle
 * under this object, fetches the drop-item prefab and records the starting scale. In each
 * RoundAction, a model that has died plays the death sequence once: the info panel shrinks, the
 * legacy animation plays, drop items spawn with icons, then the prefab is destroyed. ReleaseCast
 * undoes this for reuse by deactivating the object, destroying drops and info, clearing the model,
 * resetting the death flag and restoring the scale.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using System.Collections.Generic;

public class EnemyCastComponent : CastComponent
{
	private bool deadEnd;
	private float damageMovePMX = 1.0f;
	private float DamageMovePMX {
		get
		{
			// Each read flips the stored sign and returns it, so successive reads give -1, 1, -1
			// and so on.
			return damageMovePMX *= -1.0f;
		}
	}
	private GameObject myPref;
	/// <summary>
	/// itemのプレハブ
	/// </summary>
	private GameObject myItem;
	/// <summary>
	/// ドロップしたアイテムを保持するリスト
	/// </summary> 
	List<GameObject> dropItemObj = new List<GameObject>(); 
	/// <summary>
	/// 親のオブジェクトのスケールを最初と同じに
	/// </summary>
	Vector3 defaultScale;

	public override void Awake()
	{
		base.Awake();
	}

	public override void ReleaseCast() 
	{
		gameObject.SetActive(false);
		dropItemObj.ForEach((obj)=>{
			Destroy(obj);
		});
		dropItemObj.Clear();
		MyCast = null;
		deadEnd = false;
		gameObject.transform.localScale = defaultScale;

		if (MyInfo != null)
		{
			Destroy(MyInfo.gameObject);
		}
	}
	public override IEnumerator RoundAction()
	{
		IsActEnd = false;
		// deadEnd stops the death sequence from starting again in later rounds until ReleaseCast
		// clears it.
		if(!MyCast.Alive && !deadEnd)
		{
			yield return StartCoroutine(deadAction());
		}
		yield return null;
		IsActEnd = true;
	}

	public override IEnumerator InitFaces()
	{
		yield return null;

		// The casts require MyCast to be an EnemyCastModel, so InitFaces has to run after MyCast
		// is set.
		AssetPath = ((EnemyCastModel)MyCast).AssetPath;
		AssetName = ((EnemyCastModel)MyCast).AssetName;

		//顔画像の取得
		if (AssetPath!=null && AssetName!=null) 
		{
			yield return StartCoroutine(AssetBundleResources.Instance.LoadPrefab(AssetPath, AssetName, (r) => 
			{
				if(r!=null)
				{
					myPref = Instantiate(r,gameObject) as GameObject;
					myPref.transform.localPosition=Vector3.zero;
					// Layer 15 is applied recursively to the whole instantiated hierarchy, not
					// only its root.
					changeLayer(myPref, 15);
					MyFace=null;
				}
			})	);
		}

        //アイテムの親オブジェクトの取得
		myItem = (GameObject)Resources.Load("Battle/Prefabs/DropItem");
		// Recorded here so that ReleaseCast can put the scale back after the object is reused.
		defaultScale = transform.localScale;
	}

	public override void ShowActiveStatus( bool isActive )
	{
		MyInfo.SetAngryMark( isActive );
	}

	/// <summary>
	/// やられたときの処理.
	/// </summary>
	/// <returns>The action.</returns>
	IEnumerator deadAction()
	{
		deadEnd = true;
		if (MyInfo != null) {
			iTween.ScaleTo (MyInfo.gameObject, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 0.25f));
		}
		//アニメーション再生
		gameObject.animation.Play ();
		//ドロップ開始
		StartCoroutine (dropItem ());
		while (gameObject.animation.isPlaying) {
			yield return null;
		}
		//Objの削除
		Destroy (myPref);
	}
	
	IEnumerator dropItem(){
		EnemyCastModel enemyData = MyCast as EnemyCastModel;
		// Each drop entry gets one DropItem instance, added to dropItemObj before its icon loads
		// so that ReleaseCast can destroy it; PlayerItem.Init runs after the icon load returns.
		foreach (BrireFen.WebApi.L_TEMP_ENEMY_DROP iDdata in enemyData.DropList)
		{
			GameObject itemPrefab = Instantiate( myItem, gameObject ) as GameObject;
			dropItemObj.Add(itemPrefab);
			yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(
				iDdata.ICONASSETPATH, iDdata.ICONASSETNAME, (r) =>
				{
					if (r != null)
					{
						//アイテムアイコンの取得
						itemPrefab.SearchChild("ItemFace").GetComponent<SpriteRenderer>().sprite = r;
					}
				})
			);
			itemPrefab.GetComponent<PlayerItem>().Init( (QuestItemType)iDdata.ITEMTYPE, iDdata.ITEMID, iDdata.ITEMNUM);
		}

	}
	
	/// <summary>
    /// 引数に渡したオブジェクトを指定したレイヤーに設定
    /// </summary>
    /// <param name="obj">GameObject</param> 
    /// <param name="layer">レイヤー</param> 
    private void changeLayer(GameObject obj, int layer)
    {
        if (obj != null)
        {
            obj.layer = layer;

            foreach (Transform child in obj.transform)
            {
                child.gameObject.layer = layer;

                //さらに子に使えるように.
                changeLayer(child.gameObject, layer);
            }
        }
    }
}
