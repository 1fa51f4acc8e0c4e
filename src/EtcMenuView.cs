/*
 * Skins ten menu buttons with one shared sprite, loaded when the component starts.
 */
using System.Collections;
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class EtcMenuView : ArcMonoBehaviour
{
	public EtcMenuView()
	{
	}

	/// <summary>
	/// Runs the load as a coroutine so Start returns at once; the buttons stay unskinned until the
	/// sprite arrives.
	/// </summary>
	private void Start()
	{
		StartCoroutine(InitLoad());
	}

	/// <summary>
	/// Loads "_UI_Button_Menu" once and assigns the same Sprite object to each button, found by
	/// child names numbered 1 to 10. A null result leaves all ten buttons with no sprite.
	/// </summary>
	private IEnumerator InitLoad()
	{
		Sprite myst = null;
		myst = null;
		yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Button_Menu", delegate(Sprite r)
		{
			myst = r;
		}));
		base.gameObject.SearchChild("1_SettingButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("2_ProfileButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("3_WalkThroughButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("4_SpecialButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("5_HelpButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("6_InviteButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("7_PurchaseHistoryButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("8_RuleButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("9_CreditButton").GetComponent<UI2DSprite>().sprite2D = myst;
		base.gameObject.SearchChild("10_TransferMenuButton").GetComponent<UI2DSprite>().sprite2D = myst;
	}
}
