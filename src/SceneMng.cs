using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// シーン管理
/// </summary>
public class SceneMng : Singleton<SceneMng>
{
	/** シーンの状態 */
	private enum E_SCENE_STATE
	{
		WAIT,
		LOADING,
		COMPLETE,
	};

	/// <summary>カレントシーン</summary>
	private string			sCurrentScene;
	/// <summary>前回シーン</summary>
	private string			sPrevScene;
	/// <summary>モノビヘイビア</summary>
	private MonoBehaviour	mono;

	private const string EMPTY_SCENE		= "Empty";

	/// <summary>
	/// 指定されたパスからPrefabの読み込み
	/// </summary>
	/// <param name="sPath"></param>
	private void _loadPrefabScene(string sPath)
	{
		GameObject.Instantiate( Resources.Load( sPath ) );
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void init()
	{
	}

	/// <summary>
	/// 解放
	/// </summary>
	public void remove()
	{
	}

	/// <summary>
	/// シーン切り替え
	/// </summary>
	/// <param name="sSceneName"></param>
	public IEnumerator changeScene(string sSceneName)
	{
		// 前回シーンを保持
		sPrevScene = sCurrentScene;
		// カレントシーンを更新
		sCurrentScene = sSceneName;

		// プレハブからの読み込みを始めたら
		if( 0 <= sSceneName.IndexOf("/") )
		{
			// A name containing "/" is a Resources prefab path. The Empty scene replaces
			// everything, then the prefab is instantiated into it. This only works when run as a
			// coroutine.
			yield return SceneManager.LoadSceneAsync(EMPTY_SCENE,LoadSceneMode.Single);
			_loadPrefabScene(sSceneName);
			
		}
		// シーンロード
		else
		{
			// Unity finishes this load in the next frame, so the unloads below run before the new
			// scene is in place.
			SceneManager.LoadScene(sSceneName,LoadSceneMode.Single);
		}
		// コモンパックの解放
		Singleton<AssetBundleMng>.getInstance.unload_all(AssetBundleMng.E_LOAD_TYPE.COMMON,false);

		// ロードされている全リソースの解放
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// シーン追加
	/// </summary>
	/// <param name="sSceneName"></param>
	public void addScene(string sSceneName)
	{
		// プレハブからの読み込みを始めたら
		if( 0 <= sSceneName.IndexOf("/") )
		{
			_loadPrefabScene(sSceneName);
			
		}
		// シーンロード
		else
		{
			SceneManager.LoadScene(sSceneName,LoadSceneMode.Additive);
		}
	}

	/// <summary>
	/// 現在のアクティブシーンのシーン名を返す
	/// </summary>
	/// <returns></returns>
	public string getActiveSceneName()
	{
		// After a prefab change this is the Empty scene, not sCurrentScene.
		return SceneManager.GetActiveScene().name;
	}

	/// <summary>
	/// 前回のシーンのシーン名を返す
	/// </summary>
	/// <returns></returns>
	public string getPrevSceneName()
	{
		return sPrevScene;
	}
}
