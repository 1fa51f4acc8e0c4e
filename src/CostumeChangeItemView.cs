/*
 * Fills an item slot's overlay children with sprites from the "UIParts" asset bundle once the
 * component starts. One coroutine loads six sprites strictly in turn, hands each to the child of
 * matching role, copies the sprite's name onto it, and hides every overlay except "Outline". The
 * costume list view later turns these overlays on and off for each item.
 */
using System.Collections;
using BrireFen.AssetBundleSystem;

public class CostumeChangeItemView : ArcMonoBehaviour
{
    /// <summary>
    /// Item ID shown in this slot; CostumeChangeView.SetTabPageList writes it, and
    /// SetTabPageSelector reads it to decide which slot gets the "select" overlay.
    /// </summary>
    public int ItemId;

    private void Start()
    {
        // Loading runs as a coroutine, so the slot can appear before its sprites arrive.
        StartCoroutine(InitLoad());
    }

	private IEnumerator InitLoad()
	{
        // Every load callback writes this one variable; each yield return StartCoroutine waits for
        // its load to finish, so the callback has set tempst before the next lines read it.
        UnityEngine.Sprite tempst = null;

		yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_Recycle_Icon_Lock",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("Lock").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        this.gameObject.SearchChild("Lock").SetActive(false);
        // Cleared so the next load starts from null rather than from the previous sprite.
        tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Costume_ChangeOfClothes_Select",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("select").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("select").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        this.gameObject.SearchChild("select").SetActive(false);
        tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "Card_Card_Box_Secret",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("curtain").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("curtain").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        this.gameObject.SearchChild("curtain").SetActive(false);
        tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_StatusIcon_Equipment",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("Wear").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("Wear").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        this.gameObject.SearchChild("Wear").SetActive(false);
        tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_CardShadow_M",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("Outline").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("Outline").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        // Outline is the one overlay left visible; the others stay hidden until the list view
        // turns them on.
        this.gameObject.SearchChild("Outline").SetActive(true);
        tempst = null;
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite ("UIParts", "_UI_StatusIcon_New",
            (UnityEngine.Sprite r) => {
                tempst = r;
            }));
        this.gameObject.SearchChild("New").GetComponent<UI2DSprite>().sprite2D = tempst;
        this.gameObject.SearchChild("New").GetComponent<UI2DSprite>().sprite2D.name = tempst.name;
        this.gameObject.SearchChild("New").SetActive(false);
    }
}
