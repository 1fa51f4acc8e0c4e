using System;
using UnityEngine;

/// <summary>
/// MonoBehaviourを継承したクラス。
/// 共通処理を記述することができる。
/// </summary>
public class ArcMonoBehaviour : MonoBehaviour
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public ArcMonoBehaviour()
	{
	}

	/// <summary>
	/// Start メソッド
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Update メソッド
	/// </summary>
	void Update()
	{
	}

	/// <summary>
	/// オブジェクトを生成
	/// </summary>
	/// <param name="obj">
	/// A <see cref="GameObject"/>
	/// 生成するオブジェクト
	/// </param>
	/// <returns>
	/// A <see cref="GameObject"/>
	/// 生成したオブジェクト
	/// </returns>
	[Obsolete( "Instantiateを利用する場合, 基本的には親オブジェクトを指定してください" )]
	protected GameObject Instantiate( GameObject obj )
	{
		return UnityEngine.Object.Instantiate( obj ) as GameObject ;
	}

	/// <summary>
	/// 親オブジェクトにオブジェクトを生成
	/// </summary>
	/// <param name="resourceObj">
	/// A <see cref="GameObject"/>
	/// 生成するオブジェクト
	/// </param>
	/// <param name="parentObj">
	/// A <see cref="GameObject"/>
	/// 親オブジェクト
	/// </param>
	/// <returns>
	/// A <see cref="GameObject"/>
	/// 生成したオブジェクト
	/// </returns>
	protected GameObject Instantiate( GameObject resourceObj, GameObject parentObj )
	{
		Vector3 pos = new Vector3() ;
		
		// 親オブジェクト情報があれば設定
		if( parentObj != null )
		{
			Vector3 parentPos = parentObj.transform.localPosition ;
			// The child starts at the parent's local position, then is placed under the parent, so
			// it ends up offset from the parent.
			pos = new Vector3( parentPos.x, parentPos.y, parentPos.z ) ;
		}
		
		return Instantiate( resourceObj, pos, Quaternion.identity, parentObj ) ;
	}

	/// <summary>
	/// 親オブジェクトにオブジェクトを生成
	/// </summary>
	/// <param name='resourceObj'>
	/// 生成するオブジェクト
	/// </param>
	/// <param name='position'>
	/// 生成位置
	/// </param>
	/// <param name='rotation'>
	/// 生成した際の回転量
	/// </param>
	/// <param name='parentObj'>
	/// 親オブジェクト
	/// </param>
	protected GameObject Instantiate( GameObject resourceObj, Vector3 position, Quaternion rotation, GameObject parentObj )
	{
		
		// 親オブジェクトの情報を確認
		if( parentObj == null )
		{
			// A null parent returns null, so callers have to check the result.
			Debug.LogError( "親オブジェクトがNullです。" ) ;
			return null ;
		}
		
		GameObject instantiateObj = UnityEngine.Object.Instantiate(
			resourceObj,
			position,
			rotation ) as GameObject ;
		
		// Drops the "(Clone)" suffix Unity adds, so the object can be found by the prefab's name.
		instantiateObj.name = resourceObj.name ;
		
		// 親オブジェクトに生成オブジェクトを配置
		instantiateObj.transform.parent = parentObj.transform ;
		//生成したオブジェクトの倍率を変更
		instantiateObj.transform.localScale = new Vector3 (1, 1, 1);
		// The scale is reset to 1 after parenting, so the parent's scale does not change the
		// child's size.
		return instantiateObj ;
	}

}
