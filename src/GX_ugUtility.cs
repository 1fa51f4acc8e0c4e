/*
 * Static helpers that build uGUI objects in code. Each create method first makes a child object
 * through createGo and then attaches components through the matching add method. createGo gives
 * the child a RectTransform only when its parent already has one. The add methods that set layout
 * values, such as addScrollView and addGrid, read the RectTransform and fail on objects without
 * one. createSlider builds a small hierarchy of root, Area, fill and handle, and then wires it up
 * with addSlider.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GX_ugUtility
{
	// 從頭作
	public static GameObject createGo ( string sName = "", GameObject goParent = null ) {
		GameObject go = new GameObject (sName);
		if (goParent != null) {
			// The parent is set first and the local values are reset afterwards. This puts the new
			// object at the parent's origin with no rotation and unit scale, whatever the parent's
			// transform is.
			go.transform.parent = goParent.transform;
		    if (goParent.GetComponent<RectTransform>()) {
		        // Under a UI parent the object becomes a rect with zero size; the callers or later
		        // components size it.
		        go.AddComponent<RectTransform>();
		        go.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		    }
		}
		go.transform.localPosition		= Vector3.zero;
		go.transform.localRotation		= Quaternion.identity;
		go.transform.localScale			= Vector3.one;
		return go;
	}

	// 建立 Game Image
	public static GameObject createImage( string sName, GameObject goParent, Sprite sp = null ) {
		GameObject go = GX_ugUtility.createGo (sName, goParent);
		GX_ugUtility.addImage (go, sp);
		return go;
	}

	// 建立 Game Text
	public static GameObject createText(
		string sName, GameObject goParent, Font font, string sText,
		int nSize, Color color,
		FontStyle eStyle = FontStyle.Normal, float fLineSpace = 0.5f, TextAnchor eTextAnchor = TextAnchor.MiddleCenter,
		Material mtl = null, bool bRay = true
	) {
		GameObject go = GX_ugUtility.createGo (sName, goParent);
		GX_ugUtility.addText
		(
			go, font, sText,
			nSize, color,
			eStyle, fLineSpace, eTextAnchor,
			mtl, bRay
		);
		return go;
	}

	// 建立 ScrollView
	public static GameObject createScrollView( string sName, GameObject goParent, bool bHorizontal, bool bVertical, int nMarginW, int nMarginH ) {
		GameObject go = GX_ugUtility.createGo (sName, goParent);
		GX_ugUtility.addScrollView (go, bHorizontal, bVertical, nMarginW, nMarginH);
		return go;
	}

	// 建立 GridLayoutGroup
	public static GameObject createGrid(
		string sName, GameObject goParent,
		Vector2 vecCell, Vector2 vecSpace,
		GridLayoutGroup.Axis eAxis,
		TextAnchor eTextAnchor,
		GridLayoutGroup.Constraint eConstraint,
		int nConstCnt = 1
	) {
		GameObject go = GX_ugUtility.createGo (sName, goParent);
		GX_ugUtility.addGrid (go, vecCell, vecSpace, eAxis, eTextAnchor, eConstraint, nConstCnt );
		return go;
	}

	// 建立 Game Button NONE
	public static GameObject createButton_none( string sName, GameObject goParent, Sprite sp, UnityAction<GameObject> act ) {
		GameObject go = GX_ugUtility.createGo (sName, goParent);
		// The Image goes on before the button because addButton_None expects an Image to be
		// present on the object.
		GX_ugUtility.addImage (go, sp);
		GX_ugUtility.addButton_None (go, act);
		return go;
	}

	// 建立 Game Slider
	public static GameObject createSlider(
		string sName, GameObject goParent,
		GameObject goBg, GameObject goFill, GameObject goSlide,
		int nMinValue, int nMaxValue,
		UnityAction<GameObject, float> cbAction,

		int nW, int nMarginS = 0, int nMarginE = 0,
        
		bool bWhole = false,
		Slider.Direction eDirection = Slider.Direction.LeftToRight
	) {
		GameObject goRoot = GX_ugUtility.createGo( sName, goParent );
		// Ensures a RectTransform even when the parent is not a UI object, since the width is set
		// on the next line.
		if (!goRoot.GetComponent<RectTransform>()) {
		    goRoot.AddComponent<RectTransform>();
		}
		// The root is nW wide with zero height, so the children provide the visible height.
		goRoot.GetComponent<RectTransform>().sizeDelta = new Vector2(nW, 0);

		if (null != goBg) {
            goBg.GetComponent<RectTransform>().SetParent(goRoot.transform);
            goBg.GetComponent<Image>().SetNativeSize();
		    // The native size gives the background its sprite's height, and then its width is
		    // stretched to nW.
		    goBg.GetComponent<RectTransform>().sizeDelta = new Vector2(nW, goBg.GetComponent<RectTransform>().rect.height);
		}

        GameObject goArea = GX_ugUtility.createGo("Area", goRoot);
        if (!goArea.GetComponent<RectTransform>()) {
            goArea.AddComponent<RectTransform>();
        }
        // The Area stretches across the root, inset by the margins. With nW 300, nMarginS 20 and
        // nMarginE 10, it is 270 wide and shifted right by (20-10)/2 = 5. That leaves 20 px on the
        // left and 10 px on the right. Integer division truncates odd differences.
        goArea.GetComponent<RectTransform>().localPosition = new Vector2((nMarginS - nMarginE) / 2, 0);
        goArea.GetComponent<RectTransform>().anchoredPosition = new Vector2((nMarginS - nMarginE) / 2, 0);
		goArea.GetComponent<RectTransform>().sizeDelta = new Vector2( -nMarginS - nMarginE, 0 );
		goArea.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0.5f);
		goArea.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
		if (null != goFill) {
            goFill.GetComponent<RectTransform>().SetParent(goArea.transform);
			// The fill starts at zero width with its pivot on the left edge, so it grows from the
			// left as the slider sets its size.
			goFill.GetComponent<RectTransform>().sizeDelta = new Vector2 (0, goFill.GetComponent<RectTransform> ().rect.height);
			goFill.GetComponent<RectTransform>().pivot = new Vector2 (0, 0.5f);
		}
		if (null != goSlide) {
            goSlide.GetComponent<RectTransform>().SetParent(goArea.transform);
		}

		// Hands the fill and handle to addSlider as the Slider's fillRect and handleRect.
		GX_ugUtility.addSlider (goRoot, goFill, goSlide, nMinValue, nMaxValue, cbAction, bWhole, eDirection);
		return goRoot;
	}

	// Image Component 追加
	public static void addImage(
		GameObject go, Sprite sp = null, bool bRaycastTarget = true,
		Material mtl = null,
		Image.Type eType = Image.Type.Simple
	) {
		Image imgSprite			= go.AddComponent<Image>();
		imgSprite.sprite 		= sp;
		imgSprite.raycastTarget = bRaycastTarget;
		imgSprite.material 		= mtl;
		imgSprite.type 			= eType;
		// Resizes the rect to the sprite's pixel size.
		imgSprite.SetNativeSize();
	}

	// Text Component 追加
	public static void addText(
		GameObject go, Font font, string sText,
		int nSize, Color color,
		FontStyle eStyle = FontStyle.Normal, float fLineSpace = 0.5f, TextAnchor eTextAnchor = TextAnchor.MiddleCenter,
		Material mtl = null, bool bRay = true
	) {
		Text	goText				= go.AddComponent<Text>();
		goText.font					= font;
		goText.text					= sText;
		goText.fontStyle			= eStyle;
		goText.fontSize				= nSize;
		goText.lineSpacing			= fLineSpace;
		goText.supportRichText		= true;
		goText.alignment			= eTextAnchor;
		goText.alignByGeometry 		= false;
		// Long text wraps across lines, lines beyond the rect's height are cut off, and the font
		// size stays fixed.
		goText.horizontalOverflow 	= HorizontalWrapMode.Wrap;
		goText.verticalOverflow     = VerticalWrapMode.Truncate;
		goText.resizeTextForBestFit = false;
		goText.color				= color;
		goText.material				= mtl;
		goText.raycastTarget        = bRay;
	}

	// Button ADD NONE(内部にImageが必要)
	public static void addButton_None( GameObject go, UnityAction<GameObject> cbAction ) {
		Button goBtn					= go.AddComponent<Button> ();
		goBtn.interactable				= true;
		goBtn.transition				= Selectable.Transition.None;
		goBtn.navigation				= Navigation.defaultNavigation;
		if (cbAction != null) {
			// The callback receives the button's own GameObject, so one handler can serve many
			// buttons.
			goBtn.onClick.AddListener( ()=>{cbAction(go);} );
		}
	}

	// Toggle ADD COLOR(内部にTextが必要)
	public static void addToggle_Color( GameObject go, UnityAction<GameObject> cbAction, bool bOn ) {
		Toggle goTgl					= go.AddComponent<Toggle> ();
		goTgl.interactable				= true;
		goTgl.navigation				= Navigation.defaultNavigation;
		// isOn is set before the listener is added, so the initial state fires no callback. The
		// callback receives only the GameObject and must read isOn itself.
		goTgl.isOn						= bOn;
		if (cbAction != null) {
			goTgl.onValueChanged.AddListener ((bool bTgl)=>{cbAction(go);});
		}
	}

	// ScrollView Component 追加
	public static void addScrollView( GameObject go, bool bHorizontal, bool bVertical, int nMarginW, int nMarginH ) {
		ScrollRect view         = go.AddComponent<ScrollRect>();
		view.vertical           = bVertical;
		view.horizontal         = bHorizontal;
		view.scrollSensitivity  = 20f;

        // Expects the object to have a RectTransform already, for example from createGo under a UI
        // parent. The view stretches to fill its parent, and the negative sizeDelta splits each
        // margin across both sides, so an nMarginW of 40 leaves 20 px left and 20 px right.
        RectTransform rt        = go.GetComponent<RectTransform>();
        rt.anchorMin            = new Vector2( 0, 0 );
        rt.anchorMax            = new Vector2( 1, 1 );
        rt.anchoredPosition     = Vector2.zero;
        rt.sizeDelta            = new Vector2( -nMarginW, -nMarginH );

	    Image img               = go.AddComponent<Image>();
	    img.color               = new Color( 1, 1, 1, 1 );

	    Mask mask               = go.AddComponent<Mask>();
	    // The Image gives the Mask its shape. Hiding the mask graphic clips the children without
	    // drawing the white image.
	    mask.showMaskGraphic    = false;
	}

	// GridLayoutGroup Component 追加
	public static void addGrid(GameObject go, Vector2 vecCell, Vector2 vecSpace, GridLayoutGroup.Axis eAxis, TextAnchor eTextAnchor, GridLayoutGroup.Constraint eConstraint, int nConstCnt = 1) {
		GridLayoutGroup grid	= go.AddComponent<GridLayoutGroup>();
		grid.cellSize			= vecCell;
		grid.spacing			= vecSpace;
		grid.startCorner 		= GridLayoutGroup.Corner.UpperLeft;
		grid.startAxis 			= eAxis;
		grid.childAlignment 	= eTextAnchor;
		grid.constraint 		= eConstraint;
		grid.constraintCount	= nConstCnt;
		// 基準
		RectTransform rt		= go.GetComponent<RectTransform>();
		// Anchoring and pivoting at the top centre makes the grid hang from its parent's top edge
		// and grow downward as cells are added.
		rt.anchorMin			= new Vector2(0.5f, 1);
		rt.anchorMax			= new Vector2(0.5f, 1);
		rt.anchoredPosition		= Vector2.zero;
		rt.pivot				= new Vector2(0.5f, 1);
	}

	// ContentSizeFitter Component 追加
	public static void addContentSizeFitter(GameObject go, ContentSizeFitter.FitMode eHorizontal, ContentSizeFitter.FitMode eVertical) {
		ContentSizeFitter csf	= go.AddComponent<ContentSizeFitter> ();
		csf.horizontalFit		= eHorizontal;
		csf.verticalFit			= eVertical;
	}

	// Slider Component 追加 ※Fill Sourceは設定していない
	public static void addSlider(
		GameObject go, GameObject goFill, GameObject goSlide,
		int nMinValue, int nMaxValue,
		UnityAction<GameObject, float> cbAction,

		bool bWhole = false,
		Slider.Direction eDirection = Slider.Direction.LeftToRight
	) {
		Slider	slider					= go.AddComponent<Slider>();
		if (null != goFill) {
			slider.fillRect			= goFill.GetComponent<RectTransform>();
		}
		if (null != goSlide) {
			slider.handleRect		= goSlide.GetComponent<RectTransform>();
		}
		slider.transition			= Selectable.Transition.None;
		slider.minValue				= nMinValue;
		slider.maxValue				= nMaxValue;
		slider.wholeNumbers			= bWhole;
		slider.direction			= eDirection;
		// The value is set before the listener is added, so setup fires no callback. Slider clamps
		// the value to its range, so with a minimum of 10 the value becomes 10. cbAction is called
		// without a null check, so callers must pass one.
		slider.value				= 0;
		slider.onValueChanged.AddListener ((value)=>{cbAction(go, value);});
	}

	// Outline Component 追加
	public static void addOutline(GameObject go, Color colEffect, Vector2 vecDistance, bool bAlpha = true) {
		Outline outline				= go.AddComponent<Outline> ();
		outline.effectColor			= colEffect;
		outline.effectDistance		= vecDistance;
		// With bAlpha true, the outline's alpha follows the graphic's alpha, so fading the graphic
		// fades its outline too.
		outline.useGraphicAlpha		= bAlpha;
	}

	// Canvas Component 追加
	public static void addCanvas(GameObject go, bool bSort = false, int nSortOrder = 0) {
		Canvas canvas				= go.AddComponent<Canvas> ();
		// overrideSorting lets a nested canvas use its own sortingOrder instead of inheriting its
		// parent canvas's order.
		canvas.overrideSorting		= bSort;
		canvas.sortingOrder			= nSortOrder;
	}
}
