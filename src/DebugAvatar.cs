/*
 * Debug scene that loads the shared "common" asset bundle and spawns an animated character from
 * it, driven by a per-frame phase switch in Update. The connecting phase runs once: it caches the
 * asset bundle list in MC_GameData and requests the download, then setup polls the API manager
 * before instantiating. Fading in leads to an idle play phase; the fade-out phase returns to the
 * debug menu once the fade ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DebugAvatar : SceneBase
{
	private enum E_PHASE
	{
		CONNECTING,
		WAIT,
		SETUP,
		FADE_IN,
		PLAY,
		FADE_OUT,

		MAX
	}

	private E_PHASE ePhase;

	private GameObject goChara;
	
	private void Awake()
	{
		setup();

		ePhase	= E_PHASE.CONNECTING;
	}

	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void Update()
	{
		switch( ePhase )
		{
			case E_PHASE.CONNECTING:
				_updateConnecting();
				break;

			case E_PHASE.WAIT:
				_updateWait();
				break;

			case E_PHASE.SETUP:
				_updateSetup();
				break;

			case E_PHASE.FADE_IN:
				_updateFadeIn();
				break;

			case E_PHASE.PLAY:
				_updatePlay();
				break;

			case E_PHASE.FADE_OUT:
				_updateFadeOut();
				break;
		}
	}

	private void _updateConnecting()
	{
		Dictionary<string, M_ASSET_BUNDLE_LIST_2>	dicM_AssetBundleList2	= new Dictionary<string, M_ASSET_BUNDLE_LIST_2>();

		List<M_ASSET_BUNDLE_LIST_2> listM_AssetBundle2 = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>( null, MC_LocalData.E_CONDITION.AND );
		foreach( M_ASSET_BUNDLE_LIST_2 m_AssetBundle2 in listM_AssetBundle2 )
		{
			// Dictionary.Add throws if two rows share an ASSET_BUNDLE_NAME, and the "common"
			// lookup below throws if no row has that name.
			dicM_AssetBundleList2.Add( m_AssetBundle2.ASSET_BUNDLE_NAME, m_AssetBundle2 );
		}

		Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2	= dicM_AssetBundleList2;

		M_ASSET_BUNDLE_LIST_2	mAssetBundle	= dicM_AssetBundleList2[ "common" ];

		GetAssetBundleAPI getAssetBundleApi = new GetAssetBundleAPI( mAssetBundle, _onGetAssetBundleAPI );

		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleApi );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_" + mAssetBundle.ASSET_BUNDLE_NAME );
		
		// Skips WAIT and goes straight to SETUP, which does the waiting by polling.
		ePhase	= E_PHASE.SETUP;
	}

	private void _updateWait()
	{
	}

	private void _updateSetup()
	{
		// Returns early on every frame where isConnect() reports true; instantiation happens on
		// the first frame it reports false.
		if ( Singleton<MC_ApiAssetMng>.getInstance.isConnect() )
		{
			return;
		}
		
		goChara	= GameObject.Instantiate( Singleton<AssetBundleMng>.getInstance.getAssetBundle( "common" ).LoadAsset<GameObject>( "CharacterV2" ) );
		goChara.name	 = "Miku";
		// MC_AvatarV2 is added only when the prefab lacks it, so it is never attached twice.
		if( ! goChara.GetComponent<MC_AvatarV2>() ) {
			goChara.AddComponent<MC_AvatarV2>();
		}
		RuntimeAnimatorController	animatorController = Singleton<AssetBundleMng>.getInstance.getAssetBundle( "common" ).LoadAsset<RuntimeAnimatorController>( "MikuAnim_Ctrl" );

		
		goChara.GetComponent<MC_Avatar>().setAnimator( animatorController );
		
		// fade in
		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase	= E_PHASE.FADE_IN;
	}

	private void _updateFadeIn()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}
		ePhase = E_PHASE.PLAY;
	}

	private void _updatePlay()
	{
	}

	private void _updateFadeOut()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}
		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.DEBUG_MENU );
	}

	/// <summary>
	/// Empty; completion is detected by the polling in _updateSetup instead.
	/// </summary>
	private void _onGetAssetBundleAPI( string sKey, AssetBundle assetBundle )
	{
	}
}
