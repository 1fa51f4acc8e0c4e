/*
 * Fills the header bar with asset-bundle sprites and exposes setters that other code calls to
 * write both coin values, EXP, player name, level, stamina and recovery values into child labels
 * and progress bars. Start launches InitLoad, which loads each sprite in turn, assigns it to a
 * child found by name, and then sets the stamina recovery label from CommonText. Each setter looks
 * its child up again on every call rather than caching it. SetAvatarIcon is a coroutine, so
 * callers must start it for the avatar sprite to load.
 */
using UnityEngine;
using System.Collections ;

public class HeaderView : ArcMonoBehaviour {

	private void Start()
	{
		StartCoroutine( InitLoad() );
	}

	private IEnumerator InitLoad()
	{
		// UIParts/_UI_Header_Background
		Sprite tempst = null;
		// Each load yields until the nested coroutine has passed its sprite back through the
		// callback, so sprites are assigned one per step in this order.
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Background", r => tempst = r ) );
		gameObject.GetComponent<UI2DSprite>().sprite2D = tempst;

		// Reset before each load so that, if the callback does not run, null is assigned rather
		// than the previous sprite.
		tempst = null;
		// UIParts/_UI_Header_Coin_Background_
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Coin_Background_", r => tempst = r ) );
		gameObject.SearchChild("Coin").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_EXP_Foreground
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_EXP_Foreground", r => tempst = r ) );
		gameObject.SearchChild("EXP").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_EXP
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_EXP", r => tempst = r ) );
		// EXP and Stamina each get three sprites: one on the gauge object, one on its Bar child
		// and a gauge background on its BackGround child.
		gameObject.SearchChild("EXP").SearchChild("Bar").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_Background
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_Background", r => tempst = r ) );
		gameObject.SearchChild("EXP").SearchChild("BackGround").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_MikuCoin_Background_
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_MikuCoin_Background_", r => tempst = r ) );
		gameObject.SearchChild("MikuCoin").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_PlayerName_Background
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_PlayerName_Background", r => tempst = r ) );
		gameObject.SearchChild("PlayerName").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_Stamina_Foreground
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_Stamina_Foreground", r => tempst = r ) );
		gameObject.SearchChild("Stamina").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_Stamina
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_Stamina", r => tempst = r ) );
		gameObject.SearchChild("Stamina").SearchChild("Bar").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Header_Gauge_Background
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Header_Gauge_Background", r => tempst = r ) );
		gameObject.SearchChild("Stamina").SearchChild("BackGround").GetComponent<UI2DSprite>().sprite2D = tempst;

		//Initial stamina recovery label text
		gameObject.SearchChild("Stamina").SearchChild("RecoveryLabel").GetComponent<UILabel>().text = CommonText.Get("Header_StaminaRecoveryLabel");

	}

	public void SetCoinValue( string Value )
	{
		gameObject.SearchChild("Coin").SearchChild("Value").GetComponent<UILabel>().text = Value;
	}

	public void SetEXPValue( string Value )
	{
		gameObject.SearchChild("EXP").SearchChild("Value").GetComponent<UILabel>().text = Value;
	}

	public void SetMikuCoinValue( string Value )
	{
		gameObject.SearchChild("MikuCoin").SearchChild("Value").GetComponent<UILabel>().text = Value;
	}

	public void SetPlayerName( string Name )
	{
		gameObject.SearchChild("PlayerName").SearchChild("Name").GetComponent<UILabel>().text = Name;
	}

	public void SetPlayerLevel( string Level )
	{
		gameObject.SearchChild("PlayerName").SearchChild("Level").GetComponent<UILabel>().text = Level;
	}

	/// <summary>
	/// Value is shown as passed; the two counts only decide visibility. Example: 30 of 50 enables
	/// both recovery labels, while 50 of 50 disables them.
	/// </summary>
	public void SetStaminaValue( string Value, int nowStamina, int maxStamina)
	{
		gameObject.SearchChild("Stamina").SearchChild("Value").GetComponent<UILabel>().text = Value;

		if (nowStamina < maxStamina) {
			gameObject.SearchChild("Stamina").SearchChild("RecoveryLabel").GetComponent<UILabel>().enabled = true;
			gameObject.SearchChild("Stamina").SearchChild("RecoveryTime").GetComponent<UILabel>().enabled = true;
		} else {
			gameObject.SearchChild("Stamina").SearchChild("RecoveryLabel").GetComponent<UILabel>().enabled = false;
			gameObject.SearchChild("Stamina").SearchChild("RecoveryTime").GetComponent<UILabel>().enabled = false;
		}

		}

	/// <summary>
	/// Overrides the CommonText default set at the end of InitLoad; if called before InitLoad
	/// reaches that step, the default replaces this text.
	/// </summary>
	public void SetStaminaRecoveryLavel( string RecoveryLabel )
	{
		gameObject.SearchChild("Stamina").SearchChild("RecoveryLabel").GetComponent<UILabel>().text = RecoveryLabel;
	}

	public void SetStaminaRecoveryTime( string RecoveryTime )
	{
		gameObject.SearchChild("Stamina").SearchChild("RecoveryTime").GetComponent<UILabel>().text = RecoveryTime;
	}

	/// <summary>
	/// Writes Value straight to the UIProgressBar on the EXP object, with no scaling; NGUI progress
	/// bars work on a 0 to 1 range.
	/// </summary>
	public void SetEXPProgress( float Value )
	{
		gameObject.SearchChild("EXP").GetComponent<UIProgressBar>().value = Value ;
	}

	public void SetStaminaProgress( float Value )
	{
		gameObject.SearchChild("Stamina").GetComponent<UIProgressBar>().value = Value ;
	}

	/// <summary>
	/// Loads imageName from the UIParts bundle on each call and assigns it to the Avatar child once
	/// the load yields back.
	/// </summary>
	public IEnumerator SetAvatarIcon( string imageName )
	{
		Sprite tempst = null;
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts", imageName, r => tempst = r ) );
		gameObject.SearchChild("Avatar").GetComponent<UI2DSprite>().sprite2D = tempst;
	}



}
