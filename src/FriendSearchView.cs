/*
 * Shows the friend-search screen. It loads its panel sprites from the "UIParts" bundle and fills
 * the user's own display ID into a label. Start launches InitLoad, which loads four sprites one
 * after another. It attaches three of them to child objects found by name, not through the public
 * properties. Init is separate and must be called after uStatus is set. It writes the localized
 * labels and clears the search input.
 */
using System.Collections;
using System.Collections.Generic;
using BrireFen.AssetBundleSystem;
using BrireFen.WebApi;
using UnityEngine;

public class FriendSearchView : ArcMonoBehaviour
{
    private Sprite backgroundSprite;

    public GameObject InvitationID { get; set; }
    public GameObject InvitationLabel { get; set; }
    public GameObject ReviewButton { get; set; }
    public GameObject SearchBox { get; set; }
    public GameObject SearchBoxLabel { get; set; }
    public GameObject SearchButton { get; set; }
    public GameObject SearchButtonLabel { get; set; }
    public GameObject SearchInput { get; set; }
    public GameObject SearchInputLabel { get; set; }

    public List<BrireFen.WebApi.U_STATUS> uStatus { get; set; }

    void Start()
    {
        StartCoroutine(InitLoad());
    }

    /// <summary>
    /// Each load is started but not yielded on directly. The loop polls once per frame until the
    /// callback supplies a sprite, so it exits only when a non-null result arrives.
    /// </summary>
    private IEnumerator InitLoad()
    {
        Sprite tempst = null;
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Background", r => { tempst = r; }));
        while (tempst == null)
        {
            yield return 0;
        }

        this.backgroundSprite = tempst;

        // tempst is reset to null before each new load. Without this, the wait loop would see the
        // previous sprite and continue at once.
        tempst = null;
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Background", r => { tempst = r; }));
        while (tempst == null)
        {
            yield return null;
        }

        this.gameObject.SearchChild("InvitationID").GetComponent<UI2DSprite>().sprite2D = tempst;

        tempst = null;
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "Card_Detail_Background", r => { tempst = r; }));

        while (tempst == null)
        {
            yield return null;
        }

        this.gameObject.SearchChild("SearchBox").GetComponent<UI2DSprite>().sprite2D = tempst;

        tempst = null;
        StartCoroutine(SingletonMonoBehaviour<AssetBundleResources>.Instance.LoadSprite("UIParts", "_UI_Dialog_S_Button_Yes", r => { tempst = r; }));

        while (tempst == null)
        {
            yield return null;
        }

        this.gameObject.SearchChild("SearchButton").GetComponent<UI2DSprite>().sprite2D = tempst;
    }

    public void Init()
    {
        UserModel userModel = new UserModel();
        // Reads only the first entry, so uStatus must be non-empty. The converted ID must be an
        // integer string, because int.Parse throws otherwise. It is then placed into the
        // "FriendSearchUserId" format text.
        InvitationLabel.GetComponent<UILabel>().text = string.Format(CommonText.Get("FriendSearchUserId"), int.Parse(userModel.ConvertDispUserID(uStatus[0].USERID)));
        SearchBoxLabel.GetComponent<UILabel>().text = CommonText.Get("FriendSearchLabel");
        // The same SearchInputLabel object must hold both a UIInput and a UILabel. Both are
        // cleared so the search field starts empty.
        SearchInputLabel.GetComponent<UIInput>().value = string.Empty;
        SearchInputLabel.GetComponent<UILabel>().text = string.Empty;
    }
}
