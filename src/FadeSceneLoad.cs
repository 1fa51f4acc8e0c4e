/*
 * Draws a full-screen black overlay whose alpha is animated by fade coroutines, and chains a
 * fade-out with asset release and an asynchronous scene load. FadeIn and FadeOut write fadeAlpha
 * and isFading, and OnGUI reads them every GUI pass to paint the overlay. The component keeps one
 * surviving instance across scene loads and runs a fade-in when it starts.
 */
using UnityEngine;
using System.Collections;
using BrireFen.AssetBundleSystem;

public class FadeSceneLoad : SingletonMonoBehaviour<FadeSceneLoad>
{
	private Texture2D 	blackTexture;
	private float Interval = 0.5f;
	public float 		fadeAlpha = 0.0f;
	private bool 		isFading = false;

	private void Awake() {
		blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
		blackTexture.SetPixel( 0, 0, Color.white);
		blackTexture.Apply();
		SetInstance(this);
		// If the singleton is already another instance, only this component is destroyed, not its
		// GameObject.
		if(this != SingletonMonoBehaviour<FadeSceneLoad>.Instance){
			Destroy(this);
		}else{
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
	private void Start(){
		StartCoroutine(this.FadeIn());
	}
	
	public void OnGUI()	{		
		if(!isFading) return;
			
		// 黒テクスチャを描く！
		GUI.color = new Color( 0,0,0, fadeAlpha );
		// GUI.color multiplies the texture, so the overlay draws black at alpha fadeAlpha.
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture );	
	}
	
	public void LoadLevel( string scene , float interval ){
		StartCoroutine( this.TransScene( scene, interval) );
	}
	
	/// <summary>
	/// The fade-out finishes before bundles are released and loading starts. Nothing here fades
	/// back in, so the overlay stays opaque until FadeIn runs.
	/// </summary>
	private IEnumerator TransScene( string scene , float interval ) {
		
		yield return StartCoroutine( this.FadeOut() );

		
		if (AssetBundleResources.Instance != null) {
			AssetBundleResources.Instance.Release ();
		}
		
		AsyncOperation async = Application.LoadLevelAsync(scene);
		while (!async.isDone) {
			Log4u.Log("Load progress =" + async.progress, LogErrorLevel.DEBUG);
			yield return 0;
		}
		
	}
	
	public IEnumerator FadeIn()
	{
		Log4u.Log("@@_FadeIn",LogErrorLevel.DEBUG);
		
		float time = 0;
		isFading = true;
		fadeAlpha = 1.0f;
		if(isFading){
			// With Interval 0.5, at time 0.25 the alpha is Lerp(1, 0, 0.5) = 0.5. The loop can
			// stop short of the end, so the alpha is then set exactly.
			while (time <= Interval)
			{
				fadeAlpha = Mathf.Lerp(1.0f, 0.0f, time/Interval);
				time += Time.deltaTime;
				yield return 0;
			}
		}
		fadeAlpha = 0.0f;

	}

	public IEnumerator FadeIn( System.Action callback )	{
		
		Log4u.Log("@@_FadeIn",LogErrorLevel.DEBUG);
		
		float time = 0;
		isFading = true;
		fadeAlpha = 1.0f;
		if(isFading){
			while (time <= Interval)
			{
				fadeAlpha = Mathf.Lerp(1.0f, 0.0f, time/Interval);
				time += Time.deltaTime;
				yield return 0;
			}
		}
		fadeAlpha = 0.0f;
		callback ();
	} 



	public IEnumerator FadeOut()
	{
		Log4u.Log("@@_FadeOut",LogErrorLevel.DEBUG);

		float time = 0;
		isFading = true;
		fadeAlpha = 1.0f;
		if(isFading){
			while (time <= Interval)
			{
				fadeAlpha = Mathf.Lerp(0.0f, 1.0f, time/Interval);
				time += Time.deltaTime;
				yield return 0;
			}
		}
		fadeAlpha = 1.0f;

		//メモリの解放
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

	}

	/// <summary>
	/// Unused assets are unloaded both before and after the fade, and the callback runs only after
	/// the overlay is fully opaque.
	/// </summary>
	public IEnumerator FadeOut( System.Action callback )
	{
		Log4u.Log("@@_FadeOut",LogErrorLevel.DEBUG);

		//メモリの解放
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		float time = 0;
		isFading = true;
		fadeAlpha = 1.0f;
		if(isFading){
			while (time <= Interval)
			{
				fadeAlpha = Mathf.Lerp(0.0f, 1.0f, time/Interval);
				time += Time.deltaTime;
				yield return 0;
			}
		}
		fadeAlpha = 1.0f;

		//メモリの解放
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		callback ();
	}
}
