/*
 * Drives the shared loading screen under Common_Canvas/Loading: fades through its MC_DrawStyle
 * component, a progress bar eased toward a target percentage, an optional balloon showing a
 * download percentage, and one of two images chosen by E_DRAW_MODE. init looks up every child once
 * and resets the bar, and most other methods assume those lookups succeeded. setBarCount sets a
 * target, and update, called repeatedly by its owner, moves the bar toward it in BAR_MOVE_FRAME
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_Loading : Singleton<MC_Loading>
{
	public enum E_DRAW_MODE
	{
		NONE = 0,
		MIKU,
		STAR,
	}

	private enum E_PHASE
	{
		WAIT = 0,
		FADE_IN,
		FADE_OUT,
		
		MAX,
	}
	
	public enum E_TYPE
	{
		IN = 0,
		OUT,
		
		MAX,
	}

	#region ---[Define]
	
	//バー移動時フレーム
	private const int BAR_MOVE_FRAME = 5;
	//バー全体幅
	private const  float BAR_WIDTH  = 470;
	//バー全体高さ
	private const  float BAR_HEIGHT = 24;
	//バー上限値
	private const int BAR_COUNT_MAX = 100;
	#endregion ---

	private GameObject goLoading;
	private GameObject goBG;
	private GameObject goLogo;	//ゲームロゴ
	private GameObject goProgressBar;		//プログレスバー
	private GameObject goProgressGauge;	//プログレスバーのゲージ
	private GameObject goProgressText;	//プログレスバーのテキスト
	private GameObject goDLBalloon;		//ダウンロードカウント用の吹き出し
	private GameObject goDLBalloonText;	//ダウンロードバー用のテキスト
	private GameObject goSleepingMiku;	//ロードディストリビューション用の寝てるミク　E_DRAW_MODE.MIKUで使う
	private GameObject goLoadingStar;	//共通ロード用のスターなロゴ画像。E_DRAW_MODE.STARで使う

	//ロードディストリビューション時に使用する画像パターン
	private E_DRAW_MODE eDrawMode;

	//フェードのタイプ
	private E_TYPE eFadeType;
	//フェード時のアルファ値
	private float fFadeAlpha;
	//バーに表示する現在値
	private float fBarCount;
	//バーの目標値の、整数値
	private int nBarCountNext;
	//上記バーを移動させるときの、1フレーム当たりの移動量
	private float fAddValue;

	/// <summary>
	/// 起動時処理
	/// </summary>
	public void init()
	{
		// Set before the canvas check so that getFadeType and getDrawMode have values even when no
		// canvas exists.
		eFadeType = E_TYPE.OUT;
		eDrawMode = E_DRAW_MODE.NONE;
		if( !GameObject.Find( "Common_Canvas" ) )
		{
			return;
		}
		goLoading = GameObject.Find ( "Common_Canvas/Loading" );
		goBG = GameObject.Find( "Common_Canvas/Loading/BG" );
		goLogo = GameObject.Find( "Common_Canvas/Loading/Logo" );
		goProgressBar = GameObject.Find ( "Common_Canvas/Loading/ProgressBar" );
		goProgressGauge = GameObject.Find( "Common_Canvas/Loading/ProgressBar/BarMask/Bar" );
		goProgressText = GameObject.Find ( "Common_Canvas/Loading/ProgressBar/Text" );
		goDLBalloon = GameObject.Find( "Common_Canvas/Loading/SleepingMiku/Balloon" );
		goDLBalloonText = GameObject.Find( "Common_Canvas/Loading/SleepingMiku/Balloon/Text" );
		goSleepingMiku = GameObject.Find( "Common_Canvas/Loading/SleepingMiku" );
		goLoadingStar = GameObject.Find( "Common_Canvas/Loading/LoadingStar" );
		// The screen starts drawn; reset then zeroes the bar, hides bar and balloon, and because
		// eDrawMode is NONE hides both images.
		goLoading.GetComponent<MC_DrawStyle>().draw();
		reset();
	}
	
	/// <summary>
	/// 終了処理
	/// </summary>
	public void remove()
	{
		//なにもすることは無いけど、呼ばれたときのためだけに存在します
	}
	
	/// <summary>
	/// プログレスバーを目標値に向けて進める
	/// </summary>
	private void _updateLoading()
	{
		// Nothing moves while the bar is hidden; the target and fAddValue are kept, so movement
		// resumes once drawProgressBar shows it.
		if( !goProgressBar.activeInHierarchy ){ return; }

		if( fBarCount < nBarCountNext )
		{
			float cca = fBarCount;
			cca += fAddValue;

			//バー移動用のfloat値がnBarCountNextを
			//超えないように調整
			if( nBarCountNext <= cca ){ cca = nBarCountNext; }
			// The clamps stop a step from passing the target or 100. Going from 0 toward 52 adds
			// 10.4 per call, and the clamp lands the final value exactly on 52.
			if( BAR_COUNT_MAX <= cca ){ cca = BAR_COUNT_MAX; }

			//バーをスケーリング
			goProgressGauge.transform.localScale = new Vector3( cca / BAR_COUNT_MAX, 1, 1);
			fBarCount = cca;
			// The label shows the truncated value, so 10.4 displays as 10%.
			goProgressText.GetComponent<Text>().text = string.Format("{0}%", (int)fBarCount);
		}
	}
	
	/// <summary>
	/// 表示モードに応じて画像を切り替える
	/// </summary>
	public void _changeDrawMode()
	{
		// Returns early when init did not run or the image object was missing.
		if( !goSleepingMiku ){ return; }
		
		// Both images are hidden first, so NONE leaves neither visible and a mode change never
		// shows two at once.
		goSleepingMiku.SetActive( false );
		goLoadingStar.SetActive( false );
		if( eDrawMode == E_DRAW_MODE.MIKU )
		{
			goSleepingMiku.SetActive( true );
		}
		if( eDrawMode == E_DRAW_MODE.STAR )
		{
			goLoadingStar.SetActive( true );
		}
	}

	/// <summary>
	///    ローディングシーンの動作をリセットさせる
	/// </summary>
	public void reset()
	{
		// Target and current value are both zero, so isLoadingMove is false and no easing runs
		// until setBarCount is called.
		fBarCount = nBarCountNext = 0;
		// Width stays fixed at full size, and progress is shown only through the x scale from 0 to
		// 1.
		goProgressGauge.GetComponent<RectTransform>().sizeDelta = new Vector2( BAR_WIDTH, BAR_HEIGHT );
		goProgressGauge.transform.localScale = new Vector3( 0, 1, 1 );
		goProgressBar.SetActive( false );
		goProgressText.GetComponent<Text>().text = "0%";
		goDLBalloon.SetActive( false );
		goDLBalloonText.GetComponent<Text>().text = "0%";
		_changeDrawMode();
	}
	
	public void update()
	{
		_updateLoading();
	}
	
	/// <summary>
	/// ローディングシーンの背景色の変更
	/// </summary>
	public void setFadeColor( Color color )
	{
		if( !goBG ){ return; }
		goBG.GetComponent<Image>().color = color;
	}
	
	/// <summary>
	/// ローディングシーンのアルファ値の変更
	/// </summary>
	public void setAlpha( float fAlpha )
	{
		if( !goBG ){ return; }
		goLoading.GetComponent<CanvasGroup>().alpha = fAlpha;
	}

	/// <summary>
	/// フェード用にローディングを展開する
	/// </summary>
	public void drawFade()
	{
		if( null == goLoading ){ return; }

		// Shows the screen at once with no animation and records OUT, the same type startFadeOut
		// sets.
		eFadeType = E_TYPE.OUT;
		goLoading.GetComponent<MC_DrawStyle>().draw();
	}

	/// <summary>
	/// フェードインをする
	/// </summary>
	public void startFadeIn()
	{
		if( null == goLoading ){ return; }

		eFadeType = E_TYPE.IN;
		// IN is recorded while MC_DrawStyle plays its out animation, so the loading screen leaves
		// as the scene fades in.
		goLoading.GetComponent<MC_DrawStyle>().startActOut();
	}

	/// <summary>
	/// フェードアウトをする
	/// </summary>
	public void startFadeOut()
	{
		if( null == goLoading ){ return; }

		eFadeType = E_TYPE.OUT;
		// Reset runs before the screen comes in, so the bar starts hidden at 0%.
		reset();
		goLoading.GetComponent<MC_DrawStyle>().startActIn();
	}

	/// <summary>
	/// フェード中かどうか
	/// </summary>
	public bool isFade()
	{
		if( null == goLoading ){ return false; }

		return goLoading.GetComponent<MC_DrawStyle>().isDrawAnim();
	}

	/// <summary>
	/// フェードタイプを取得する
	/// </summary>
	/// <returns></returns>
	public E_TYPE getFadeType()
	{
		return eFadeType;
	}

	/// <summary>
	/// プログレスバーを表示する
	/// </summary>
	public void drawProgressBar()
	{
		if( null == goLoading ){ return; }

		goProgressBar.SetActive( true );
	}
	
	/// <summary>
	/// プログレスバーを非表示にする
	/// </summary>
	public void hideProgressBar()
	{
		if( null == goLoading ){ return; }

		goProgressBar.SetActive( false );
	}
	
	/// <summary>
	/// プログレスバーのパーセンテージを設定する
	/// </summary>
	public void setBarCount( int nCount )
	{
		nBarCountNext = nCount;

		// The step is fixed from the current value when the target is set: going from 20 to 70
		// gives 10 per update. A lower target gives a negative step, but _updateLoading only moves
		// upward, so the bar stays where it is.
		fAddValue = ( nBarCountNext - fBarCount ) / BAR_MOVE_FRAME;
	}
	
	/// <summary>
	/// プログレスバーのパーセンテージを取得する
	/// </summary>
	public float getBarCount()
	{
		return fBarCount;
	}
	
	/// <summary>
	/// プログレスバーが移動中か
	/// </summary>
	public bool isLoadingMove()
	{
		// An exact float comparison is enough because _updateLoading clamps the last step onto the
		// integer target.
		return !( nBarCountNext == fBarCount );
	}

	/// <summary>
	/// プログレスバーがロード終了時の状態にあるか
	/// </summary>
	public bool isLoadComplete()
	{
		// True only once the bar has been eased to exactly 100.
		return ( BAR_COUNT_MAX == fBarCount );
	}
	
	/// <summary>
	/// ロディ用の吹き出しを表示する
	/// </summary>
	public void drawDLBalloon()
	{
		// The balloon is only shown in E_DRAW_MODE.MIKU; in other modes the call is ignored.
		if( null == goDLBalloon || eDrawMode != E_DRAW_MODE.MIKU ){ return; }
		
		goDLBalloon.SetActive( true );
	}
	
	/// <summary>
	/// ロディ用の吹き出しを非表示にする
	/// </summary>
	public void hideDLBalloon()
	{
		if( null == goDLBalloon ){ return; }
		
		goDLBalloon.SetActive( false );
	}
	
	/// <summary>
	/// ロディ用の吹き出しに表示するパーセンテージを設定する
	/// </summary>
	public void setDLBalloonCount( int nCount )
	{
		if( null == goDLBalloon ) { return; }

		goDLBalloonText.GetComponent<Text>().text = string.Format("{0}%", nCount );
	}
	
	/// <summary>
	/// ロゴを表示する
	/// </summary>
	public void drawLogo()
	{
		goLogo.SetActive( true );
	}
	
	/// <summary>
	/// ロゴを非表示にする
	/// </summary>
	public void hideLogo()
	{
		goLogo.SetActive( false );
	}

	/// <summary>
	/// ロゴの表示タイプ
	/// </summary>
	public void setDrawMode( E_DRAW_MODE eMode )
	{
		eDrawMode = eMode;
		// Applied at once, so the images switch without waiting for reset.
		_changeDrawMode();
	}
	
	public E_DRAW_MODE getDrawMode()
	{
		return eDrawMode;
	}
	
	public void changeFilter( bool isShow )
	{
		// Turns the whole loading object on or off directly, with no MC_DrawStyle animation.
		goLoading.SetActive( isShow );
	}
}
