/*
 * Loads the shared sprites onto the share menu once, a frame after Start: one background and one
 * count icon go on each of 16 menu buttons, and one sprite on the vertical scrollbar.
 * isActiveButton enables or disables a single menu button.
 */
using BrireFen.AssetBundleSystem;
using System.Collections;
using UnityEngine;

public class ShareMenuView : ArcMonoBehaviour {

    public ShareMenuView() {
    }

    void Start() {       
        StartCoroutine(InitLoad());
    }

    IEnumerator InitLoad() {
        // Waits one frame before loading, so the loading begins after the first frame has run.
        yield return 0;
        Sprite tmpspr = null;
        Sprite tmpsprIcon = null;

        //共通部品
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Button_Menu", x => {
            tmpspr = x;
        }));

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Icon_Number", x => {
            tmpsprIcon = x;
        }));

        GameObject menuBtnObj = null;

        for (int i = 0; i != 16; i = i + 1)
        {
            string Number = i.ToString();
            // Pads to two digits and adds the "MenuButton0" prefix. For example, i = 3 gives
            // "MenuButton003" and i = 12 gives "MenuButton012".
            if (i < 10) { Number = "0" + Number; }

            menuBtnObj = gameObject.SearchChild("MenuButton0" + Number);
            menuBtnObj.GetComponent<UI2DSprite>().sprite2D = tmpspr;            
            menuBtnObj.SearchChild("CountIcon").GetComponent<UI2DSprite>().sprite2D = tmpsprIcon;    
        }        

        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_ScrollBar_White", x => {
            tmpspr = x;
        }));
        GameObject baseObj3 = gameObject.SearchChild("ScrollBar_Vertical");
        baseObj3.SearchChild("Foreground").GetComponent<UI2DSprite>().sprite2D = tmpspr;
    }

    public void isActiveButton(GameObject ChildObj, bool isActive) 
    {
        // The collider is turned off together with the colour, so a greyed-out button also stops
        // taking clicks, since NGUI finds its targets through colliders.
        ChildObj.GetComponent<BoxCollider>().enabled = isActive;

        if (!isActive)
        {
            // The UIButton's colours are copied directly to the sprite so that the change takes
            // effect at once.
            ChildObj.GetComponent<UI2DSprite>().color = ChildObj.GetComponent<UIButton>().disabledColor;
        }
        else
        {
            ChildObj.GetComponent<UI2DSprite>().color = ChildObj.GetComponent<UIButton>().defaultColor;
        }
    }

}
