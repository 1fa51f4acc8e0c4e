using BrireFen;
using UnityEngine;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;
using BrireFen.WebApi;

/// <summary>
/// Scene controller.
/// シーンのコントローラクラス
/// シーケンスの流れは、常にこのクラス経由で判定し、次のシーンへ移行する
/// </summary>

public abstract class SceneController : ArcMonoBehaviour{

	/// <summary>
	/// Kept here for subclasses and callers; nothing in this class reads or writes it.
	/// </summary>
	public bool isTransitioning { get; set; }
		
	/// <summary>
	/// Awakeのかわりに呼んであげる初期化処理
	/// </summary>
    public virtual void InitializeScene(){
		Log4u.CheckRapTime("SceneController#InitializeScene()");
		SingletonMonoBehaviour<CommonRootController>.Instance.TurnOffOptionButton();
    }

	/// <summary>
	/// シーケンス終了前に呼び出してあげる整理処理
	/// </summary>
    public virtual void FinalizeScene(){
		Log4u.CheckRapTime("SceneController#FinalizeScene()");
    }

	/// <summary>
	/// シーン上にあるBackButtonボタンが押下された時に呼ばれる
	/// </summary>
	public virtual void OnBackButtonClick(){
	}

	/// <summary>
	/// シーン上にあるOptionButtonボタンが押下された時に呼ばれる
	/// </summary>
	public virtual void OnOptionButtonClick(){
	}
    
    	//シーン入る前の準備ができ終わったらtrueへsetしてよい
	public bool isWaitInitEnd=false;
	
}
