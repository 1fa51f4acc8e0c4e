/*
 * Keeps one static Instance per T: the first caller of SetInstance takes it and clears it when
 * destroyed, while later callers destroy their own GameObject.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : ArcMonoBehaviour {
	
	public static T Instance{
		get;
		private set;

	}
	#region バグ(?)対策

	event System.Action destroyEvent = ()=>{};
	static System.Action bef;
	#endregion 

	protected bool SetInstance(T instance){
		if (Instance == null) {
			Instance = instance;
			destroyEvent += destroyInstance;
			return true;//自分がインスタンスを持つことに成功
		} else {
			Destroy(this.gameObject);
			return false;//自分がインスタンスを持つことに失敗
		}
	}

	protected virtual void OnDestroy(){

		destroyEvent.Invoke ();
	}


	void destroyInstance(){
		Instance = default(T);
		Destroy (this.gameObject);
	}
	
}
