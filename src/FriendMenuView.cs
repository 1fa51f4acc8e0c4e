/*
 * Applies the shared menu-button sprite and localized captions to the four friend-menu buttons.
 * Start does nothing, so InitLoad runs only when a caller starts it as a coroutine, and this
 * should happen after the button properties are assigned. InitLoad first waits for the sprite to
 * load. It then gives each button that is present the same background and a caption looked up from
 * CommonText.
 */
using System.Collections;
using BrireFen.AssetBundleSystem;
using UnityEngine;

public class FriendMenuView : ArcMonoBehaviour
{
    private Sprite buttonMenu;

    public GameObject FriendListButton { get; set; }
    public GameObject FriendApplyButton { get; set; }
    public GameObject FriendSearchButton { get; set; }
    public GameObject FriendReservationButton { get; set; }

    void Start()
    {
    }

    /// <summary>
    /// Waits for the full LoadSprite coroutine, so the callback has filled tempst before it is
    /// read. A failed load leaves tempst null, and null is what gets assigned to every sprite.
    /// </summary>
    public IEnumerator InitLoad()
    {
        Sprite tempst = null;
        yield return StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Button_Menu", r => { tempst = r; }));

        this.buttonMenu = tempst;

        // Each button block checks for null on its own, so any button may be left unset and the
        // rest are still styled.
        if (FriendListButton != null)
        {
            var ui = FriendListButton.GetComponent<UI2DSprite>();
            if (ui != null)
            {
                ui.sprite2D = this.buttonMenu;
            }

            // The caption is taken from a child object named exactly "Label".
            var lable = FriendListButton.SearchChild("Label").GetComponent<UILabel>();
            if (lable != null)
            {
                lable.text = CommonText.Get("FriendList");
            }
        }

        if (FriendApplyButton != null)
        {
            var ui = FriendApplyButton.GetComponent<UI2DSprite>();
            if (ui != null)
            {
                ui.sprite2D = this.buttonMenu;
            }

            var lable = FriendApplyButton.SearchChild("Label").GetComponent<UILabel>();
            if (lable != null)
            {
                lable.text = CommonText.Get("FriendApply");
            }
        }

        // The reservation button shows the text stored under the "FriendRequest" key, not a key
        // based on its own name.
        if (FriendReservationButton != null)
        {
            var ui = FriendReservationButton.GetComponent<UI2DSprite>();
            if (ui != null)
            {
                ui.sprite2D = this.buttonMenu;
            }

            var lable = FriendReservationButton.SearchChild("Label").GetComponent<UILabel>();
            if (lable != null)
            {
                lable.text = CommonText.Get("FriendRequest");
            }
        }

        if (FriendSearchButton != null)
        {
            var ui = FriendSearchButton.GetComponent<UI2DSprite>();
            if (ui != null)
            {
                ui.sprite2D = this.buttonMenu;
            }

            var lable = FriendSearchButton.SearchChild("Label").GetComponent<UILabel>();
            if (lable != null)
            {
                lable.text = CommonText.Get("FriendSearch");
            }
        }
    }
}
