/*
 * Debug scene for previewing effect prefabs: it keeps the M_EFFECT rows that have an effect path,
 * steps through them with wrapping indexes, and can spawn the selected prefab. The connecting
 * phase requests the domain server, whose success callback requests two effect bundles; each
 * successful bundle callback bumps a counter, and the second one starts the fade-in. After the
 * fade the scene sits in PLAY, and the fade-out phase changes back to the debug menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugEffect : SceneBase
{
	private enum E_PHASE
	{
		WAIT,
		CONNECTING,
		SETUP,
		FADE_IN,
		PLAY,
		FADE_OUT,

		MAX
	}

	private int exampleIndex;

	private Text num;
	private Text effect;

	private int			downloadCnt;
	private Camera 		camera;
	public Collider		groundCollider;

	private E_PHASE ePhase;

	private List<M_EFFECT> mEffect;
	private Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;

	private void Awake()
	{
		setup();

		ePhase = E_PHASE.CONNECTING;
	}

	void Start()
	{
		num = GameObject.Find( "EffectNum" ).GetComponent<Text>();
		effect = GameObject.Find( "EffectName" ).GetComponent<Text>();

		// Shows the raw index, "0", until the first prev or next call switches to the "NN/NN"
		// format of UpdateUI.
		num.text = exampleIndex.ToString();

		mEffect	= Singleton<MC_LocalData>.getInstance.loadData<M_EFFECT>( null, MC_LocalData.E_CONDITION.AND );
		camera	= GameObject.Find( "Effect_Camera" ).GetComponent<Camera>();

		// エフェクトのパスがついているもの以外は切る
		List<M_EFFECT>	effectsWithPath	= new List<M_EFFECT>();
		for( int i = 0; i < mEffect.Count; i++ )
		{
			// Rows with a null or empty EFFECT_PATH are dropped, since spawnParticle needs that
			// path to find the bundle.
			if( string.IsNullOrEmpty( mEffect[i].EFFECT_PATH ) )
			{
				continue;
			}
			effectsWithPath.Add( mEffect[i] );
		}
		mEffect	= effectsWithPath;
	}

	GameObject spawnParticle()
	{
		AssetBundle assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle( mEffect[exampleIndex].EFFECT_PATH.ToLower() );
		GameObject go = assetBundle.LoadAsset<GameObject>( string.Format( "{0}.prefab", mEffect[exampleIndex].EFFECT ) );
		if( go != null )
		{
			GameObject toInstantiate = GameObject.Instantiate( go );
			// Places the instance at x 0 and z 10 while keeping the prefab's own y.
			toInstantiate.transform.position = new Vector3( 0, toInstantiate.transform.position.y, 10 );

			ParticleSystem ps = toInstantiate.GetComponent<ParticleSystem>();

			return toInstantiate;
		}
		// Null when the bundle has no asset named EFFECT plus ".prefab".
		return null;
	}

	private void prevParticle()
	{
		exampleIndex--;
		// Wraps to the last entry, e.g. with 5 effects index 0 goes to 4; nextParticle likewise
		// wraps 4 back to 0.
		if( exampleIndex < 0 )
		{
			exampleIndex = mEffect.Count - 1;
		}
		UpdateUI();
	}

	private void nextParticle()
	{
		exampleIndex++;
		if( exampleIndex >= mEffect.Count )
		{
			exampleIndex = 0;
		}
		UpdateUI();
	}

	private void UpdateUI()
	{
		// Two-digit, one-based display: index 2 of 12 effects shows "03/12". mEffect is indexed
		// here, so the list must not be empty.
		num.text	= (exampleIndex + 1).ToString("00") + "/" + mEffect.Count.ToString("00");
		effect.text	= mEffect[exampleIndex].EFFECT_NAME;
	}

	private void _updateConnecting()
	{
		// Moves to WAIT first so this request is sent only once; the callbacks move the phase on
		// from there.
		ePhase	= E_PHASE.WAIT;

		dicM_AssetBundleList2 = new Dictionary<string, M_ASSET_BUNDLE_LIST_2>();
		List<M_ASSET_BUNDLE_LIST_2> list = Singleton<MC_LocalData>.getInstance.loadData<M_ASSET_BUNDLE_LIST_2>( null, MC_LocalData.E_CONDITION.AND );
		foreach ( M_ASSET_BUNDLE_LIST_2 bundleInfo in list )
		{
			dicM_AssetBundleList2.Add( bundleInfo.ASSET_BUNDLE_NAME, bundleInfo );
		}

		GetDomainServerAPI getDomainServerApi = new GetDomainServerAPI( "0.0.61", _onGetDomainServerAPI );

		Singleton<MC_ApiMng>.getInstance.createApi( "GetDomainServerAPI", getDomainServerApi );
		Singleton<MC_ApiMng>.getInstance.request( "GetDomainServerAPI" );
	}

	private void _updateWait()
	{
	}

	private void _updateSetup()
	{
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

	private void _onGetDomainServerAPI( bool bConnect )
	{
		if ( ! bConnect )
		{
			Debug.Log( "_onGetDomainServerAPI Error" );
			return;
		}

		M_ASSET_BUNDLE_LIST_2	mAssetBundle	= dicM_AssetBundleList2[ "battle_effect_001" ];
		GetAssetBundleAPI getAssetBundleApi = new GetAssetBundleAPI( mAssetBundle, _GetAssetBundle );

		// Each request key is the literal prefix followed by the bundle name again.
		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_battle_effect_001" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleApi );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_battle_effect_001" + mAssetBundle.ASSET_BUNDLE_NAME );

		mAssetBundle = dicM_AssetBundleList2[ "stageeffect" ];
		getAssetBundleApi = new GetAssetBundleAPI( mAssetBundle, _GetAssetBundle );

		Singleton<MC_ApiAssetMng>.getInstance.createApi( "GetAssetBundleAPI_stageeffect" + mAssetBundle.ASSET_BUNDLE_NAME, getAssetBundleApi );
		Singleton<MC_ApiAssetMng>.getInstance.request( "GetAssetBundleAPI_stageeffect" + mAssetBundle.ASSET_BUNDLE_NAME );
	}

	private void _GetAssetBundle( string sKey, AssetBundle assetBundle )
	{
		// A failed download returns without counting, so the fade-in waits for two successful
		// bundles.
		if ( null == assetBundle )
		{
				return;
		}

		downloadCnt++;
		// The first success leaves downloadCnt at 1 and returns; the second makes it 2 and starts
		// the fade.
		if ( 2 > downloadCnt )
		{
			return;
		}

		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase = E_PHASE.FADE_IN;
	}

	static bool setForegroundSortingLayer( GameObject go )
	{
		// renderとしてコンポーネントを取得
		if ( go.GetComponent<Renderer>() )
		{
			go.GetComponent<Renderer>().sortingLayerName = "FG";
		}
		// Returns true whether or not a Renderer was found.
		return true;
	}
}
