/*
 * Start launches InitLoad, which loads the title bar background, the back button and the option
 * button sprites from the asset bundle in sequence and assigns each to this object or its named
 * child.
 */
using UnityEngine;
using System.Collections ;

public class NavigationBarView : ArcMonoBehaviour {
	
	private void Start()
	{
		StartCoroutine( InitLoad() );
	}

	private IEnumerator InitLoad()
	{
		// UIParts/_UI_Title_Background
		Sprite tempst = null;
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Title_Background", r => tempst = r ) );
		gameObject.GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Title_Button_Back
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Title_Button_Back", r => tempst = r ) );
		// The option button uses the plain title button sprite.
		gameObject.SearchChild("BackButton").GetComponent<UI2DSprite>().sprite2D = tempst;

		tempst = null;
		// UIParts/_UI_Title_Button
		yield return StartCoroutine( BrireFen.AssetBundleSystem.AssetBundleResources.Instance.LoadSprite( "UIParts","_UI_Title_Button", r => tempst = r ) );
		gameObject.SearchChild("OptionButton").GetComponent<UI2DSprite>().sprite2D = tempst;
	}
	
}
