/*
 * Loads sprites, audio clips, materials, prefabs and whole asset bundles from ".pack" files in the
 * app's persistent data folder, and caches what it loads. LoadDb must run first, because it fills
 * ResourcDatas from the local bundle list, and each loader that reaches the file step needs an
 * entry there for the bundle name and version. The dictionaries are static, so every instance
 * shares the same caches. LoadAll, LoadAssetBundle and the four-argument LoadSprite queue on
 * isNowLoading, and LoadPrefab queues on IsLoadPrefab. Each clears its flag before calling back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrireFen.WebApi;

namespace BrireFen.AssetBundleSystem
{
	public class AssetBundleResources : SingletonMonoBehaviour< AssetBundleResources > {

		/// <summary>
		/// Holds one loaded bundle; the stored bundle may be null when a load returned none.
		/// </summary>
		class AssetBundleRef
		{
			public AssetBundle assetBundle;
		}
		
		/// <summary>
		/// One row of the local bundle list, copied by LoadDb; version goes to
		/// LoadFromCacheOrDownload, so a new version number makes the cache read the file again.
		/// </summary>
		class AssetBundleDatas
		{
			public string name;
			public int version;
			public int cache_type;
			public long checksum;
		}
		string AssetBundleUrl;

		/// <summary>
		/// Bundle cache keyed by bundle name; SetAssetBundleDic keeps the first entry stored for a
		/// name, even a null bundle.
		/// </summary>
		static Dictionary<string, AssetBundleRef> AssetBundleDic;
		static Dictionary<string, AssetBundleDatas> ResourcDatas;

		/// <summary>
		/// Sprite cache keyed "bundle/file", filled by LoadPreceding and the four-argument
		/// LoadSprite, and emptied by Release.
		/// </summary>
		static Dictionary<string, Sprite> SpriteDsic;
		static Dictionary<string, AudioClip> AudioClipDic;
		/// <summary>
		/// Prefab cache keyed "bundle_file", with an underscore where the sprite keys use a slash.
		/// </summary>
		static Dictionary<string, GameObject> GameObjectDic;

		/// <summary>
		/// One-clip cache for LoadAudioClip: the last clip loaded and the bundle it came from.
		/// </summary>
		string TempAudioClipPath;
		AudioClip TempAudioClip;
		/// <summary>
		/// Gate shared by the gated loaders; every exit path must clear it, or later loads wait
		/// forever.
		/// </summary>
		private bool isNowLoading;
		/// <summary>
		/// Separate gate for LoadPrefab, held across its cache check and its call to
		/// LoadAssetBundle.
		/// </summary>
		private bool IsLoadPrefab;

		/// <summary>
		/// Bundle from the latest LoadAll; null while the three-argument overload runs and after a
		/// failed read.
		/// </summary>
		AssetBundle AssetBundleAll;


		// Use this for initialization
		void Awake ()
		{
			// Each dictionary is created only when null, so a later instance reuses the caches
			// instead of emptying them.
			if( AssetBundleDic == null ){
				AssetBundleDic = new Dictionary<string, AssetBundleRef>();
			}
			if( ResourcDatas == null ){
				ResourcDatas = new Dictionary<string, AssetBundleDatas>();
			}
			if( SpriteDsic == null ){
				SpriteDsic = new Dictionary<string, Sprite>();
			}
			if( GameObjectDic == null ){
				GameObjectDic = new Dictionary<string, GameObject>();
			}
			TempAudioClipPath = null;
			TempAudioClip = null;
			isNowLoading = false;
			Caching.maximumAvailableDiskSpace = 419430400;
			Caching.expirationDelay = 259200;
			SetInstance( this );
		}

		void OnDisable()
		{
			Log4u.Log( "@@_AssetBundle_End", LogErrorLevel.DEBUG );
		}
		void Start()
		{
			AssetBundleUrl = "file:///" + Application.persistentDataPath + "/";
			isNowLoading = false;
			Log4u.Log( "AssetBundleUrl =" + AssetBundleUrl, LogErrorLevel.DEBUG );
		}

		/// <summary>
		/// Empties the sprite and prefab caches and asks Unity to unload unreferenced assets; the
		/// bundle cache, the audio clip and the LoadDb list are left as they are.
		/// </summary>
		public void Release()
		{
			SpriteDsic.Clear();
			GameObjectDic.Clear();
			Resources.UnloadUnusedAssets();

		}

		/// <summary>
		/// The key must match LoadSprite's "bundle/file" form; removing a missing key does nothing.
		/// </summary>
		public void ReleaseSprite( string Path, string FileName )
		{
			SpriteDsic.Remove(Path + "/" + FileName);
		}

		/// <summary>
		/// Rebuilds the bundle list from every row of the local table; Dictionary.Add throws if two
		/// rows share a bundle name, and otherwise the method returns true.
		/// </summary>
		public bool LoadDb()
		{
			ResourcDatas.Clear();
			//ダウンロードしてあるアセットバンドルダウンロード
			List<L_ASSET_BUNDLE_LIST> list_data = LocalDataController.GetData<L_ASSET_BUNDLE_LIST>();

			foreach (L_ASSET_BUNDLE_LIST data in list_data) {
				AssetBundleDatas ad = new AssetBundleDatas();
				ad.name = data.ASSETBUNDLENAME;
				ad.version = data.VERSION;
				ad.checksum = data.CHECKSUM;
				ad.cache_type = data.CACHETYPE;
				ResourcDatas.Add(data.ASSETBUNDLENAME, ad);
			}
			return true;
		}

		//起動時キャッシュしておくもの
		public IEnumerator LoadPreceding()
		{
			// Filled by the LoadAll callback; it is an empty array when the bundle could not be
			// read, so the inner loop is skipped.
			Object[] tempObject = null;
			int seelect_count = 0;
			//全部のスプライトアセットバンドルを読み込み
			SqlCondition condition = new SqlCondition();
			// Only bundles whose CACHE_TYPE is 1 are preloaded.
			condition.Where( "CACHE_TYPE", 1 );
			List<L_ASSET_BUNDLE_LIST> list_data = LocalDataController.GetData<L_ASSET_BUNDLE_LIST>( condition );

			foreach( L_ASSET_BUNDLE_LIST data in list_data ){
				yield return StartCoroutine( LoadAll( data.ASSETBUNDLENAME, ( object[] r ) =>
	                                      {
						tempObject = (UnityEngine.Object[])r;
					}));

				for( var i=0;i<tempObject.Length;i++ ){
					// Only Sprite objects are kept, and names already cached are skipped, so with
					// duplicate names the first sprite wins.
					if( !SpriteDsic.ContainsKey( data.ASSETBUNDLENAME + "/" + tempObject[i].name ) && tempObject[i].GetType() == typeof(Sprite) ){
						SpriteDsic.Add( data.ASSETBUNDLENAME + "/" + tempObject[i].name, (Sprite)tempObject[i] );
						// The counter starts at 0 and carries over between bundles, so the first
						// one-frame pause comes at the 11th sprite added, then at the 21st, 31st
						// and so on.
						if( seelect_count == 10 ){
							seelect_count = 0;
							yield return 0;
						}
						seelect_count++;
					}
				}
				tempObject = null;
			}
		}
		
		public IEnumerator LoadAudioClip( string Path, string FileName, System.Action<AudioClip> callback )
		{
			object loadObject = null;
			// The clip is reused only when both the bundle name and the clip's own name match the
			// last load.
			if( TempAudioClip != null && Path == TempAudioClipPath && TempAudioClip.name == FileName ){
				callback( TempAudioClip );
				yield break;
			}
			yield return StartCoroutine( LoadAssetBundle( Path, FileName, typeof( AudioClip ), ( object r ) =>
			                     {
				loadObject = r;
			}));
			// On failure LoadAssetBundle hands back a plain object, so this cast fails and a new
			// empty clip is passed instead; that clip is not cached.
			if( ( loadObject as AudioClip ) == null ){
				callback( new AudioClip() );
			}else{
				TempAudioClipPath = Path;
				TempAudioClip = loadObject as AudioClip;
				callback( loadObject as AudioClip );
			}
		}
		
		public IEnumerator LoadMaterial( string Path, string FileName, System.Action<Material> callback )
		{
			object loadObject = null;
			yield return StartCoroutine( LoadAssetBundle( Path, FileName, typeof( Material ), ( object r ) =>
			                     {
				loadObject = r;
			}));
			// Passes null when the result is not a Material, which includes the plain failure
			// object.
			callback( loadObject as Material );
		}
		
		public IEnumerator LoadPrefab( string Path, string FileName, System.Action<GameObject> callback )
		{
			object loadObject = null;
			GameObject TempObj = null;

			while (IsLoadPrefab) {
				yield return 0;
			}
			IsLoadPrefab = true;

			// A cached prefab skips the bundle load entirely.
			if( GameObjectDic.ContainsKey( Path + "_" + FileName )){
				GameObjectDic.TryGetValue( Path + "_" + FileName, out TempObj );
				IsLoadPrefab = false;
				callback( TempObj );
				yield break;
			}
			
			yield return StartCoroutine( LoadAssetBundle( Path, FileName, typeof( GameObject ), ( object r ) =>
			                     {
				loadObject = r;
			}));
			// On failure a new empty GameObject is passed on without being cached, so the next
			// call tries the bundle again.
			if( ( loadObject as GameObject ) == null ){
				IsLoadPrefab = false;
				callback( new GameObject() );
			}else{
				TempObj = loadObject as GameObject;
				GameObjectDic.Add( Path + "_" + FileName , TempObj );
				Resources.UnloadUnusedAssets();
				IsLoadPrefab = false;
				
				callback( TempObj );
			}
		}
		
		
		/// <summary>
		/// Clears AssetBundleAll, then passes on the whole content of the bundle named by Path from
		/// the two-argument LoadAll.
		/// </summary>
		public IEnumerator LoadAll( string Path, string FileName, System.Action<object[]> callback )
		{
			object[] loadObject = null;
			AssetBundleAll = null;
			yield return StartCoroutine( LoadAll( Path, ( object[] r ) =>
			                                     {
				loadObject = r;
			}));
			callback( loadObject );
		}


		public IEnumerator LoadAll( string Path, System.Action<object[]> callback )
		{
			while( isNowLoading ){
				yield return 0;
			}
			isNowLoading = true;

			object[]	LoadObject = new object[0];
			string FilePath = null;

			// Strips carriage returns: "cards\r" becomes "cards", and the file read is
			// "cards.pack".
			Path = Path.Replace("\r",string.Empty);

			SqlCondition condition = new SqlCondition();

			AssetBundle bundle = null;
			FilePath = Path + ".pack";

			// This loader throws for a bundle missing from the LoadDb list; it clears the gate
			// first so waiting loads can go on.
			if( !ResourcDatas.ContainsKey( Path )){
				isNowLoading = false;
				throw new System.Exception( "No Assetbundle List" );
			}

			AssetBundleDatas resourcData = ResourcDatas[Path];

			// A cached bundle gives all its objects at once; a cached null entry falls through to
			// reading the file.
			if( AssetBundleDic.ContainsKey( Path ) ){
				bundle = GetAssetBundleDic( Path );
				if( bundle != null ){
					LoadObject = bundle.LoadAll();
					isNowLoading = false;
					callback( LoadObject );
					yield break;
				}
			}

			// LoadFromCacheOrDownload needs the cache system to be ready, so this waits one frame
			// at a time.
			while( !Caching.ready )
				yield return null;
			
			WWW www = null;
			using( www = WWW.LoadFromCacheOrDownload( AssetBundleUrl + FilePath, resourcData.version )){
				yield return www;
				
				// On error LoadObject stays the empty array, so callers get zero objects and never
				// null.
				if( www.error != null ){
					Log4u.Log( "@@_AssetBundleResourcesError_" + www.error, LogErrorLevel.DEBUG );
					Log4u.Log( "@@_URL+FilePath =" + AssetBundleUrl + FilePath, LogErrorLevel.DEBUG );
					NotFound( FilePath, "all" );
				}else{
					bundle = www.assetBundle;
					SetAssetBundleDic( Path, bundle );
					LoadObject = bundle.LoadAll();
				}
				www.Dispose();
			}
			AssetBundleAll = bundle;
			isNowLoading = false;
			callback( LoadObject );
		}

		/// <summary>
		/// Loads one object by name, trying the bundle cache and then the file; on failure the
		/// callback gets a plain new object, and callers detect that by casting.
		/// </summary>
		public IEnumerator LoadAssetBundle( string Path, string fileName ,System.Type type, System.Action<object> callback )
		{
			while( isNowLoading ){
				yield return 0;
			}
			isNowLoading = true;

			SqlCondition condition = new SqlCondition();

			AssetBundle bundle = null;
			object LoadObject = null;

			string FilePath = Path + ".pack";

			// A cached bundle is used only when it is not null.
			if( GetAssetBundleDic( Path ) != null ){
				bundle = GetAssetBundleDic( Path );
				LoadObject = bundle.Load( fileName );
				isNowLoading = false;
				callback( LoadObject );
				yield break;
			}

			// A bundle missing from the list gets the plain failure object without any file
			// access.
			if( !ResourcDatas.ContainsKey( Path )){
				Log4u.Log( "@@_そんなアセットバンドルないよう " + Path, LogErrorLevel.DEBUG );
				NotFound( Path, fileName );
				LoadObject = new object();
				isNowLoading = false;
				callback( LoadObject );
				yield break;
			}

			AssetBundleDatas resourcData = ResourcDatas[Path];

			while( !Caching.ready )
				yield return null;
			
			WWW www = null;

			using( www = www = WWW.LoadFromCacheOrDownload( AssetBundleUrl + FilePath, resourcData.version )){
				// Polls each frame until the request finishes or reports an error.
				while( !www.isDone && www.error == null ){
					yield return 0;
				}
				
				if( www.error != null ){
					AssetBundle tmp = GetAssetBundleDic( Path );
					if( tmp == null ){
						isNowLoading = false;
						callback( new object() );
						yield break;
					}
					LoadObject = GetAssetBundleDic( Path ).Load( fileName );
					if( LoadObject != null ){
						isNowLoading = false;
						callback( LoadObject );
					}else{
						Log4u.Log( "@@_AssetBundleResourcesError_" + www.error, LogErrorLevel.DEBUG );
						Log4u.Log( "@@_URL+FilePath =" + AssetBundleUrl + FilePath, LogErrorLevel.DEBUG );
						Log4u.Log( "@@_fileName =" + fileName, LogErrorLevel.DEBUG );
						NotFound( FilePath, fileName );
						isNowLoading = false;
						callback( new object() );
					}
				}else{
					bundle = www.assetBundle;
					if( bundle != null ){
						LoadObject = bundle.Load( fileName );
					}
					// Caches the bundle under Path whether or not it is null.
					SetAssetBundleDic( Path, bundle );
					isNowLoading = false;
					if( LoadObject == null ){
						callback( new object() );
					}else{
						www.Dispose();
						callback( LoadObject );
					}
				}
			}
		}

		/// <summary>
		/// Logs a warning with the bundle path and the file name that could not be loaded.
		/// </summary>
		private void NotFound(string path, string filename)
		{
			string str = "NotFound AssetBundle path = " + path + " filename = " + filename;
			Log4u.Log( str , true, LogErrorLevel.WARN );
		}

		/// <summary>
		/// Yields until the callback has run; only the Sprite items of LoadAll's result are
		/// passed on.
		/// </summary>
		public IEnumerator LoadSprite( string Path, string FileName, System.Action<Sprite[]> callback )
		{
			object[] loadObject = null;

			StartCoroutine( LoadAll( Path, FileName, (object[] r) =>
			                                           {
				loadObject = r;
			}));
			while( loadObject == null ){
				yield return null;
			}
			// OfType drops every non-Sprite object, so a bundle that holds only textures gives an
			// empty array.
			callback( loadObject.OfType<Sprite>().ToArray() );
		}

		/// <summary>
		/// Checks the sprite cache without waiting on the gate, then loads through the
		/// four-argument overload with IsSync false.
		/// </summary>
		public IEnumerator LoadSprite( string Path, string FileName,  System.Action<Sprite> callback )
		{
			Sprite loadObject = null;
			
			if( SpriteDsic.ContainsKey( Path + "/" + FileName) ){
				SpriteDsic.TryGetValue( Path + "/" + FileName, out loadObject );
				callback( loadObject );
				yield break;
			}
			
			yield return StartCoroutine( LoadSprite( Path, FileName, false, ( Sprite r ) =>
			                                      {
				loadObject = r;
			}));
			callback( loadObject );
		}


		/// <summary>
		/// Tries the sprite cache, then the bundle cache, then the file; when no Sprite has the
		/// name, a Texture2D of that name is wrapped into one.
		/// </summary>
		public IEnumerator LoadSprite( string Path, string FileName, bool IsSync, System.Action<Sprite> callback )
		{
			while( isNowLoading ){
				yield return 0;
			}
			isNowLoading = true;

			Sprite	loadObject = null;
			// An empty bundle name or file name gives the error sprite at once.
			if( string.IsNullOrEmpty( Path ) || string.IsNullOrEmpty( FileName ) ){
				NotFound( Path, FileName );
				isNowLoading = false;
				callback( ErrorSprite() );
				yield break;
			}

			Path = Path.Replace("\r",string.Empty);
			FileName = FileName.Replace("\r",string.Empty);

			string FilePath = FilePath = Path + ".pack";
			if( SpriteDsic.ContainsKey( Path + "/" + FileName) ){
				SpriteDsic.TryGetValue( Path + "/" + FileName, out loadObject );
				isNowLoading = false;
				callback( loadObject );
				yield break;
			}
			
			SqlCondition condition = new SqlCondition();
			
			AssetBundle bundle = null;
			
			if( AssetBundleDic.ContainsKey( Path ) ){
				bundle = GetAssetBundleDic( Path );
				if( bundle != null ){
					// Sprites found through a cached bundle are not added to SpriteDsic, so each
					// later call loads them from the bundle again.
					loadObject = (Sprite)bundle.Load( FileName, typeof(Sprite) );
					if( loadObject == null ){
						Texture2D tempTex =  bundle.Load( FileName, typeof(Texture2D) ) as Texture2D;
						if( tempTex != null){
							// Wraps the whole texture with a centred pivot, 500 pixels per unit
							// and extrude 1: a 256x128 texture becomes a sprite 0.512 by 0.256
							// units.
							loadObject = Sprite.Create( tempTex, new Rect( 0, 0, tempTex.width, tempTex.height), new Vector2(.5f,.5f), 500, 1 );
						}else{
							NotFound( FilePath, FileName );
							loadObject = ErrorSprite();
						}
					}
					isNowLoading = false;
					callback( loadObject );
					yield break;
				}
			}

			if( !ResourcDatas.ContainsKey( Path )){
				Log4u.Log( "@@_そんなアセットバンドルないよう " + Path, LogErrorLevel.DEBUG );
				NotFound( Path, FileName );
				isNowLoading = false;
				callback( ErrorSprite() );
				yield break;
			}
			
			AssetBundleDatas resourcData = ResourcDatas[Path];
			
			while( !Caching.ready )
				yield return null;
			
			WWW www = null;
			
			using( www = WWW.LoadFromCacheOrDownload( AssetBundleUrl + FilePath, resourcData.version )){
				while( !www.isDone && www.error == null ){
					yield return 0;
				}
				
				// After a read error only a Sprite from a cached bundle is tried, with no texture
				// fallback, so the callback may get null here.
				if( www.error != null ){
					bundle = GetAssetBundleDic( Path );
					if( bundle != null ){
						loadObject = bundle.Load( FileName, typeof(Sprite) ) as Sprite;
						isNowLoading = false;
						callback( loadObject );
					}else{
						Log4u.Log( "@@_AssetBundleResourcesError_" + www.error, LogErrorLevel.DEBUG );
						Log4u.Log( "@@_URL+FilePath =" + AssetBundleUrl + FilePath, LogErrorLevel.DEBUG );
						Log4u.Log( "@@_fileName =" + FileName, LogErrorLevel.DEBUG );
						NotFound( FilePath, FileName );
						isNowLoading = false;
						www.Dispose();
						callback( ErrorSprite() );
					}
				}else{
					bundle = www.assetBundle;
					SetAssetBundleDic( Path, bundle );
					if( bundle != null ){
						// The asynchronous branch yields while still holding isNowLoading, so
						// other gated loads keep waiting until it finishes.
						if( IsSync ){
							AssetBundleRequest request = bundle.LoadAsync( FileName, typeof(Sprite) );
							yield return request;
							loadObject = request.asset as Sprite;
						}else{
							loadObject = bundle.Load( FileName, typeof(Sprite) ) as Sprite;
						}
					}
					// Only an object loaded as a Sprite is cached; texture-made and error sprites
					// are built again on every call.
					if( loadObject == null ){
						Texture2D tempTex = null;
						if( bundle != null ){
							tempTex = bundle.Load( FileName, typeof(Texture2D) ) as Texture2D;
						}
						if( tempTex != null){
							loadObject = Sprite.Create( tempTex, new Rect( 0, 0, tempTex.width, tempTex.height), new Vector2(.5f,.5f), 500, 1 );
						}else{
							NotFound( Path, FileName );
							loadObject = ErrorSprite();
						}
					}else{
						SpriteDsic.Add( Path + "/" + FileName , loadObject );
					}
					isNowLoading = false;
					www.Dispose();
					callback( loadObject );
				}
			}
		}

		/// <summary>
		/// Builds a new sprite from the Card_Unknown texture in Resources on each call; nothing is
		/// cached.
		/// </summary>
		Sprite ErrorSprite()
		{
			//Error画像
			Sprite errorSprite = new Sprite();
			Texture2D errorTextData = Resources.Load( "Common/Textures/Card_Unknown", typeof(Texture2D) ) as Texture2D;
			errorSprite = Sprite.Create( errorTextData, new Rect( 0, 0, errorTextData.width, errorTextData.height), new Vector2(.5f,.5f), 500, 1 );
			errorSprite.name = "Card_Unknown";

			return errorSprite;
		}

		/// <summary>
		/// Keeps the first entry stored for a name; later calls with the same name are ignored,
		/// even with another bundle.
		/// </summary>
		private void SetAssetBundleDic( string assetName, AssetBundle assetData )
		{
			if( !AssetBundleDic.ContainsKey( assetName )){
				Log4u.Log( "@@@_add asset=" + assetName, LogErrorLevel.DEBUG );
				AssetBundleRef assetBundleRef = new AssetBundleRef();
				assetBundleRef.assetBundle = assetData;
				AssetBundleDic.Add( assetName, assetBundleRef );
			}
		}
		
		/// <summary>
		/// Returns null both for an unknown name and for a name stored with a null bundle, so
		/// callers cannot tell the two apart.
		/// </summary>
		private AssetBundle GetAssetBundleDic( string assetName )
		{
			if( AssetBundleDic.ContainsKey( assetName ) ){
				AssetBundleRef assetBundleRef = new AssetBundleRef();
				AssetBundleDic.TryGetValue( assetName, out assetBundleRef );
				return assetBundleRef.assetBundle;
			}else{
				return null;
			}
		}
	}
}
