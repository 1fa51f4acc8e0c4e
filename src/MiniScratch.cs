/*
 * Runs a scratch-card minigame as a phase machine stepped from Update. Setup builds a 5 by 5 grid
 * of tappable cells and starts the fade-in. Play lets the player scratch up to three cells.
 * onGotoHome starts a fade-out that ends in a change to the home scene. Each cell's mask Animator
 * speed doubles as its state: 0 means not yet scratched, and nonzero means already scratched.
 * onReset rewinds every mask and restores the count and start message.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スクラッチのミニゲーム画面.
/// </summary>
public class MiniScratch : SceneBase
{
	/// <summary>
	/// 現在の処理内容.
	/// </summary>
	private enum E_PHASE
	{
		SETUP,		/// 設定.
		FADE_IN,	/// フェードイン.
		PLAY,		/// プレイ.
		FADE_OUT,	/// フェードアウト.
		MAX,
	};

	/// <summary>
	/// マスの情報をまとめたクラスです.
	/// </summary>
	private class MassInfo
	{
		/// <summary>マスのID.</summary>
		public int nId;
		/// <summary>アイテムの種類.</summary>
		public int nItem;
		/// <summary>開示フラグ.</summary>
		public int bOpen;

		/// <summary>マスの座標.</summary>
		public Vector2 vecPos;

		/// <summary>マスのオブジェクト.</summary>
		public GameObject goItem;
	};

	/// <summary>
	/// Selects which _update method Update runs each frame; only Awake, the _update methods and
	/// onGotoHome change it.
	/// </summary>
	private E_PHASE ePhase;
	private MC_GameMain.E_SCENE eNextScene;

	private int nGetItem;
	private int nItem;

	private Vector2 vecMass;
	/// <summary>
	/// The grid has 5 columns by 5 rows, spread over a 500 by 500 area whose top-left cell sits at
	/// (-250, 250) in canvas-local units.
	/// </summary>
	private Vector2	NUM_MASS = new Vector2(5, 5);
	private Vector2 POS_MASS_START = new Vector2(-250, 250);
	private Vector2 SIZE_MASS_ARIA = new Vector2(500, 500);

	private List<MassInfo> listMass;

	private int nOpenCount;
	/// <summary>
	/// Taps allowed per round; nOpenCount counts down from this and is restored by _updateSetup and
	/// onReset.
	/// </summary>
	private const int OPEN_NUM_MAX = 3;

	private GameObject goText;

	private MC_TextEffect textEffTitle;

	private const string MESS_OPEN_COUNT = "あと{0}回";
	private const string MESS_SERIF_START = "スクラッチを３回削って" + "\n"
											+ "アイテムをゲットしよう！" + "\n"
											+ "３つ全部揃えると２倍もらえるよ！";

	/// <summary>
	/// 初期処理です.
	/// </summary>
	private void Awake()
	{
        ePhase = E_PHASE.SETUP;
		eNextScene = MC_GameMain.E_SCENE.HOME;

		listMass = new List<MassInfo>();

		setup();
    }
	
	/// <summary>
	/// 初回のみの処理です.
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// 終了処理です.
	/// </summary>
	void OnDestroy()
	{
    }
	
	/// <summary>
	/// 更新処理です.
	/// </summary>
	void Update()
	{
		switch( ePhase )
		{
		case E_PHASE.SETUP:		_updateSetup();		break;
		case E_PHASE.FADE_IN:	_updateFadeIn();	break;
		case E_PHASE.PLAY:		_updatePlay();		break;
		case E_PHASE.FADE_OUT:	_updateFadeOut();	break;
		}
	}

	/// <summary>
	/// 設定中の処理です.
	/// </summary>
	private void _updateSetup()
	{
		nOpenCount = OPEN_NUM_MAX;

		goText = goCanvasUI.transform.Find("Under/Text").gameObject;
		textEffTitle = goText.GetComponent<MC_TextEffect>();

		vecMass = new Vector2( NUM_MASS.x, NUM_MASS.y );

		/// マスの生成.
		Object resObj = Resources.Load("Graphics/Minigame/Mass");
		for( int i = 0; i < vecMass.y; i++ )
		{
			for( int j = 0; j < vecMass.x; j++ )
			{
				MassInfo mass = new MassInfo();
				// Ids run row by row from 1: with 5 columns, row i=2 and column j=3 give 3 + 2*5 +
				// 1 = 14, which becomes the name suffix parsed back in _onShortTap.
				mass.nId = j + (int)(i * vecMass.x) + 1;

				mass.goItem = Object.Instantiate( (GameObject)resObj ) as GameObject;
				mass.goItem.name = "Mass_" + mass.nId;
				mass.goItem.transform.SetParent( goCanvasUI.transform );
				mass.goItem.transform.localScale = Vector3.one;
				// Cells are spaced by area / (count - 1), so 500 / 4 = 125; the cell at j=3, i=2
				// lands at (-250 + 375, 250 - 250) = (125, 0), and the last row and column reach
				// the far edges of the area.
				mass.goItem.transform.localPosition = new Vector2( POS_MASS_START.x + j * SIZE_MASS_ARIA.x / (float)( vecMass.x - 1 ), POS_MASS_START.y - i * SIZE_MASS_ARIA.y / (float)( vecMass.y - 1 ) );
				mass.goItem.AddComponent<MC_MouseEvent>();
				mass.goItem.GetComponent<MC_MouseEvent>().onShortTap = _onShortTap;
				// Freezing the mask keeps it covering the item; _onShortTap treats speed 0 as not
				// yet scratched.
				mass.goItem.transform.Find( "Mask" ).GetComponent<Animator>().speed = 0;

				listMass.Add( mass );
			}
		}

		Singleton<MC_Loading>.getInstance.startFadeIn();
		ePhase = E_PHASE.FADE_IN;
	}
	
	/// <summary>
	/// フェードイン中の処理です.
	/// </summary>
	private void _updateFadeIn()
	{
		// Stays in FADE_IN until the loading fade finishes, and taps are ignored meanwhile because
		// _onShortTap requires PLAY.
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		ePhase = E_PHASE.PLAY;

		// タイトルのエフェクト開始.
		textEffTitle.init();
		textEffTitle.reset();

		// テキストの入力.
		goText.GetComponent<Text>().text = MESS_SERIF_START;
	}

	/// <summary>
	/// ゲーム中の処理です.
	/// </summary>
	private void _updatePlay()
	{
		// タイトルのエフェクトが終わるまで更新.
		if( !textEffTitle.isEnd() )
		{
			// Marks the Text dirty each frame so its mesh is rebuilt and the title effect's
			// changes appear; once isEnd is true the text is left as is.
			goText.GetComponent<Text>().SetAllDirty();
		}
	}
	
	/// <summary>
	/// フェードアウト中の処理です.
	/// </summary>
	private void _updateFadeOut()
	{
		if( Singleton<MC_Loading>.getInstance.isFade() )
		{
			return;
		}

		Singleton<MC_GameMain>.getInstance.changeScene( MC_GameMain.E_SCENE.HOME );
	}
	
	public void _onShortTap( GameObject go )
	{
		if( ePhase != E_PHASE.PLAY ) return;

		// 開けられる回数がない.
		if( nOpenCount <= 0 ) return;

		// 番号を抜き出す.
		int massNumber = int.Parse( Regex.Replace( go.name, "[^0-9]", "" ) );
		// The id is recovered by stripping every non-digit from the name, so "Mass_14" yields 14;
		// here it is only logged.
		Debug.Log( massNumber );

		// マスの削除.
		Animator animMask = go.transform.Find( "Mask" ).GetComponent<Animator>();
		// A nonzero speed means this cell was already scratched, so a second tap neither replays
		// it nor spends a count.
		if( animMask.speed != 0 ) return;
		animMask.speed = 1;

		// 開けられる回数の減算.
		nOpenCount--;
		goCanvasUI.transform.Find( "Upper/Count" ).GetComponent<Text>().text = string.Format( MESS_OPEN_COUNT, nOpenCount );

		// スクラッチ終わったので.
		if( nOpenCount == 0 )
		{
			// At zero the title effect restarts with the closing message, and later taps stop at
			// the count check above.
			textEffTitle.reset();
			goText.GetComponent<Text>().text = "おめでとう！\nアイテムゲットだよ！！\nまた明日、当たるといいね！！";
		}
	}

	public void onReset()
	{
		foreach( MassInfo mass in listMass )
		{
			// Jumps each mask back to the start of ANIM_MaskOpen and freezes it there, which makes
			// every cell unscratched and tappable again.
			mass.goItem.transform.Find( "Mask" ).GetComponent<Animator>().Play( "ANIM_MaskOpen", 0, 0.0f );
			mass.goItem.transform.Find( "Mask" ).GetComponent<Animator>().speed = 0;
		}

		nOpenCount = OPEN_NUM_MAX;
		goCanvasUI.transform.Find( "Upper/Count" ).GetComponent<Text>().text = string.Format( MESS_OPEN_COUNT, nOpenCount );
		textEffTitle.reset();
		goText.GetComponent<Text>().text = MESS_SERIF_START;
	}

	public void onGotoHome()
	{
		Singleton<MC_Loading>.getInstance.startFadeOut();
		ePhase = E_PHASE.FADE_OUT;
	}
}
