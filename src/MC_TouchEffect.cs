/*
 * Spawns a particle star where the screen is touched, on the Common_Canvas/TapEffect layer. init()
 * caches the star prefab, half the canvas size and the canvas-to-screen scale, which playEffect()
 * uses to turn Input.mousePosition into a centre-origin anchored position. Each star is destroyed
 * after DESTROY_TIME seconds; setEnable gates playEffect, and setActhive toggles the whole layer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//-----------------------------------------------------------------
// パーティクル演出表示
// 
// 【タッチしたらスターをだす】
//----------------------------------------------------------------
public class MC_TouchEffect : Singleton<MC_TouchEffect>
{
	//!<	コモンキャンバスのポインタ
	private GameObject goCommonCanvas;
	//!<	エフェクト用オブジェクト
	private UnityEngine.Object objStar;
	//!<	タッチ座標
	private Vector2 vecStarPos;
	//!<	画面サイズ
	private Vector2 vecCanvasSize;
	//!<	画面とキャンバスサイズの比率
	private Vector2 vecScreenRatio;
	//!<	パーティクル再生許可フラグ
	private bool bEnablePlay;
	//!<	スターリソースキー
	private const string KEY_NAME = "TapStar";
	//!<	パーティクルの终了を監視して削除処理を行う時間
	private const int DESTROY_TIME = 1;

	//-----------------------------------------------------------------
	// 初期化処理
	//-----------------------------------------------------------------
	public void init(){
		// 生成場所を親にしてるCommon_Canvasがあるか確認
		if(!GameObject.Find("Common_Canvas")){ return; }
		// 動作ON
		bEnablePlay = true;
		// ルートオブジェクトを取得
		goCommonCanvas = GameObject.Find("Common_Canvas/TapEffect");
		// リソース取得
		SingletonMono<ResourceMng>.getInstance.load(KEY_NAME, "Graphics/Common/Prefab/TapStar");
		// Loads the prefab into ResourceMng under KEY_NAME and reads the same object back for
		// instantiation.
		objStar = SingletonMono<ResourceMng>.getInstance.getResource(KEY_NAME);
		// キャンパスサイズ取得
		vecCanvasSize = GameObject.Find("Common_Canvas").GetComponent<RectTransform>().sizeDelta;
		// サイズ比率計算
		vecScreenRatio.x = vecCanvasSize.x / Screen.width;
		// The ratio uses the screen size at init time; for example, a 640-wide canvas on a
		// 1280-pixel screen gives 0.5.
		vecScreenRatio.y = vecCanvasSize.y / Screen.height;
		// 座標を画面境界ではなキャンパスの中央が０座標になるように半分
		vecCanvasSize *= 0.5f;
	}

	//-----------------------------------------------------------------
	// エフェクトだーすよ
	//-----------------------------------------------------------------
	public void playEffect(){
		// ロックされていたら実行しない
		if(!bEnablePlay){return;}

		// With int arguments, Random.Range gives 0 to 359, used as a random spin around z.
		float rotateZ = UnityEngine.Random.Range(0,360);
		// タッチした場所を視覚効果のサイズに合わせて調整
		vecStarPos.x = Input.mousePosition.x * vecScreenRatio.x - vecCanvasSize.x; 
		// Pixels are scaled to canvas units and then shifted by half the canvas. With ratio 0.5
		// and half-width 320, a touch at x 640 maps to 0, the centre.
		vecStarPos.y = Input.mousePosition.y * vecScreenRatio.y - vecCanvasSize.y;
		// スター生成
		var obj = (GameObject)GameObject.Instantiate(objStar);
		// スターの整理
		obj.transform.SetParent(goCommonCanvas.transform);
		obj.name = KEY_NAME;
		obj.GetComponent<RectTransform>().anchoredPosition = vecStarPos;
		obj.transform.rotation = Quaternion.Euler(0,0,rotateZ);
		// 推奨スケールはZ軸が「1」　X軸、Y軸が「0」なので「1」に入れました。
		obj.transform.localScale = Vector3.one;
		// The delayed Destroy removes the star after DESTROY_TIME seconds, whether or not its
		// particles have finished.
		obj.GetComponent<ParticleSystem>().Play();
		// 指定時間待って削除
		GameObject.Destroy( obj , DESTROY_TIME);
	}
	//
	// パーティクル実行のON/OFFスイッチ
	//
	public void setEnable( bool isEnable = true ){
		bEnablePlay = isEnable;
	}
	
	//-----------------------------------------------------------------
	// エフェクト親オブジェクトの表示切り替え
	//-----------------------------------------------------------------
	public void setActhive(bool isActhive){
		// goCommonCanvas is set only by init, so init must have found Common_Canvas first.
		goCommonCanvas.SetActive(isActhive);
	}
}
